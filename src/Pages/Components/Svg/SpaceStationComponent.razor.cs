using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public class SpaceStationComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The image is placed by a translate transform rather than by x and y attributes.
            // Station.Position is therefore the image's top-left corner in the parent's SVG
            // coordinates.
            builder.OpenElement(1, "image");
            builder.AddAttribute(2, "href", Station.Image);
            builder.AddAttribute(3, "height", Station.Dimensions.Height);
            builder.AddAttribute(4, "width", Station.Dimensions.Width);
            builder.AddAttribute(5, "transform", $"translate({Station.Position.X},{Station.Position.Y})");
            builder.CloseElement();
        }

        [Parameter]
        public SpaceStation Station { get; set; }
    }
}
