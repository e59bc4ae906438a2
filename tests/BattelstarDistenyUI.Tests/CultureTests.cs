using System.Drawing;
using System.Globalization;
using BattelstarDistenyUI.Models.Mainframe;
using BattelstarDistenyUI.Pages;
using BattelstarDistenyUI.Pages.Components.Mainframe;
using BattelstarDistenyUI.Pages.Components.SideMenu;
using Bunit;

namespace BattelstarDistenyUI.Tests;

/// <summary>
/// A browser whose culture writes decimals with a comma: SVG and CSS numbers still take a dot.
/// </summary>
public class CultureTests : GameTestContext
{
    [Fact]
    public void UnderACommaCultureTheDrawingsKeepTheirDecimalDots()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var bus = new MainframeBus();
            bus.BusLines[0].AddRange(new[] { new PointF(10.5f, 20), new PointF(30, 40) });
            Assert.Equal("M 10.5,20 L 30.8,40.8", bus.GetPathData(0));

            // The ship is 30x52: its flame is 30/13*2 high.
            var ship = Render<Home>().Find("#svgCanvas #Enterprise_FlameEffect ellipse");
            Assert.Equal((30.0 / 13 * 2).ToString(CultureInfo.InvariantCulture), ship.GetAttribute("ry"));

            // 264 wide in 30 cells: each 8.8 apart, with a gap of 2.9333334.
            var cell = Render<ProgressBarComponent>(p => p.Add(x => x.Region, new RectangleF(100, 26, 264, 30))).FindAll("rect")[1];
            Assert.Equal("2.9333334", cell.GetAttribute("x"));

            var bar = Render<SpaceFactoryTradeBarComponent>(p => p.Add(x => x.AnalysisContainerPercent, (0, 12.5, 0, 25.18)));
            Assert.StartsWith("width: 25.18%;", bar.FindAll(".progress-bar")[0].GetAttribute("style"));
            Assert.StartsWith("width: 12.5%;", bar.FindAll(".progress-bar")[1].GetAttribute("style"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
