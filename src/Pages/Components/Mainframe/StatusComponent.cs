/*
 * Renders a mainframe's Analysis table as SVG. A header row labels the Metric, Current, Required
 * and Percentage columns. Below it, each entry of Mainframe.Statistics() gets an outlined block
 * showing those four values and a 30-cell ProgressBarComponent. Columns sit at quarter steps of
 * blockWidth, which follows the side panel width from GalaxyService's layout. TriggerUpdate lets
 * code holding a reference force a re-render after the statistics change.
 */
using System.Drawing;
using System.Linq;

using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Mainframe;
using BattelstarDistenyUI.Pages.Components.Mainframe;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Mainframe;
public class StatusComponent : ComponentBase
{
    [Parameter]
    public required Models.Mainframe.ShipMainframe Mainframe { get; set; }
    public void TriggerUpdate()
    {
        StateHasChanged();
    }

    /// <summary>
    /// Used both as the left shift of the header and block groups and as the vertical spacing
    /// between blocks.
    /// </summary>
    int blockMargin = 8;
    /// <summary>
    /// The side panel's 400 less the margin on both sides: 384.
    /// </summary>
    int blockWidth => (galaxyService.Layout.SideContentRegion.Width-(2*blockMargin));
    int blockHeight = 60;
    int blockOffsetY = 40;
    /// <summary>
    /// Cell count given to every progress bar, and the scale that turns a percentage into lit
    /// cells.
    /// </summary>
    int progressBarTicks = 30;
    [Inject] private GalaxyService galaxyService { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "g");
        // The group shifts right by blockMargin and the divider adds another, so with a 400 panel
        // the 384-long divider runs from x 16 to 400.
        builder.AddAttribute(1, "transform", $"translate({blockMargin},10)");

        builder.OpenElement(2, "rect");
        builder.AddAttribute(3, "x", blockMargin);
        builder.AddAttribute(4, "y", "10");
        builder.AddAttribute(5, "width", blockWidth);
        builder.AddAttribute(6, "height", "2");
        builder.AddAttribute(7, "stroke", "aqua");
        builder.AddAttribute(8, "fill-opacity", ".2");
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n    ");

        builder.OpenElement(10, "text");
        // Column x values are blockMargin plus 0 to 3 quarters of blockWidth; with 384 they are 8,
        // 104, 200 and 296. Integer division floors the quarter before it is multiplied.
        builder.AddAttribute(11, "x", blockMargin + blockWidth / 4 * 0);
        builder.AddAttribute(12, "font-size", "18");
        builder.AddAttribute(13, "font-family", "serif");
        builder.AddAttribute(14, "fill", "aqua");
        builder.AddContent(15, "Metric");
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n    ");

        builder.OpenElement(17, "text");
        builder.AddAttribute(18, "x", blockMargin + blockWidth / 4);
        builder.AddAttribute(19, "font-size", "18");
        builder.AddAttribute(20, "font-family", "serif");
        builder.AddAttribute(21, "fill", "aqua");
        builder.AddContent(22, "Current");
        builder.CloseElement();
        builder.AddMarkupContent(23, "\r\n    ");

        builder.OpenElement(24, "text");
        builder.AddAttribute(25, "x", blockMargin + blockWidth / 4 * 2);
        builder.AddAttribute(26, "font-size", "18");
        builder.AddAttribute(27, "font-family", "serif");
        builder.AddAttribute(28, "fill", "aqua");
        builder.AddContent(29, "Required");
        builder.CloseElement();
        builder.AddMarkupContent(30, "\r\n    ");

        builder.OpenElement(31, "text");
        builder.AddAttribute(32, "x", blockMargin + blockWidth / 4 * 3);
        builder.AddAttribute(33, "font-size", "18");
        builder.AddAttribute(34, "font-family", "serif");
        builder.AddAttribute(35, "fill", "aqua");
        builder.AddContent(36, "Percentage");
        builder.CloseElement();

        builder.CloseElement();

        // Statistics() is evaluated on every render, and Select pairs each entry with its position
        // for stacking.
        foreach (var entry in Mainframe.Statistics().Select((CategoryStatus stat, int index) => new { stat, index }))
        {
            builder.OpenElement(37, "g");
            // Block i sits at y 40 + 68 × i, so the third block, index 2, starts at 176.
            builder.AddAttribute(38, "transform", $"translate({blockMargin},{blockOffsetY + (blockHeight + blockMargin) * entry.index})");

            builder.OpenElement(39, "rect");
            builder.AddAttribute(40, "width", blockWidth);
            builder.AddAttribute(41, "height", blockHeight);
            builder.AddAttribute(42, "stroke", "aqua");
            builder.AddAttribute(43, "fill-opacity", ".2");
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n        ");

            builder.OpenElement(45, "text");
            // Row values reuse the header's column offsets inside an equally shifted group, so
            // each value lines up under its heading.
            builder.AddAttribute(46, "x", blockMargin + blockWidth / 4 * 0);
            builder.AddAttribute(47, "y", "20");
            builder.AddAttribute(48, "font-size", "18");
            builder.AddAttribute(49, "font-family", "serif");
            builder.AddAttribute(50, "fill", "aqua");
            builder.AddContent(51, entry.stat.Metric);
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n        ");

            builder.OpenElement(53, "text");
            builder.AddAttribute(54, "x", blockMargin + blockWidth / 4);
            builder.AddAttribute(55, "y", "20");
            builder.AddAttribute(56, "font-size", "18");
            builder.AddAttribute(57, "font-family", "serif");
            builder.AddAttribute(58, "fill", "aqua");
            builder.AddContent(59, entry.stat.Current);
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n        ");

            builder.OpenElement(61, "text");
            builder.AddAttribute(62, "x", blockMargin + blockWidth / 4 * 2);
            builder.AddAttribute(63, "y", "20");
            builder.AddAttribute(64, "font-size", "18");
            builder.AddAttribute(65, "font-family", "serif");
            builder.AddAttribute(66, "fill", "aqua");
            builder.AddContent(67, entry.stat.Required);
            builder.CloseElement();
            builder.AddMarkupContent(68, "\r\n        ");

            builder.OpenElement(69, "text");
            builder.AddAttribute(70, "x", blockMargin + blockWidth / 4 * 3);
            builder.AddAttribute(71, "y", "20");
            builder.AddAttribute(72, "font-size", "18");
            builder.AddAttribute(73, "font-family", "serif");
            builder.AddAttribute(74, "fill", "aqua");
            // The n2 format gives two decimals with the current culture's separators; 45.678 shows
            // as 45.68% under en-US.
            builder.AddContent(75, $"{entry.stat.Percentage:n2}%");
            builder.CloseElement();
            builder.AddMarkupContent(76, "\r\n        ");

            builder.OpenComponent<ProgressBarComponent>(77);
            // The bar starts 100 in and 26 down. It is 120 narrower than the block and half its
            // height: 264 by 30 for a 384 block, ending 20 short of the block's right edge.
            builder.AddComponentParameter(78, "Region", new RectangleF(100f, 26f, blockWidth - 120, blockHeight / 2));
            // The bar lights the share of its cells that the percentage gives: 50 % of 30 is 15.
            builder.AddComponentParameter(79, "Progress", (int)(entry.stat.Percentage * progressBarTicks / 100));
            // The int cast above truncates, so 33.3 % of 30, which is 9.99, lights 9 cells. Ticks
            // is cast to float to match the type of the child's Ticks parameter.
            builder.AddComponentParameter(80, "Ticks", (float)progressBarTicks);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
