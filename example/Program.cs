using Microsoft.Maui.Handlers;
using UIKit;
using WelmeBex.Maui.Gestures.LongPress;

var label = new Label { Text = args[0] };
// Added before the label has a handler, as a page does while it is built.
var gesture = label.AddLongPressGesture(() => Console.WriteLine($"Long press on {label.Text}"));
label.Handler = new StandInViewHandler<UIView>();

var platformView = (UIView)label.Handler.PlatformView!;
platformView.LongPress();
platformView.LongPress();
gesture.Remove();
platformView.LongPress();
Console.WriteLine($"{platformView.GestureRecognizers.Length} recognizers left");
