/*
 * Draws a space factory as two copies of the same image, stacked at the station's position with
 * the station's size. The back copy always has the class factoryAnimation-back. The front copy is
 * painted over it and has factoryAnimation-front-blue while IsProducing is true,
 * factoryAnimation-front-red otherwise. SvgCanvasComponent redraws when the service reports a
 * production status change, so the front class can follow the new status.
 */
using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public class SpaceFactoryComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "image");
            builder.AddAttribute(1, "href", Station.Image);
            builder.AddAttribute(2, "height", Station.Dimensions.Height);
            builder.AddAttribute(3, "width", Station.Dimensions.Width);
            builder.AddAttribute(4, "transform", $"translate({Station.Position.X},{Station.Position.Y})");
            builder.AddAttribute(5, "class", "factoryAnimation-back");
            builder.CloseElement();

            builder.AddMarkupContent(6, "\r\n");

            builder.OpenElement(7, "image");
            builder.AddAttribute(8, "href", Station.Image);
            builder.AddAttribute(9, "height", Station.Dimensions.Height);
            builder.AddAttribute(10, "width", Station.Dimensions.Width);
            builder.AddAttribute(11, "transform", $"translate({Station.Position.X},{Station.Position.Y})");
            builder.AddAttribute(12, "class", "factoryAnimation-front-" + (Station.IsProducing ? "blue" : "red"));
            builder.CloseElement();
        }

        [Parameter]
        public SpaceFactory Station { get; set; }
    }
}
