/*
 * Draws a segmented progress bar as SVG: an outlined box at Region, split into Ticks equal cells.
 * The first Progress cells are filled with a gradient and the rest are black with an outline.
 * tickWidth is each cell's pitch and tickGap a third of it. Each cell starts one gap into its
 * pitch and runs to the pitch's end, so one gap separates neighbours and the last cell is flush
 * with the right edge.
 */
using System.Drawing;
using System.Globalization;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Mainframe;
public class ProgressBarComponent: ComponentBase
{
    [Parameter]
    public int Progress { get; set; }
    [Parameter]
    public float Ticks { get; set; } = 30;
    
    [Parameter]
    public RectangleF Region { get; set; }

    /// <summary>
    /// With StatusComponent's 264-wide region and 30 ticks, the pitch is 8.8, the gap about 2.93
    /// and a cell about 5.87 wide. With Ticks at 0 the loop draws no cells.
    /// </summary>
    private float tickWidth => Region.Width/ Ticks;

    private float tickGap => tickWidth/3;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "g");
        // Translating the group to Region's corner lets every cell coordinate be relative to the
        // bar's own box.
        builder.AddAttribute(1, "transform", $"translate({Region.Left},{Region.Top})");

        builder.OpenElement(2, "rect");
        builder.AddAttribute(3, "width", Region.Width);
        builder.AddAttribute(4, "height", Region.Height);
        builder.AddAttribute(5, "style", "fill:black;stroke-width:2;stroke:aqua");
        builder.CloseElement();

        // Progress is a tick count, not a percentage; any value at or above Ticks fills every
        // cell. The cells' fractional lengths take a dot for decimals, whatever the culture.
        for (int tick = 0; tick < Ticks; tick++)
        {
            float x = tickGap + tick * tickWidth;
            // Cells are inset by one gap at top and bottom, so a 30-high region gives cells about
            // 24.13 high.
            float height = Region.Height - 2f * tickGap;

            // Lit and unlit cells share the same geometry and differ only in style.
            if (tick < Progress)
            {
                builder.OpenElement(6, "rect");
                builder.AddAttribute(7, "x", x.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(8, "y", tickGap.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(9, "width", (tickWidth - tickGap).ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(10, "height", height.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(11, "style", "fill:url(#ProgressBarGradient);filter:url(#ProgressBarFilter);");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(12, "rect");
                builder.AddAttribute(13, "x", x.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(14, "y", tickGap.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(15, "width", (tickWidth - tickGap).ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(16, "height", height.ToString(CultureInfo.InvariantCulture));
                builder.AddAttribute(17, "style", "fill:black;stroke-width:1;stroke:aqua");
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }
}
