/*
 * Draws the sector the player's ship is in and turns clicks on it into ship moves. Each render
 * looks up the sector by the ship's Sector. It then paints the background, planets, wormholes,
 * stations, factories and finally the ship, so each later item sits on top of the earlier ones. A
 * click reads the svgCanvas view box and bounding box through JavaScript, converts the click into
 * SVG coordinates, updates the ship's position and calls MoveShip. Three GalaxyService events are
 * subscribed on initialisation and removed in Dispose, and each one redraws the component through
 * ForceUpdate.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.JavaScriptObjects;
using BattelstarDistenyUI.Models.SpaceObjects;
using BattelstarDistenyUI.Pages.Components.Ships;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Headers;
using System.Numerics;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public class SvgCanvasComponent : ComponentBase, IDisposable
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sector is looked up again on every render, so once the ship's Sector changes,
            // the next render draws the new sector.
            var sector = galaxyService.Map.Sectors[galaxyService.PlayerShip.Sector];

            builder.OpenElement(0, "g");
            // The handler sits on the whole group, so a click anywhere on the background or on any
            // object in it is treated as a move request.
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnContainerClick));

            builder.OpenElement(2, "image");
            builder.AddAttribute(3, "x", "0");
            builder.AddAttribute(4, "y", "0");
            builder.AddAttribute(5, "href", $"images/sector-bg/{sector.Template}.jpg");
            // With preserveAspectRatio set to none, the background image is stretched to its box
            // without keeping its proportions.
            builder.AddAttribute(6, "preserveAspectRatio", "none");
            builder.CloseElement();

            // Sequence numbers repeat for each item, as Blazor expects inside loops. With no key
            // set, items are matched by position when a sector's lists change.
            foreach (GalaxySectorPlanet planet in sector.PlanetList)
            {
                builder.OpenComponent<PlanetComponent>(7);
                builder.AddComponentParameter(8, "Dimensions", planet.Dimensions);
                builder.AddComponentParameter(9, "Position", planet.Position);
                builder.AddComponentParameter(10, "Template", planet.Template);
                builder.CloseComponent();
            }

            foreach (GalaxySectorWormhole wormhole in sector.WormholeList)
            {
                builder.OpenComponent<WormholeComponent>(11);
                builder.AddComponentParameter(12, "Dimensions", wormhole.Dimensions);
                builder.AddComponentParameter(13, "Position", wormhole.Position);
                builder.AddComponentParameter(14, "Orientation", wormhole.Orientation);
                builder.CloseComponent();
            }

            foreach (SpaceStation station in sector.SpaceStationList)
            {
                builder.OpenComponent<SpaceStationComponent>(15);
                builder.AddComponentParameter(16, "Station", station);
                builder.CloseComponent();
            }

            foreach (SpaceFactory factory in sector.SpaceFactoryList)
            {
                builder.OpenComponent<SpaceFactoryComponent>(17);
                builder.AddComponentParameter(18, "Station", factory);
                builder.CloseComponent();
            }

            // The ship is rendered through DynamicComponent with the type from PlayerShipType
            // (EnterpriseShip). It comes last so it is painted over everything else.
            builder.OpenComponent<DynamicComponent>(19);
            builder.AddComponentParameter(20, "Type", PlayerShipType);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private Type PlayerShipType => typeof(EnterpriseShip);
        private async Task OnContainerClick(MouseEventArgs e)
        {
            // Use lastPosition for animation start, currentPosition as the new target
            var ship = galaxyService.PlayerShip;
            // A ship that is docked or already moving ignores the click, and this check comes
            // before any JavaScript call, so no new move starts while one is under way.
            if(ship.DockedAt != null || ship.PositionChanging)
            {
                return;
            }
            // The two reads run one after the other, and both name the element by the id
            // svgCanvas, so the hosting page must give its svg that id.
            var svgSectorPosition = await JS.InvokeAsync<ViewBox>("getSvgViewBox", "svgCanvas");
            var positionRectangle = await JS.InvokeAsync<BoundingClientRect>("getBoundingBox", "svgCanvas");
            // The client coordinates are truncated to int before conversion, so a click at 412.7
            // is taken as 412.
            var targetPoint = Models.JavaScriptObjects.Helper.GetSvgLocation(svgSectorPosition, positionRectangle, (int)e.ClientX, (int)e.ClientY);

            // SetNewPosition runs before MoveShip, so the call below sends the new Position
            // together with LastPosition.
            ship.SetNewPosition(targetPoint.svgX, targetPoint.svgY);

            // The last argument is TimeToArriveInMilliSeconds divided by 1000.0, so 2500 is sent
            // as the double 2.5.
            await JS.InvokeVoidAsync("MoveShip",
                ship.Id,
                ship.Dimensions.Width,
                ship.Dimensions.Height,
                ship.Position.X,
                ship.Position.Y,
                ship.LastPosition.X,
                ship.LastPosition.Y,
                ship.TimeToArriveInMilliSeconds / 1000.0
            );
        }
        #region INJECTS
        [Inject] IJSRuntime JS { get; set; }
        [Inject] GalaxyService galaxyService { get; set; }
        #endregion

        #region LIFECYCLE EVENTS
        /// <summary>
        /// Each subscription made here has a matching removal in Dispose. TryToStartProduction is
        /// called once for each instance of this component as it initialises.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            galaxyService.OnSpaceFactoryProductionStatusChanged += ForceUpdate;
            galaxyService.OnMoveToSector += ForceUpdate;
            galaxyService.OnLoadGameEvent += ForceUpdate;
            galaxyService.TryToStartProduction();
        }

        /// <summary>
        /// A map made anew, as the Home tab makes it, draws the ship where it is rather than where
        /// the markup starts it.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                var ship = galaxyService.PlayerShip;
                // Here the last argument is 0, where the click handler passes the travel time.
                await JS.InvokeVoidAsync("MoveShip", ship.Id, ship.Dimensions.Width, ship.Dimensions.Height, ship.Position.X, ship.Position.Y, ship.LastPosition.X, ship.LastPosition.Y, 0);
            }
        }

        /// <summary>
        /// Removing the same method group detaches each handler. Without this, the service would
        /// keep a reference to this component and keep calling ForceUpdate after the component
        /// leaves the page.
        /// </summary>
        public void Dispose()
        {
            galaxyService.OnSpaceFactoryProductionStatusChanged -= ForceUpdate;
            galaxyService.OnMoveToSector -= ForceUpdate;
            galaxyService.OnLoadGameEvent -= ForceUpdate;
        }
        #endregion

        // The factories and the wormhole panel raise these events from their own continuations.
        public void ForceUpdate() => InvokeAsync(StateHasChanged);


    }
}
