/*
 * Renders the side footer as a clipped SVG group at the region's corner. The group holds a black
 * rectangle covering the region and the title centred on it. Unlike the main footer, the text sets
 * no fill or stroke here, so its look comes from SVG defaults or inherited styles.
 */
using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;
namespace BattelstarDistenyUI.Pages.Components
{
    public class SideFooterRegionComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "id", "side-footer");
            builder.AddAttribute(2, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");
            // The clip is looked up by the id inside url(#...), so an element with that id has to
            // be defined elsewhere in the same page for clipping to apply.
            builder.AddAttribute(3, "clip-path", "url(#side-footer-clip)");

            builder.OpenElement(4, "rect");
            builder.AddAttribute(5, "x", "0");
            builder.AddAttribute(6, "y", "0");
            builder.AddAttribute(7, "width", Region.Width);
            builder.AddAttribute(8, "height", Region.Height);
            builder.AddAttribute(9, "fill", "black");
            builder.CloseElement();

            builder.AddMarkupContent(10, "\r\n    ");

            builder.OpenElement(11, "text");
            // A region 300 wide and 40 high puts the title's centre at (150, 20) in group
            // coordinates. After the translate, that point is the region's centre.
            builder.AddAttribute(12, "x", Region.Width / 2);
            builder.AddAttribute(13, "y", Region.Height / 2);
            builder.AddAttribute(14, "font-size", "18");
            builder.AddAttribute(15, "font-family", "serif");
            builder.AddAttribute(16, "dominant-baseline", "middle");
            builder.AddAttribute(17, "text-anchor", "middle");
            builder.AddContent(18, Title);
            builder.CloseElement();

            builder.CloseElement();
        }

        [Parameter, EditorRequired]
        public required Rectangle Region { get; set; }
        [Parameter, EditorRequired]
        public required string Title { get; set; }
        [Inject] private GalaxyService? galaxyService { get; set; }
    }
}
