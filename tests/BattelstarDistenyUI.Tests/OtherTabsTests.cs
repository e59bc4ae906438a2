/*
 * Covers the settings panel, the older page layout and SymbolService. A click on the first
 * settings row flips SoundOn and swaps both of its icons. The old layout renders its header and
 * footer text. Loading an SVG file yields a symbol element built from the file's inner shapes and
 * the given rectangle.
 */
using System.Drawing;
using System.Net;
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Pages;
using BattelstarDistenyUI.Pages.Components.SideMenu;
using Bunit;
using Microsoft.Extensions.DependencyInjection;

namespace BattelstarDistenyUI.Tests;

public class OtherTabsTests : GameTestContext
{
    [Fact]
    public void ASettingsRowTogglesItsSettingAndItsIcons()
    {
        var settings = Render<GameSettingComponent>();

        // One click makes SoundOn true, so sound starts off; the second click turns it off again.
        settings.FindAll("g")[0].Click();

        Assert.True(Game.Settings.SoundOn);
        Assert.Equal("images/icons/check_box.svg", settings.FindAll("img")[0].GetAttribute("href"));
        Assert.Equal("images/icons/volume_up.svg", settings.FindAll("img")[1].GetAttribute("href"));

        settings.FindAll("g")[0].Click();

        Assert.False(Game.Settings.SoundOn);
        Assert.Equal("images/icons/check_box_outline_blank.svg", settings.FindAll("img")[0].GetAttribute("href"));
        Assert.Equal("images/icons/volume_off.svg", settings.FindAll("img")[1].GetAttribute("href"));
        // Toggling sound leaves SideMenuOnLeft as it was, true.
        Assert.True(Game.Settings.SideMenuOnLeft);
    }

    [Fact]
    public void TheOldLayoutDrawsItsHeaderAndFooter()
    {
        // GameTestContext does not register SymbolService, so Home_old gets one with a plain
        // HttpClient here.
        Services.AddSingleton(new SymbolService(new HttpClient()));

        var page = Render<Home_old>();

        Assert.Equal("Battlestar Destiny", page.Find("#main-header text").TextContent);
        Assert.Equal("MeldaNo Consulting Inc. 2025", page.Find("#main-footer text").TextContent);
    }

    /// <summary>
    /// Serves one SVG file, as the app's web server does.
    /// </summary>
    private class SvgFileHandler : HttpMessageHandler
    {
        /// <summary>
        /// Only the exact absolute path /images/icons/home.svg gets the file; any other path gets
        /// 404 Not Found.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(request.RequestUri!.AbsolutePath != "/images/icons/home.svg"
                ? new HttpResponseMessage(HttpStatusCode.NotFound)
                : new HttpResponseMessage { Content = new StringContent("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 24 24\" width=\"24\">\n  <path d=\"M0 0h24v24H0z\"/>\n</svg>\n") });
    }

    [Fact]
    public async Task ASymbolWrapsTheInnerShapesOfItsFile()
    {
        // The base address lets the relative path given to LoadAsync resolve to
        // /images/icons/home.svg.
        var symbols = new SymbolService(new HttpClient(new SvgFileHandler()) { BaseAddress = new Uri("http://localhost/") });

        var symbol = await symbols.LoadAsync("images/icons/home.svg", "home", new Rectangle(0, 0, 24, 24));

        // The result drops the XML declaration and the outer svg tag, and carries the given id and
        // the rectangle as viewBox.
        Assert.Equal("<symbol id=\"home\" viewBox=\"0 0 24 24\"><path d=\"M0 0h24v24H0z\"/></symbol>", symbol);
    }
}
