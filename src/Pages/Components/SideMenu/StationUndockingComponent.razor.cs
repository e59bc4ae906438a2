/*
 * Runs the undocking sequence once at initialization. UnDockShip animates the ship for 3 seconds,
 * and after a 3000 ms wait DockedAt is cleared and the side panel returns to the space factory
 * menu for Station.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BattelstarDistenyUI.Pages.Components.SideMenu {
    public partial class StationUndockingComponent {
        [Parameter]
        public Models.SpaceObjects.SpaceStation Station { get; set; }

        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private GalaxyService galaxyService { get; set; }


        protected override async Task OnInitializedAsync() {
            // The 3 passed to the script and the 3000 ms delay are separate literals, so changing
            // one requires the same change to the other.
            await JS.InvokeVoidAsync("UnDockShip", galaxyService.PlayerShip.Id, 3);
            await Task.Delay(3000).ContinueWith(t => {
                galaxyService.PlayerShip.DockedAt = null;
                galaxyService.UpdateSideComponent(MenuServices.MenuId.SpaceFactoryMenu, Station);
            });
        }

        private Type PlayerShipType => typeof(Ships.EnterpriseShip);
    }
}
