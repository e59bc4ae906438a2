/*
 * Renders Home and drives flights by clicking the map; GameTestContext maps client points one to
 * one to sector points. Checks the ETA text, what the side panel shows on arrival, and the travel
 * time that a direct SetNewPosition gives.
 */
using BattelstarDistenyUI.Pages;
using Bunit;
using Microsoft.AspNetCore.Components.Web;

namespace BattelstarDistenyUI.Tests;

public class StartPageTests : GameTestContext
{
    [Fact]
    public void AFlightThatEndsOnAFactoryOpensItsMenu()
    {
        var page = Render<Home>();
        Assert.Contains("Galaxy Sector: Argan", page.Markup);

        // The point 1075,425 lands the flight on the factory that the arrival menu then names.
        page.Find("#svgCanvas > g").Click(new MouseEventArgs { ClientX = 1075, ClientY = 425 });

        // 285 units at speed 500.
        Assert.Contains("Moving: ETA  0.57sec", page.Markup);
        // WaitForAssertion retries until the flight ends; three seconds leaves room for the
        // 0.57-second trip.
        page.WaitForAssertion(() => Assert.Contains("Iron Min -VX02-", page.Markup), TimeSpan.FromSeconds(3));
        Assert.Contains("Dock", page.Markup);
        Assert.Contains("Information", page.Markup);
    }

    [Fact]
    public void AFlightThatEndsOnEmptySpaceShowsTheCargo()
    {
        var page = Render<Home>();

        page.Find("#svgCanvas > g").Click(new MouseEventArgs { ClientX = 800, ClientY = 700 });
        Assert.Contains("Moving", page.Markup);

        page.WaitForAssertion(() => Assert.Contains("Iron Ore", page.Markup), TimeSpan.FromSeconds(3));
        Assert.Contains("15,000", page.Markup);
        Assert.Equal(new System.Drawing.PointF(800, 700), Game.PlayerShip.Position);
    }

    [Fact]
    public void AShortTripTakesItsDistanceOverSpeed()
    {
        var ship = Game.PlayerShip;

        ship.SetNewPosition(ship.Position.X + 100, ship.Position.Y);

        // 100 units at speed 500 take 0.2 seconds, which is 200 ms.
        Assert.Equal(200, ship.TimeToArriveInMilliSeconds);
    }
}
