/*
 * Lets the user drag items around a mainframe board while keeping each item inside the board and
 * clear of every other item. Pointer input comes from JavaScript, which calls the JSInvokable
 * mouse handlers, and from DragDropService events, which forward to the same handlers. A drag
 * start from elsewhere first adds a new item. DraggedMainframeItemId is the shared state: a mouse
 * down or drag start sets it, each move repositions that item, and a mouse up clears it.
 * Coordinates map correctly only once the first render has set the view box and bounding box.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.JavaScriptObjects;
using BattelstarDistenyUI.Models.Mainframe;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BattelstarDistenyUI.Pages.Components.Mainframe
{
    public partial class BoardComponent : IDisposable
    {
        [Inject]
        private IJSRuntime JS { get; set; } = default!;
        [Inject]
        private DragDropService DragDropService { get; set; } = default!;
        [Inject]
        private GalaxyService galaxyService { get; set; } = default!;
        [Parameter]
        public required Models.Mainframe.ShipMainframe Mainframe { get; set; }
        [Parameter]
        public string DraggedMainframeItemId { get; set; } = string.Empty;

        [Parameter]
        public EventCallback<string> UpdateMainframe { get; set; }
        /// <summary>
        /// SVG coordinate space of the board, built from the galaxy layout's main content region on
        /// first render; SetDroppedLocation checks bounds against its Width and Height.
        /// </summary>
        private ViewBox SvgViewBox = null!;
        private BoundingClientRect SvgBoundingBox { get; set; } = null!;

        /// <summary>
        /// Tries to centre the item on the given point and returns false, leaving Position
        /// unchanged, if the new frame would overlap another item, start at a negative coordinate
        /// or pass the view box. Example: point (100, 80) with 40 by 20 dimensions gives a top-left
        /// of (80, 70) before GetGridPosition converts it. After a rejected move the item stays at
        /// its last accepted place.
        /// </summary>
        private bool SetDroppedLocation(MainframeItem mainframeItem, SizeF? dimensions, float clientX, float clientY)
        {
     
            var itemLocation = new PointF(clientX - (dimensions?.Width ?? 0) / 2, clientY - (dimensions?.Height ?? 0) / 2);
            var newLocation = MainframeItem.GetGridPosition(itemLocation.X, itemLocation.Y);
            var newFrame = new RectangleF(newLocation, mainframeItem.Item.Dimensions!.Value);
            // Overlap is checked against every other item; the dragged one is no obstacle to itself.
            if(Mainframe.Items.Any(r => r != mainframeItem && r.Region.IntersectsWith(newFrame)))
            {
                return false;
            }

            if (newLocation.X < 0 || newLocation.Y < 0) { 
                return false;
            }

            if (newFrame.Right > SvgViewBox.Width || newFrame.Bottom > SvgViewBox.Height)
            {
                return false;
            }

            mainframeItem.Position = newLocation;
            return true;

        }

        /// <summary>
        /// Ends the current drag; the coordinates passed do not matter because OnMouseUp ignores
        /// them.
        /// </summary>
        private async Task OnItemMouseUp(string id)
        {

            await OnMouseUp(0, 0); 
        }
        /// <summary>
        /// Mainframe.ResetGroups runs before every re-render triggered from here.
        /// </summary>
        private void Refresh()
        {
            Mainframe.ResetGroups();
            StateHasChanged();
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                string mainframeBoardId = "mainframe_board";
                // The object reference lets the script call the JSInvokable handlers below, and
                // both view values must be set before those handlers map coordinates.
                await JS.InvokeVoidAsync("dragDrop.init", mainframeBoardId, DotNetObjectReference.Create(this));
                SvgViewBox = new ViewBox(galaxyService.Layout.MainContentRegion.X, galaxyService.Layout.MainContentRegion.Y, galaxyService.Layout.MainContentRegion.Width, galaxyService.Layout.MainContentRegion.Height);
                SvgBoundingBox = await JS.InvokeAsync<BoundingClientRect>("getBoundingBox", mainframeBoardId);
            }
        }

        protected override Task OnInitializedAsync()
        {
            // Dispose removes these subscriptions so the shared service stops calling into a
            // component that is gone.
            DragDropService.OnDragStart += HandleDragStart;
            DragDropService.OnDragMove += HandleDragMove;
            DragDropService.OnDragEnd += HandleDragEnd;

            Refresh();

            return Task.CompletedTask;
        }

        public void Dispose()
        {
            DragDropService.OnDragStart -= HandleDragStart;
            DragDropService.OnDragMove -= HandleDragMove;
            DragDropService.OnDragEnd -= HandleDragEnd;
        }

        private void HandleDragStart(double x, double y, Dictionary<string, object?> properties)
        {
            // A missing key leaves itemId null and the drag is ignored; a value that is not an
            // ItemId clears every selection but adds nothing.
            properties.TryGetValue("ItemId", out var itemId);

            if(itemId != null)
            {
                foreach (var i in Mainframe.Items)
                {
                    i.IsSelected = false;
                }

                if (itemId is Models.Item.ItemId id)
                {
                    // The new item starts at the origin and becomes the dragged item, so the next
                    // move event places it under the pointer.
                    var item = new MainframeItem { Id = Guid.NewGuid().ToString(), ItemTypeId = id, Position = new PointF(0, 0) };
                    Mainframe.Items.Add(item);
                    item.IsSelected = true;
                    DraggedMainframeItemId = item.Id;
                }
            }
        }

        private void HandleDragMove(double x, double y, Dictionary<string, object?> properties)
        {
            // Casting truncates toward zero, so 12.7 becomes 12.
            OnMouseMove((int)x, (int)y);
        }

        private void HandleDragEnd(double x, double y, Dictionary<string, object?> properties)
        {
            OnMouseUp((int)x, (int)y);
        }

        [JSInvokable]
        public Task OnMouseDown(int clientX, int clientY)
        {
            var (x, y) = Models.JavaScriptObjects.Helper.GetSvgLocation(SvgViewBox, SvgBoundingBox, clientX, clientY);

            foreach (var i in Mainframe.Items)
            {
                i.IsSelected = false;
            }
            // Where items share a point, the first in the list wins; a click on empty space leaves
            // DraggedMainframeItemId as it was.
            var item = Mainframe.Items.FirstOrDefault(item => item.Region.Contains(x, y));
            if (item != null)
            {
                DraggedMainframeItemId = item.Id;
                item.IsSelected = true;
            }

            return Task.CompletedTask;
        }
        /// <summary>
        /// Child components keyed by item id; registering the same id again replaces the earlier
        /// entry.
        /// </summary>
        private Dictionary<string, MainframeItemComponent> itemComponents = new();

        [JSInvokable]
        public Task OnMouseMove(int clientX, int clientY)
        {
            if (!string.IsNullOrEmpty(DraggedMainframeItemId))
            {
                var draggedElement = Mainframe.Items.First(x => x.Id.Equals(DraggedMainframeItemId));

                var (x, y) = Models.JavaScriptObjects.Helper.GetSvgLocation(SvgViewBox, SvgBoundingBox, clientX, clientY);

                // Only an accepted placement triggers a re-render.
                if (SetDroppedLocation(draggedElement, draggedElement.Item.Dimensions, x, y))
                {
                    Refresh();
                }



            }
            return Task.CompletedTask;
        }

        [JSInvokable]
        public Task OnMouseUp(int clientX, int clientY)
        {
            DraggedMainframeItemId = null;
            return Task.CompletedTask;
        }

        private void RegisterComponent(string itemId, MainframeItemComponent componentRef)
        {
            itemComponents[itemId] = componentRef;
        }
    }
}
