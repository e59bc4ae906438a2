using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public partial class WormholeComponent : ComponentBase
    {
        /// <summary>
        /// Parameters set by the sector map; the drawing itself lives in the markup half of this
        /// partial class.
        /// </summary>
        [Parameter]
        public SizeF Dimensions { get; set; }

        [Parameter]
        public PointF Position { get; set; }
        [Parameter]
        public GalaxySectorWormhole.WormholeOrientation Orinitation { get; set; }
    }
}
