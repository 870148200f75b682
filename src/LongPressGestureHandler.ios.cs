using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using UIKit;

namespace WelmeBex.Maui.Gestures.LongPress;

[SupportedOSPlatform("android21.0")]
[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
[SupportedOSPlatform("windows")]
internal class LongPressGestureHandler : ILongPressGesture
{
    /// <summary>
    /// Set only once a UIView platform view is found; stays null when attaching is skipped or
    /// after removal, so removal then does nothing.
    /// </summary>
    private UILongPressGestureRecognizer? platformLongPressGestureRecognizer;

    private readonly VisualElement view;
    private readonly Action onLongPress;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal LongPressGestureHandler(VisualElement view, Action onLongPress)
    {
        this.view = view;
        this.onLongPress = onLongPress;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void performLongPress()
    {
        onLongPress();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddLongPressGestureRecognizer()
    {
        // With no platform view yet, wait for HandlerChanged and retry; the subscription stays
        // until Remove, so each later handler change runs this again.
        if (view.Handler?.PlatformView == null)
        {
            // sometimes rendering happens too late, HandlerChanged later covers this situation for us.
            // Unsubscribe first, so reruns from HandlerChanged keep one subscription.
            view.HandlerChanged -= View_HandlerChanged;
            view.HandlerChanged += View_HandlerChanged;
            return;
        }

        // Non-UIView platform views and activity indicators are skipped silently, leaving no
        // recognizer attached.
        if (view.Handler?.PlatformView is not UIView platformView || platformView is UIActivityIndicatorView)
            // SFSafariView is UIViewController, hence not UIView
            // ActivityIndicator is UIView but does not support GestureRecognizer
            return;

        // A later handler brings a new platform view: detach and dispose the earlier recognizer first.
        platformLongPressGestureRecognizer?.View?.RemoveGestureRecognizer(platformLongPressGestureRecognizer);
        platformLongPressGestureRecognizer?.Dispose();
        platformLongPressGestureRecognizer = new UILongPressGestureRecognizer(performLongPress);
        platformView.AddGestureRecognizer(platformLongPressGestureRecognizer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void View_HandlerChanged(object? sender, EventArgs e)
    {
        AddLongPressGestureRecognizer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Remove()
    {
        // Unsubscribe first so a late handler change cannot attach a new recognizer after removal.
        view.HandlerChanged -= View_HandlerChanged;
        RemoveLongPressGestureRecognizer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveLongPressGestureRecognizer()
    {
        // Without a UIView there is nothing to detach from, so the recognizer is neither removed
        // nor disposed here.
        if (view.Handler?.PlatformView is not UIView platformView || platformView is UIActivityIndicatorView)
        {
            // sometimes iOS is already fast enough that the control never had time to get rendered.
            // or sometimes is not recognized here.
            // In that case, Handler is already nulled out by the time of the OnControlChanging callback
            // Either way, there is no managed object around, because the renderer is being released, which also
            // unreferences the UIView.
            return;
        }

        if (platformLongPressGestureRecognizer == null)
            return;

        platformView.RemoveGestureRecognizer(platformLongPressGestureRecognizer);
        // dispose unmanaged ns object from managed code.
        platformLongPressGestureRecognizer.Dispose();
        platformLongPressGestureRecognizer = null;
    }
}
