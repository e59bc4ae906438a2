/*
 * Draws the header band the same way the footer does: a group translated to the region's corner,
 * holding a black rectangle the size of the region and a centred title in larger aqua text. When a
 * caller passes a Region at Point.Empty, as the HomeOld page does, the translate is (0px,0px) and
 * the band starts at its own svg's origin.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components
{
    public class MainHeaderRegionComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "id", "main-header");
            builder.AddAttribute(2, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");

            builder.OpenElement(3, "rect");
            builder.AddAttribute(4, "x", "0");
            builder.AddAttribute(5, "y", "0");
            builder.AddAttribute(6, "width", Region.Width);
            builder.AddAttribute(7, "height", Region.Height);
            builder.AddAttribute(8, "fill", "black");
            builder.CloseElement();

            builder.AddMarkupContent(9, "\r\n    ");

            builder.OpenElement(10, "text");
            // With a 1600 by 60 region the title's centre is (800, 30). Odd sizes round down, so a
            // height of 61 also gives 30.
            builder.AddAttribute(11, "x", Region.Width / 2);
            builder.AddAttribute(12, "y", Region.Height / 2);
            builder.AddAttribute(13, "font-size", "24");
            builder.AddAttribute(14, "font-family", "serif");
            builder.AddAttribute(15, "dominant-baseline", "middle");
            builder.AddAttribute(16, "text-anchor", "middle");
            builder.AddAttribute(17, "stroke", "none");
            builder.AddAttribute(18, "fill", "aqua");
            builder.AddAttribute(19, "stroke-width", "1px");
            builder.AddContent(20, Title);
            builder.CloseElement();

            builder.CloseElement();
        }

        [Parameter, EditorRequired]
        public required Rectangle Region { get; set; }

        [Parameter, EditorRequired]
        public required string Title { get; set; }
    }
}
