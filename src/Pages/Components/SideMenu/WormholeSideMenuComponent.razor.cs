/*
 * Plays the wormhole jump after the first render as a timed chain of JavaScript calls. The ship
 * docks, then after the travel time it is hidden and moved into the destination sector. Shortly
 * after, the service is told it may switch sectors and the ship is shown again, and about a second
 * later it undocks.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BattelstarDistenyUI.Pages.Components.SideMenu
{
    public partial class WormholeSideMenuComponent : ComponentBase
    {
        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private GalaxyService galaxyService { get; set; }
        [Parameter]
        public required GalaxySectorWormhole EnterWormhole { get; set; }

        private GalaxySectorWormhole exitWormhole;

        protected override async Task OnInitializedAsync()
        {
            var playerShip = galaxyService.PlayerShip;
            // The exit is the destination sector's first wormhole leading back to the player's
            // current sector; First throws if none does.
            exitWormhole = galaxyService.Map.Sectors[EnterWormhole.ToSector].WormholeList.First(x => x.ToSector == playerShip.Sector);
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                var playerShip = galaxyService.PlayerShip;
                var wormholeTravelTime = 3;
                await JS.InvokeVoidAsync("DockShip", playerShip.Id,  wormholeTravelTime );

                // Awaiting ContinueWith with an async lambda waits only until the lambda reaches
                // its first await, so the rest of each step can still be running when the next
                // delay starts.
                await Task.Delay(wormholeTravelTime * 1000).ContinueWith(async (t) =>
                {
                    await JS.InvokeVoidAsync("ShowShip", galaxyService.PlayerShip.Id, false);
                    playerShip.EnterSectorBy(EnterWormhole.ToSector, exitWormhole);
                    await JS.InvokeVoidAsync("MoveShip", playerShip.Id, playerShip.Dimensions.Width, playerShip.Dimensions.Height, playerShip.Position.X, playerShip.Position.Y, playerShip.LastPosition.X, playerShip.LastPosition.Y, 0);
                });

                // This 200 ms delay counts from the end of the travel wait, not from the end of
                // the move.
                await Task.Delay(200).ContinueWith(async (t) =>
                {
                    galaxyService.ReadyToMoveToSector();
                    await JS.InvokeVoidAsync("ShowShip", galaxyService.PlayerShip.Id, true);
                });
                await Task.Delay(1000).ContinueWith(async (t) =>
                {
                    await JS.InvokeVoidAsync("UnDockShip", galaxyService.PlayerShip.Id, 3);
                });
            }

        }
    }
}
