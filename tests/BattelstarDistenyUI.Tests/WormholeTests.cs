using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Pages;
using Bunit;
using Microsoft.AspNetCore.Components.Web;

namespace BattelstarDistenyUI.Tests;

public class WormholeTests : GameTestContext
{
    [Fact]
    public void FlyingIntoAGateEntersItsSectorAtTheGateBack()
    {
        var page = Render<Home>();

        // Into Argan's left gate, at -80,400 and 200x200, which leads to Bokan.
        page.Find("#svgCanvas > g").Click(new MouseEventArgs { ClientX = 20, ClientY = 500 });

        page.WaitForAssertion(() => Assert.Contains("Entering Wormhole", page.Markup), TimeSpan.FromSeconds(3));
        Assert.Contains("Leaving Sector: Argan", page.Markup);
        Assert.Contains("Entering Sector: Bokan", page.Markup);
        // Bokan's planet is drawn once the ship is through.
        page.WaitForAssertion(() => Assert.Contains("planet-v3", page.Markup), TimeSpan.FromSeconds(6));
        Assert.Equal(GalaxySectorName.Bokan, Game.PlayerShip.Sector);
        // The centre of Bokan's right gate, at 1472,400 and 200x200.
        Assert.Equal(new System.Drawing.PointF(1572, 500), Game.PlayerShip.Position);
        Assert.All(Game.Map.Sectors[GalaxySectorName.Bokan].SpaceFactoryList, f => Assert.True(f.IsProducing));
    }
}
