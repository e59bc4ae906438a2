/*
 * Draws one wormhole as an SVG image loaded from images/star-gate/<Template>.png, placed at
 * Position with the given Dimensions. Orientation picks a CSS class, and the inline style moves
 * the transform origin to the image centre so that the class's transforms pivot there.
 */
using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components.Svg;

public class WormholeComponent: ComponentBase
{
    [Parameter] public SizeF Dimensions { set; get; }
        
    [Parameter] public PointF Position { set; get; }

    [Parameter]
    public string Template { get; set; } = "gate1";

    [Parameter]
    public GalaxySectorWormhole.WormholeOrientation Orientation { set; get; }
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "image");
        __builder.AddAttribute(1, "href", ("images/star-gate/" + Template) + ".png");
        __builder.AddAttribute(2, "x", Position.X);
        __builder.AddAttribute(3, "y", Position.Y);
        __builder.AddAttribute(4, "width", Dimensions.Width);
        __builder.AddAttribute(5, "height", Dimensions.Height);
        __builder.AddAttribute(6, "class", StarGateClass);
        __builder.AddAttribute(7, "style", StarGateStyle);
        __builder.CloseElement();
    }

    private string StarGateClass => "stargate-" + Orientation.ToString().ToLower();

    /// <summary>
    /// For Position (100, 50) and size 40×20, the origin is "120px 60px".
    /// </summary>
    private string StarGateStyle => $"transform-origin:{Position.X + Dimensions.Width/2}px {Position.Y + Dimensions.Height/2}px;";
}
