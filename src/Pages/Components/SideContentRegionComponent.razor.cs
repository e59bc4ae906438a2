/*
 * Draws the side panel's background and the caller's content inside a clipped group moved to the
 * region's corner. The painting order is the black rectangle, then a fixed background image at
 * (0,0), then the child content. Children therefore appear over both backgrounds.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components
{
    public class SideContentRegionComponent : LayoutComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "id", "side-content");
            builder.AddAttribute(2, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");
            builder.AddAttribute(3, "clip-path", "url(#side-content-clip)");

            builder.OpenElement(4, "rect");
            builder.AddAttribute(5, "x", "0");
            builder.AddAttribute(6, "y", "0");
            builder.AddAttribute(7, "width", Region.Width);
            builder.AddAttribute(8, "height", Region.Height);
            builder.AddAttribute(9, "fill", "black");
            builder.CloseElement();

            // This image is inserted as a raw markup string, so it cannot take values from Region.
            // Its href is a relative path, which the browser resolves against the page's base
            // address.
            builder.AddMarkupContent(10, "\r\n    <image x=\"0\" y=\"0\" href=\"images/scifi/bg1.jpg\"></image>\r\n    ");
            builder.AddContent(11, ChildContent);
            builder.CloseElement();
        }

        [Parameter, EditorRequired]
        public required Rectangle Region { get; set; }

        [Parameter, EditorRequired]
        public required string Title { get; set; }

        [Parameter, EditorRequired]
        public required RenderFragment ChildContent { get; set; }
    }
}
