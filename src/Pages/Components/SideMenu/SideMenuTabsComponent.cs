/*
 * Renders the row of side-menu tabs from TabItem.AllTabs as links, marking the one whose MenuId
 * equals SelectedTabMenuId with an extra CSS class. Clicking a tab asks
 * galaxyService.UpdateSideComponent to show that tab's menu, with no station passed.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Component;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;

public class SideMenuTabsComponent: ComponentBase
{
    [Inject]
    private GalaxyService galaxyService { get; set; }
    [Parameter]
    public MenuId SelectedTabMenuId { get; set; }
    /// <summary>
    /// Returns the active class for the selected tab and an empty string otherwise. Once
    /// concatenated, this gives "sideMenuTab sideMenuTabActive" or "sideMenuTab ".
    /// </summary>
    MarkupString IsActive(MenuId  menuId) =>
        menuId == SelectedTabMenuId ? new("sideMenuTabActive") : new(string.Empty);

    void TabClick(MenuId  menuId)
    {
        galaxyService.UpdateSideComponent(menuId);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "padding:10px;");
        foreach (var tab in TabItem.AllTabs)
        {
            __builder.OpenElement(2, "a");
            __builder.AddAttribute(3, "class", "sideMenuTab " + IsActive(tab.MenuId));
            __builder.AddAttribute(4, "href", "#");
            __builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TabClick(tab.MenuId)));
            __builder.AddAttribute(6, "data-bs-toggle", "tooltip");
            __builder.AddAttribute(7, "data-bs-placement", "bottom");
            __builder.AddAttribute(8, "data-bs-title", "Tooltip on bottom");
            // The "#" resolves against the base address "/", so following it would leave "/2".
            __builder.AddEventPreventDefaultAttribute(12, "onclick", true);
            __builder.OpenElement(9, "span");
            __builder.AddAttribute(10, "class", "material-symbols-outlined");
            // The icon text is added as raw markup, so it is not HTML-encoded.
            __builder.AddContent(11, new MarkupString(tab.Icon));
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
