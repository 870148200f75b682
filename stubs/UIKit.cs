// Stand-in for iOS UIKit: what the library calls, and LongPress, which plays a user's long press.
using System.Runtime.CompilerServices;

namespace UIKit;

public class UIView
{
    private readonly List<UIGestureRecognizer> gestureRecognizers = new();

    public UIGestureRecognizer[] GestureRecognizers => gestureRecognizers.ToArray();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddGestureRecognizer(UIGestureRecognizer gestureRecognizer)
    {
        gestureRecognizers.Add(gestureRecognizer);
        gestureRecognizer.View = this;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveGestureRecognizer(UIGestureRecognizer gestureRecognizer)
    {
        if (gestureRecognizers.Remove(gestureRecognizer))
            gestureRecognizer.View = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LongPress()
    {
        // Only the recognizers attached at this moment see the press.
        foreach (var recognizer in GestureRecognizers.OfType<UILongPressGestureRecognizer>())
            recognizer.Recognize();
    }
}

public class UIActivityIndicatorView : UIView
{
}

public class UIGestureRecognizer : IDisposable
{
    public bool IsDisposed { get; private set; }

    public UIView? View { get; internal set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() => IsDisposed = true;
}

public class UILongPressGestureRecognizer : UIGestureRecognizer
{
    private readonly Action action;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public UILongPressGestureRecognizer(Action action) => this.action = action;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Recognize()
    {
        // A disposed recognizer has no native object left.
        if (!IsDisposed)
            action();
    }
}
