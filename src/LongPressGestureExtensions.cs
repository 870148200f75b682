using System.Runtime.CompilerServices;

namespace WelmeBex.Maui.Gestures.LongPress;

public static class LongPressGestureExtensions
{
    /// <summary>Adds a long-press gesture to the view; Remove() on the result detaches it.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ILongPressGesture AddLongPressGesture(this VisualElement view, Action onLongPress)
    {
        var handler = new LongPressGestureHandler(view, onLongPress);
        handler.AddLongPressGestureRecognizer();
        return handler;
    }
}
