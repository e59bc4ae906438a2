/*
 * Draws the side header. It first emits a style block for tab icons, then a clipped group at the
 * region's corner. The group holds a black rectangle and one clickable icon for each entry of
 * TabItem.AllTabs, laid out left to right in that order. Clicking an icon passes that tab's MenuId
 * to GalaxyService.UpdateSideComponent. IsActive returns the class name "sideMenuTabActive" only
 * for the MenuId equal to SelectedTabMenuId, and an empty markup string for every other one.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Component;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components
{
    public class SideHeaderRegionComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style element is emitted as raw markup ahead of the group. The .tab-icon rules
            // raise the saturation filter from 80 to 300 on hover.
            builder.AddMarkupContent(0,
                "<style>\r\n" +
                "    .tab-icon {\r\n" +
                "        filter: saturate(80) hue-rotate(360.0deg) brightness(100%);\r\n" +
                "    }\r\n\r\n" +
                "    .tab-icon:hover {\r\n" +
                "        filter: saturate(300) hue-rotate(360.0deg) brightness(100%);\r\n" +
                "    }\r\n" +
                "</style>\r\n");

            builder.OpenElement(1, "g");
            builder.AddAttribute(2, "id", "side-header");
            builder.AddAttribute(3, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");
            builder.AddAttribute(4, "clip-path", "url(#side-header-clip)");

            builder.OpenElement(5, "rect");
            builder.AddAttribute(6, "x", "0");
            builder.AddAttribute(7, "y", "0");
            builder.AddAttribute(8, "width", Region.Width);
            builder.AddAttribute(9, "height", Region.Height);
            builder.AddAttribute(10, "fill", "black");
            builder.CloseElement();

            // Select pairs each tab with its position in AllTabs, and that index drives the
            // horizontal layout below.
            foreach (var tab in TabItem.AllTabs.Select((item, index) => new { index, item }))
            {
                builder.OpenElement(11, "image");
                // Each icon starts 35 units after the previous one and is 30 wide, which leaves
                // 5-unit gaps: index 0 sits at x 80, index 1 at 115 and index 2 at 150.
                builder.AddAttribute(12, "x", 80 + tab.index * 35);
                builder.AddAttribute(13, "y", "10");
                builder.AddAttribute(14, "href", $"images/icons/{tab.item.Icon}.svg");
                builder.AddAttribute(15, "height", "30");
                builder.AddAttribute(16, "width", "30");
                // foreach gives each iteration its own tab variable, so each lambda captures that
                // tab's MenuId rather than the last one's. Passing this as the receiver makes
                // Blazor re-render this component after the click is handled.
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TabClick(tab.item.MenuId)));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        [Parameter, EditorRequired] public required Rectangle Region { get; set; }
        [Parameter, EditorRequired] public required string Title { get; set; }
        [Parameter] public MenuId SelectedTabMenuId { get; set; }
        private MarkupString IsActive(MenuId menuId)
        {
            if(menuId != SelectedTabMenuId)
            {
                return new MarkupString(String.Empty);
            }
            // Because only the matching MenuId reaches this line, the class goes to at most one
            // tab.
            return new MarkupString("sideMenuTabActive");
        }
        private void TabClick(MenuId menuId) => galaxyService.UpdateSideComponent(menuId);
        #region SERVICES
        [Inject] private GalaxyService? galaxyService { get; set; }
        #endregion
    }
}
