/*
 * Renders a navigation menu in the side panel as SVG: UIMenu.Title as a centred heading over a
 * white rule, then one clickable row per entry in UIMenu.MenuList with that entry's icon and
 * title. Clicking a row hands the entry's Id, together with the Station parameter, to
 * galaxyService.UpdateSideComponent, and that is how this panel leads to the next one. Both
 * parameters are read directly, so UIMenu must be set before rendering.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;

public class MenuComponent: ComponentBase
{
    [Inject]
    private GalaxyService galaxyService { get; set; }
   
    [Parameter]
    public Menu UIMenu { get; set; }
    [Parameter]
    public SpaceStation Station { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "text");
        __builder.AddAttribute(1, "x", galaxyService.Layout.SideContentRegion.Width / 2);
        __builder.AddAttribute(2, "y", "24");
        __builder.AddAttribute(3, "font-size", "28");
        __builder.AddAttribute(4, "font-family", "serif");
        __builder.AddAttribute(5, "dominant-baseline", "middle");
        __builder.AddAttribute(6, "text-anchor", "middle");
        __builder.AddAttribute(7, "fill", "white");
        __builder.AddContent(8, UIMenu.Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n");
        __builder.OpenElement(10, "rect");
        __builder.AddAttribute(11, "x", "0");
        __builder.AddAttribute(12, "y", "40");
        __builder.AddAttribute(13, "width", galaxyService.Layout.SideContentRegion.Width);
        __builder.AddAttribute(14, "height", "2");
        __builder.AddAttribute(15, "fill", "white");
        __builder.CloseElement();

        // Pairs each entry with its position so rows stack 46px apart from y=50. The second entry
        // (Index 1) sits at 96px.
        foreach (var menu in UIMenu.MenuList.Select((Item, Index) => new { Item, Index }))
        {
            __builder.OpenElement(16, "g");
            __builder.AddAttribute(17, "style", $"transform: translate(20px,{50 + menu.Index * 46}px)");
            // The lambda captures the current entry, so each row reports its own Id.
            __builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MenuClicked(menu.Item)));
            __builder.AddAttribute(19, "class", "menux-item");
            __builder.AddAttribute(20, "clip-path", "url(#menu-item-clip)");
            __builder.OpenElement(21, "rect");
            __builder.AddAttribute(22, "width", galaxyService.Layout.MenuItem.Width);
            __builder.AddAttribute(23, "height", galaxyService.Layout.MenuItem.Height);
            __builder.AddAttribute(24, "rx", "6");
            __builder.AddAttribute(25, "ry", "6");
            __builder.AddAttribute(26, "filter", "url(#blue-glow)");
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n            ");
            __builder.OpenElement(28, "image");
            __builder.AddAttribute(29, "x", "8");
            __builder.AddAttribute(30, "y", "4");
            // Icon holds a bare file name, which is expanded to images/icons/<Icon>.svg.
            __builder.AddAttribute(31, "href", $"images/icons/{menu.Item.Icon}.svg");
            __builder.AddAttribute(32, "height", "26");
            __builder.AddAttribute(33, "width", "26");
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\r\n            ");
            __builder.OpenElement(35, "text");
            __builder.AddAttribute(36, "x", "42");
            __builder.AddAttribute(37, "y", "20");
            __builder.AddAttribute(38, "font-size", "24");
            __builder.AddAttribute(39, "font-family", "serif");
            __builder.AddAttribute(40, "dominant-baseline", "middle");
            __builder.AddContent(41, menu.Item.Title);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// Forwards the Station this menu was given unchanged, so a menu opened for a station keeps
    /// that station for the panel it opens. The method contains no await and completes
    /// synchronously.
    /// </summary>
    private async Task MenuClicked(Menu menu)
    {
        galaxyService.UpdateSideComponent(menu.Id, Station);
    }
}
