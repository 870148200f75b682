/*
 * Gives callers one handle whose Remove detaches a long-press gesture.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.Maui.Gestures.LongPress;

public interface ILongPressGesture
{
    /// <summary>
    /// Remove also stops reattaching when the view's handler later changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Remove();
}
