using Microsoft.Maui.Handlers;
using UIKit;
using Xunit;

namespace WelmeBex.Maui.Gestures.LongPress.Tests;

public class LongPressGestureTests
{
    [Fact]
    public void LongPressRunsTheAction()
    {
        var presses = 0;
        // The handler is set in the initializer, so the gesture is added to an already attached
        // label.
        var attached = new Label { Handler = new StandInViewHandler<UIView>() };
        attached.AddLongPressGesture(() => presses++);
        ((UIView)attached.Handler!.PlatformView!).LongPress();
        Assert.Equal(1, presses);

        // Without a handler the gesture waits for one; clearing and setting it again keeps one recognizer.
        var later = new Label();
        later.AddLongPressGesture(() => presses++);
        later.Handler = new StandInViewHandler<UIView>();
        later.Handler = null;
        // If two recognizers survived this handler swap, the single press below would make presses
        // 3 instead of 2.
        later.Handler = new StandInViewHandler<UIView>();
        ((UIView)later.Handler.PlatformView!).LongPress();
        Assert.Equal(2, presses);
    }

    [Fact]
    public void RemoveDetachesTheGesture()
    {
        var presses = 0;
        var label = new Label();
        var gesture = label.AddLongPressGesture(() => presses++);
        label.Handler = new StandInViewHandler<UIView>();
        var platformView = (UIView)label.Handler.PlatformView!;
        var recognizer = platformView.GestureRecognizers.Single();

        gesture.Remove();
        platformView.LongPress();
        // A new handler after Remove must not attach the gesture again, as the last assertion
        // checks.
        label.Handler = new StandInViewHandler<UIView>();

        Assert.Equal(0, presses);
        Assert.Empty(platformView.GestureRecognizers);
        Assert.True(recognizer.IsDisposed);
        Assert.Empty(((UIView)label.Handler.PlatformView!).GestureRecognizers);
    }

    [Fact]
    public void SkippedViewsGetNoRecognizer()
    {
        var indicator = new ActivityIndicator { Handler = new StandInViewHandler<UIActivityIndicatorView>() };
        var indicatorGesture = indicator.AddLongPressGesture(() => { });
        // An activity indicator's platform view gets no recognizer, yet Remove still has to be
        // callable.
        Assert.Empty(((UIView)indicator.Handler!.PlatformView!).GestureRecognizers);
        indicatorGesture.Remove();

        // A platform view that is no UIView, as SFSafariView is a UIViewController.
        var other = new Label { Handler = new StandInViewHandler<object>() };
        // This test passes as long as adding and removing do not throw.
        other.AddLongPressGesture(() => { }).Remove();
    }
}
