// Stand-in for MAUI's iOS view handlers: gives the view a new platform view of the type asked for.
using System.Runtime.CompilerServices;

namespace Microsoft.Maui.Handlers;

public class StandInViewHandler<TPlatformView> : ViewHandler<IView, TPlatformView>
    where TPlatformView : class, new()
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StandInViewHandler() : base(ViewMapper)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override TPlatformView CreatePlatformView() => new();
}
