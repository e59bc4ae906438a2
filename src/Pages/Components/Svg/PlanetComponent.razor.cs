/*
 * Draws one planet as an SVG image placed at Position and sized by Dimensions. Its file name is
 * built from Template, which defaults to planet-v1, so a caller that passes no template gets
 * images/planets/planet-v1.png. SvgCanvasComponent passes each sector planet's own Template.
 */
using System.Drawing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public class PlanetComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "image");
            builder.AddAttribute(1, "href", $"images/planets/{Template}.png");
            builder.AddAttribute(2, "x", Position.X);
            builder.AddAttribute(3, "y", Position.Y);
            builder.AddAttribute(4, "width", Dimensions.Width);
            builder.AddAttribute(5, "height", Dimensions.Height);
            builder.CloseElement();
        }

        [Parameter]
        public SizeF Dimensions { get; set; }

        [Parameter]
        public PointF Position { get; set; }

        [Parameter]
        public string Template { get; set; } = "planet-v1";
    }
}
