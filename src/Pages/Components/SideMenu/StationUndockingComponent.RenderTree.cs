/*
 * Renders the undocking screen the same way as docking: the station name in the heading, empty
 * when Station is null, and the ship drawn by a DynamicComponent inside an SVG. Here the SVG
 * carries the undocking-animation class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace BattelstarDistenyUI.Pages.Components.SideMenu
{
    public partial class StationUndockingComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "h4");
            __builder.AddAttribute(1, "class", "menu-header");
            __builder.AddContent(2, "Unducking From ");
            __builder.AddContent(3, Station?.Name);
            __builder.CloseElement();
            __builder.AddMarkupContent(4, "\r\n");
            __builder.OpenElement(5, "div");
            __builder.OpenElement(6, "svg");
            __builder.AddAttribute(7, "xmlns", "http://www.w3.org/2000/svg");
            __builder.AddAttribute(8, "viewBox", "0 0 80 250");
            __builder.AddAttribute(9, "class", "undocking-animation");
            __builder.OpenComponent<DynamicComponent>(10);
            __builder.AddComponentParameter(11, "Type", PlayerShipType);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
