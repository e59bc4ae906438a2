/*
 * Renders a footer band as an SVG group holding a black rectangle that fills the region and a gray
 * title centred on it. The group is translated to the region's corner, so the rectangle at (0,0)
 * with the region's width and height covers exactly the region.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components
{
    public class MainFooterRegionComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "id", "main-footer");
            builder.AddAttribute(2, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");

            // The rectangle is emitted before the text so the text is painted on top of it.
            // Swapping the two would hide the title behind the black fill.
            builder.OpenElement(3, "rect");
            builder.AddAttribute(4, "x", "0");
            builder.AddAttribute(5, "y", "0");
            builder.AddAttribute(6, "width", Region.Width);
            builder.AddAttribute(7, "height", Region.Height);
            builder.AddAttribute(8, "fill", "black");
            builder.CloseElement();

            builder.AddMarkupContent(9, "\r\n    ");

            builder.OpenElement(10, "text");
            // Both coordinates use integer division: a 1600 by 50 region puts the centre at (800,
            // 25). The middle anchor and baseline then centre the text on that point.
            builder.AddAttribute(11, "x", Region.Width / 2);
            builder.AddAttribute(12, "y", Region.Height / 2);
            builder.AddAttribute(13, "font-size", "18");
            builder.AddAttribute(14, "font-family", "serif");
            builder.AddAttribute(15, "dominant-baseline", "middle");
            builder.AddAttribute(16, "text-anchor", "middle");
            builder.AddAttribute(17, "stroke", "none");
            builder.AddAttribute(18, "fill", "gray");
            builder.AddContent(19, Title);
            builder.CloseElement();

            builder.CloseElement();
        }

        [Parameter, EditorRequired]
        public required Rectangle Region { get; set; }

        [Parameter, EditorRequired]
        public required string Title { get; set; }
    }
}
