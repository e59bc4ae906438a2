/*
 * Renders a ship mainframe's side panel as SVG: a title, a divider, six tab icons and then one of
 * two views below them. The Analysis tab shows a StatusComponent; any other tab shows one box per
 * item of the selected category that the player's ship holds. Clicking an icon stores its key in
 * SelectedTabMenuId, and the next render picks the view from it. Pressing, moving and releasing
 * the pointer on an item box send the coordinates and item id to the shared DragDropService, which
 * raises the matching drag event.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.Mainframe;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Pages.Components.Mainframe;
public class ItemListComponent: ComponentBase
{
        [Inject] private DragDropService DragDropService { get; set; }    

        [Inject] private GalaxyService galaxyService { get; set; }
        
        [Inject] private ItemGenerator itemGenerator { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public required Models.Mainframe.ShipMainframe Mainframe { get; set; }
        /// <summary>
        /// Starts on "Analysis", the only value that shows StatusComponent. Any other value is
        /// passed to GetMainframeItemByCategory as the category to list.
        /// </summary>
        public string SelectedTabMenuId {get; set; } = "Analysis";
        /// <summary>
        /// Maps each tab key to its icon name, drawn from images/icons/&lt;name&gt;.svg. A click
        /// stores the key, not the icon name.
        /// </summary>
        private Dictionary<string,string> Tabs = new Dictionary<string, string>
        {
            { "Analysis", "troubleshoot" },
            { "Processor", "memory" },
            { "Memory", "memory_alt" },
            { "Storage", "storage" },
            { "Cooling", "mode_fan" },
            { "Power", "electric_bolt" }
        };
    
        public MarkupString IsActive(string menuId)
        {
            if(menuId == SelectedTabMenuId )
                return new MarkupString("sideMenuTabActive");

            return new MarkupString(string.Empty);

        }

        public void TabClick(string menuId)
        {
            SelectedTabMenuId = menuId;
        }

        /// <summary>
        /// All three pointer handlers put the item id under the same "ItemId" key, so drag
        /// subscribers read the same property bag for start, move and end.
        /// </summary>
        private void OnPointerDown(PointerEventArgs e, ItemId itemId)
        {
            DragDropService.TriggerDragStart(e.ClientX, e.ClientY, new Dictionary<string, object>{
                {"ItemId", itemId}
            });
        }        
        private void OnPointerMove(PointerEventArgs e, ItemId itemId)
        {
            DragDropService.TriggerDragMove(e.ClientX, e.ClientY, new Dictionary<string, object>{
                {"ItemId", itemId}
            });
        }
        private void OnPointerUp(PointerEventArgs e, ItemId itemId)
        {
            DragDropService.TriggerDragEnd(e.ClientX, e.ClientY, new Dictionary<string, object>{
                {"ItemId", itemId}
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The title is centred: x is half the panel width and text-anchor middle centres on
            // it, so a 400-wide panel puts it at 200.
            builder.OpenElement(0, "text");
            builder.AddAttribute(1, "x", galaxyService.Layout.SideContentRegion.Width / 2);
            builder.AddAttribute(2, "y", "24");
            builder.AddAttribute(3, "font-size", "28");
            builder.AddAttribute(4, "font-family", "serif");
            builder.AddAttribute(5, "dominant-baseline", "middle");
            builder.AddAttribute(6, "text-anchor", "middle");
            builder.AddAttribute(7, "fill", "white");
            builder.AddContent(8, Mainframe.Name);
            builder.AddContent(9, " Mainframe");
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n");

            builder.OpenElement(11, "rect");
            builder.AddAttribute(12, "x", "0");
            builder.AddAttribute(13, "y", "40");
            builder.AddAttribute(14, "width", galaxyService.Layout.SideContentRegion.Width);
            builder.AddAttribute(15, "height", "2");
            builder.AddAttribute(16, "fill", "white");
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n");

            builder.OpenElement(18, "g");
            builder.AddAttribute(19, "style", "transform: translate(0px,60px)");
            foreach (var tab in Tabs.Select((item, index) => new { index, item }))
            {
                builder.OpenElement(20, "image");
                // Icons are 30 wide on a 35 pitch starting at x 80, leaving 5 between them. The
                // sixth icon, index 5, sits at 255 and ends at 285.
                builder.AddAttribute(21, "x", 80 + tab.index * 35);
                builder.AddAttribute(22, "href", "images/icons/" + tab.item.Value + ".svg");
                builder.AddAttribute(23, "height", "30");
                builder.AddAttribute(24, "width", "30");
                // Each icon's lambda captures its own iteration's tab. Because this component is
                // the receiver, Blazor re-renders it after the click and the new tab shows.
                builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TabClick(tab.item.Key)));
                builder.CloseElement();
            }
            builder.CloseElement();

            if (SelectedTabMenuId != "Analysis")
            {
                // Each category item is wrapped in a new MainframeItem with an empty id at the
                // origin, so the code below can read its Item and MainProperty. Index is the
                // item's position in the whole category list.
                var entities = itemGenerator.GetMainframeItemByCategory(SelectedTabMenuId)
                    .Select((Item item, int Index) => new
                    {
                        MainframeItem = new MainframeItem { Id = string.Empty, ItemTypeId = item.Id, Position = new PointF(0f, 0f) },
                        Index
                    });

                foreach (var entity in entities)
                {
                    int boxSize = 110;
                    int padding = 10;
                    int count = galaxyService.PlayerShip.Container.ItemQty(entity.MainframeItem.Item.Id);
                    string[] lines =
                    {
                        entity.MainframeItem.Item.Name.Replace("Framework ", string.Empty),
                        entity.MainframeItem.Item.Description ?? string.Empty,
                        $"{entity.MainframeItem.MainProperty.Item1}: {entity.MainframeItem.MainProperty.Item2}",
                        $"Count: {count}"
                    };

                    // Items with no stock are skipped after their Index was assigned, so later
                    // boxes keep their category slot. If the first item has count 0, the second
                    // still draws at y 230.
                    if (count <= 0)
                        continue;

                    builder.OpenElement(26, "g");
                    // Box i sits at y = 110 + i × (10 + 110); for example, index 2 lands at 350,
                    // below the title and tab strip.
                    builder.AddAttribute(27, "transform", $"translate(10 {110 + entity.Index * (padding + boxSize)})");
                    // The pointer callbacks sit on the group, so pressing the frame, the text or
                    // the image all drag this item.
                    builder.AddAttribute(28, "onpointerdown", EventCallback.Factory.Create<PointerEventArgs>(this, e => OnPointerDown(e, entity.MainframeItem.Item.Id)));
                    builder.AddAttribute(29, "onpointermove", EventCallback.Factory.Create<PointerEventArgs>(this, e => OnPointerMove(e, entity.MainframeItem.Item.Id)));
                    builder.AddAttribute(30, "onpointerup", EventCallback.Factory.Create<PointerEventArgs>(this, e => OnPointerUp(e, entity.MainframeItem.Item.Id)));

                    builder.OpenElement(31, "rect");
                    // The group is shifted 10 right and the box is 30 narrower than the panel,
                    // which leaves a 20-pixel margin on the right.
                    builder.AddAttribute(32, "width", galaxyService.Layout.SideContentRegion.Width - 30);
                    builder.AddAttribute(33, "height", boxSize);
                    builder.AddAttribute(34, "stroke", "aqua");
                    builder.AddAttribute(35, "fill-opacity", ".4");
                    builder.CloseElement();

                    // Counting from 1 puts the four baselines at y 22, 44, 66 and 88 inside the
                    // 110-high box. Text starts at x 110, to the right of the image.
                    for (int line = 1; line <= lines.Length; line++)
                    {
                        builder.OpenElement(36, "g");
                        builder.OpenElement(37, "text");
                        builder.AddAttribute(38, "x", boxSize);
                        builder.AddAttribute(39, "y", line * 22);
                        builder.AddAttribute(40, "font-size", "22");
                        builder.AddAttribute(41, "font-family", "serif");
                        builder.AddAttribute(42, "dominant-baseline", "middle");
                        builder.AddAttribute(43, "fill", "aqua");
                        builder.AddContent(44, lines[line - 1]);
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    // The image fills the box's left square, inset by padding: 90 by 90 at (10,
                    // 10), scaled to fit without distortion.
                    builder.OpenElement(45, "image");
                    builder.AddAttribute(46, "x", padding);
                    builder.AddAttribute(47, "y", padding);
                    builder.AddAttribute(48, "width", boxSize - 2 * padding);
                    builder.AddAttribute(49, "height", boxSize - 2 * padding);
                    builder.AddAttribute(50, "href", entity.MainframeItem.Item.Image);
                    builder.AddAttribute(51, "preserveAspectRatio", "xMidYMid meet");
                    builder.CloseElement();

                    builder.CloseElement();
                }
            }
            else
            {
                // The status table is shifted down 110, the same offset the first item box gets.
                builder.OpenElement(52, "g");
                builder.AddAttribute(53, "transform", "translate(0 110)");
                builder.OpenComponent<StatusComponent>(54);
                builder.AddComponentParameter(55, "Mainframe", Mainframe);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
}
