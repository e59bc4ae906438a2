/*
 * Holds the ship's size, which starts at a 60 by 105 default and is replaced on initialization by
 * the player ship's dimensions; hw and hh give the half-sizes.
 */
using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Globalization;
using System.Threading.Tasks;

namespace BattelstarDistenyUI.Pages.Components.Ships
{
    public partial class EnterpriseShip : ComponentBase
    {
        [Parameter]
        public double w { get; set; } = 60; 
        [Parameter]
        public double h { get; set; } = 105; 

        private double hw => w / 2;
        private double hh => h / 2;

        /// <summary>
        /// SVG lengths take a dot for decimals, whatever the culture.
        /// </summary>
        private static string Svg(double value) => value.ToString(CultureInfo.InvariantCulture);

        [Inject]
        private GalaxyService galaxyService { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Any w and h passed in as parameters are overwritten here at initialization.
            w = galaxyService.PlayerShip.Dimensions.Width;
            h = galaxyService.PlayerShip.Dimensions.Height;
        }
    }
}
