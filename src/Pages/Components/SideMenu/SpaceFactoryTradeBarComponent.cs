using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;

/// <summary>
/// Draws a fixed 100px bar from two stacked segments: the other items' share in one colour, then
/// the item's share in another.
/// </summary>
public class SpaceFactoryTradeBarComponent: ComponentBase
{
    [Parameter]
    public (double AvailablePercent, double ItemPercent, double UsedPercent, double OthersPercent) AnalysisContainerPercent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "progress");
        __builder.AddAttribute(2, "style", "background-color:darkcyan !important;width:100px");

        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "progress-bar");
        __builder.AddAttribute(5, "role", "progressbar");
        // Widths are percentages of the 100px bar, so OthersPercent plus ItemPercent should stay
        // within 100. With 60 and 30, 10px of the darkcyan background stays visible.
        // CSS takes a dot for decimals, whatever the culture.
        __builder.AddAttribute(6, "style", FormattableString.Invariant($"width: {AnalysisContainerPercent.OthersPercent}%; background-color:darkslateblue !important;"));
        __builder.CloseElement();
        __builder.AddMarkupContent(7, "\r\n    ");

        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "progress-bar");
        __builder.AddAttribute(10, "role", "progressbar");
        __builder.AddAttribute(11, "style", FormattableString.Invariant($"width: {AnalysisContainerPercent.ItemPercent}%; background-color:darkmagenta !important;"));
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
