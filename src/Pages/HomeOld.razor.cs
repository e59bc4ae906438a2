/*
 * Page at "/2" that lays out a side column and a main column. The side column shows the side-menu
 * tabs and the side component chosen by GalaxyService. The main column stacks a header svg, the
 * svgCanvas holding the main component, and a footer svg. Both chosen components are held in
 * fields that start with defaults, are replaced from the service in OnInitialized, and are
 * replaced again whenever the service raises MainComponentChanged or SideComponentChanged. Each
 * change handler re-renders the page even when the service's value is null, and in that case the
 * previous component stays.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Component;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using BattelstarDistenyUI.Models.SpaceObjects;
using BattelstarDistenyUI.Pages.Components;
using BattelstarDistenyUI.Pages.Components.SideMenu;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;
using Color = System.Drawing.Color;

namespace BattelstarDistenyUI.Pages
{
    [Route("/2")]
    public class Home_old : ComponentBase, IDisposable
    {
        /// <summary>
        /// These defaults are shown until the service supplies components. The side default comes
        /// from CreateEmpty called with an empty string.
        /// </summary>
        private ComponentMetadata mainComponent = ComponentMetadata.CreateSvgComponent();
        private ComponentMetadata sideComponent = ComponentMetadata.CreateEmpty(String.Empty);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row no-gutters");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-3 side-component");
            if (sideComponent != null)
            {
                builder.OpenComponent<SideMenuTabsComponent>(4);
                // The tabs receive the side component's SelectedTabMenuId, so the tab strip and
                // the panel are driven by the same metadata.
                builder.AddComponentParameter(5, "SelectedTabMenuId", sideComponent.SelectedTabMenuId);
                builder.CloseComponent();
                builder.AddMarkupContent(6, "\r\n            ");
                // SVG side panels are drawn in an svg of the side content's size, as on "/"; the
                // HTML ones as they are.
                var sideIsSvg = !Home.HtmlSidePanels.Contains(sideComponent.Type);
                // When sideIsSvg is true, the svg is opened before DynamicComponent and closed
                // after it, so the panel is its only child. Both checks read the same variable, so
                // every open has its close.
                if (sideIsSvg)
                {
                    builder.OpenElement(22, "svg");
                    // The viewBox comes from the side content region's size: a 400 by 700 region
                    // gives "0 0 400 700", so the panel's own units map onto that region.
                    builder.AddAttribute(23, "viewBox", $"0 0 {galaxyService.Layout.SideContentRegion.Width} {galaxyService.Layout.SideContentRegion.Height}");
                }
                builder.OpenComponent<DynamicComponent>(7);
                builder.AddComponentParameter(8, "Type", sideComponent.Type);
                // The metadata's Parameters are forwarded as the chosen component's parameters, so
                // their names must match parameters that the chosen Type declares.
                builder.AddComponentParameter(9, "Parameters", sideComponent.Parameters);
                builder.CloseComponent();
                if (sideIsSvg)
                    builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n    ");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col main-content");
            // The header and footer of "/", each in an svg of its own size.
            builder.OpenElement(13, "svg");
            builder.AddAttribute(30, "viewBox", $"0 0 {galaxyService.Layout.MainHeaderRegion.Width} {galaxyService.Layout.MainHeaderRegion.Height}");
            builder.OpenComponent<MainHeaderRegionComponent>(31);
            // The Region is placed at Point.Empty with the header region's size, so the header's
            // translate is (0px,0px) and its band fills this svg's viewBox exactly.
            builder.AddComponentParameter(32, "Region", new Rectangle(Point.Empty, galaxyService.Layout.MainHeaderRegion.Size));
            builder.AddComponentParameter(14, "Title", "Battlestar Destiny");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n        ");
            // The map, or a board, in the same svgCanvas as on "/", which SvgCanvasComponent needs.
            builder.OpenElement(24, "svg");
            builder.AddAttribute(25, "id", "svgCanvas");
            // This fixed 1600 by 1000 view box, with preserveAspectRatio none, is stretched to
            // full width and 90vh, so map units are not square on screen. SvgCanvasComponent reads
            // this view box and the element's box to turn click positions into map units.
            builder.AddAttribute(26, "viewBox", "0 0 1600 1000");
            builder.AddAttribute(27, "preserveAspectRatio", "none");
            builder.AddAttribute(28, "style", "display:block;width:100%;height:90vh");
            builder.OpenComponent<SvgDefinitions>(29);
            builder.CloseComponent();
            builder.OpenComponent<DynamicComponent>(16);
            builder.AddComponentParameter(17, "Type", mainComponent.Type);
            builder.AddComponentParameter(18, "Parameters", mainComponent.Parameters);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n        ");
            builder.OpenElement(20, "svg");
            builder.AddAttribute(33, "viewBox", $"0 0 {galaxyService.Layout.MainFooterRegion.Width} {galaxyService.Layout.MainFooterRegion.Height}");
            builder.OpenComponent<MainFooterRegionComponent>(34);
            // The footer is placed the same way as the header: its viewBox and its Region both
            // come from MainFooterRegion, so the band fills its svg.
            builder.AddComponentParameter(35, "Region", new Rectangle(Point.Empty, galaxyService.Layout.MainFooterRegion.Size));
            builder.AddComponentParameter(21, "Title", "MeldaNo Consulting Inc. 2025");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        #region SERVICES
        [Inject] SymbolService symbolService { get; set; }
        [Inject] GalaxyService galaxyService { get; set; }
        #endregion
        protected override void OnInitialized()
        {
            // The handlers are subscribed before the current values are copied. A change raised
            // after this point is caught by a handler, and a value set earlier is picked up by the
            // copy below.
            galaxyService.MainComponentChanged += OnMainComponentChanged;
            galaxyService.SideComponentChanged += OnSideComponentChanged;

            if (galaxyService.MainComponent != null)
            {
                this.mainComponent = galaxyService.MainComponent;
            }
            if (galaxyService.SideComponent != null)
            {
                this.sideComponent = galaxyService.SideComponent;
            }
        }

        public void Dispose()
        {
            galaxyService.MainComponentChanged -= OnMainComponentChanged;
            galaxyService.SideComponentChanged -= OnSideComponentChanged;
        }

        private void OnMainComponentChanged()
        {
            // A null from the service keeps the component already shown, but the page still
            // re-renders.
            if (galaxyService.MainComponent != null)
            {
                this.mainComponent = galaxyService.MainComponent;
            }
            StateHasChanged();
        }

        private void OnSideComponentChanged()
        {
            if (galaxyService.SideComponent != null)
            {
                this.sideComponent = galaxyService.SideComponent;
            }
            StateHasChanged();
        }
    }
}
