/*
 * Runs the docking sequence once, when the component initializes. It asks the browser script
 * DockShip to animate the player's ship for a set time and waits that long. It then marks the ship
 * as docked at Station and switches the side panel to the factory dock menu.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BattelstarDistenyUI.Pages.Components.SideMenu {
    public partial class StationDockingComponent {
        [Parameter]
        public Models.SpaceObjects.SpaceStation Station { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private GalaxyService galaxyService { get; set; }


        protected override async Task OnInitializedAsync() {
            // One value drives both the script duration and the wait: 0.1 s becomes a 100 ms
            // delay.
            double dockingTimeInSeconds = .1;
            await JS.InvokeVoidAsync("DockShip", galaxyService.PlayerShip.Id, dockingTimeInSeconds);
            await Task.Delay((int)(dockingTimeInSeconds * 1000)).ContinueWith(t => {
                // DockedAt is set only after the delay, so the ship counts as docked once the
                // animation time has passed.
                galaxyService.PlayerShip.DockedAt = this.Station;
                galaxyService.UpdateSideComponent(MenuServices.MenuId.SpaceFactoryMenu_DockMenu, Station);
            });
        }

        private Type PlayerShipType => typeof(Ships.EnterpriseShip);
    }
}
