/*
 * Saves and loads games through GameStore with MemoryStorageJSRuntime registered as IJSRuntime, so
 * saved slots live in memory for each test. One test changes ship and factory state, saves it,
 * builds a second GalaxyService over the same storage, and checks both the loaded state and the
 * slot summaries. The other tests send the load, save and new menu entries to UpdateSideComponent,
 * then read the side panel title or the navigation history.
 */
using System.Drawing;
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Pages.Components.Mainframe;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Tests;

public class SaveLoadTests : GameTestContext
{
    /// <summary>
    /// The saving GameStore and the second GalaxyService share this one instance, which is how the
    /// loaded game sees the saved data.
    /// </summary>
    private readonly MemoryStorageJSRuntime storage = new();

    public SaveLoadTests()
    {
        Services.AddSingleton<IJSRuntime>(storage);
    }

    /// <summary>
    /// Reads the Title parameter of the side component that GalaxyService shows; it expects a
    /// component to have been set.
    /// </summary>
    private string SideTitle => (string)Game.SideComponent!.Parameters["Title"]!;

    [Fact]
    public async Task ALoadedGameIsTheGameAsSavedInEverySector()
    {
        var ship = Game.PlayerShip;
        var bokanFactory = Game.Map.Sectors[GalaxySectorName.Bokan].SpaceFactoryList[0];
        ship.Sector = GalaxySectorName.Bokan;
        ship.Position = new PointF(300, 700);
        ship.MoneyAmount = 12345;
        ship.Container.AddItem(ItemId.Gold_Ore, 7);
        // State is changed in two sectors, Argan and Bokan, so the load must restore more than the
        // ship's current sector.
        Game.Map.Sectors[GalaxySectorName.Argan].SpaceFactoryList[1].OutputContainers[ItemId.Iron_Ore].Quantity = 1234;
        bokanFactory.OutputContainers[ItemId.Iron_Ore].Quantity = 4321;
        bokanFactory.IsProducing = true;
        await new GameStore(storage, Game).SaveGameAsync(GameStore.Slot.Slot_01);

        // A fresh page: a new game in the same browser.
        var loaded = new GalaxyService(storage, Services.GetRequiredService<NavigationManager>());
        await loaded.LoadGameAsync(GameStore.Slot.Slot_01);

        Assert.Equal(GalaxySectorName.Bokan, loaded.PlayerShip.Sector);
        Assert.Equal(new PointF(300, 700), loaded.PlayerShip.Position);
        Assert.Equal(12345, loaded.PlayerShip.MoneyAmount);
        Assert.Equal(7, loaded.PlayerShip.Container.ItemQty(ItemId.Gold_Ore));
        var argan = loaded.Map.Sectors[GalaxySectorName.Argan];
        var bokan = loaded.Map.Sectors[GalaxySectorName.Bokan];
        Assert.Equal(1234, argan.SpaceFactoryList[1].OutputContainers[ItemId.Iron_Ore].Quantity);
        Assert.Equal(4321, bokan.SpaceFactoryList[0].OutputContainers[ItemId.Iron_Ore].Quantity);
        // Names, templates and wormhole links are left unchanged by the test and are checked as
        // well, showing the whole map comes back.
        Assert.Equal("Space Station -1-", argan.SpaceStationList[0].Name);
        Assert.Equal("Space Station Bokan-1", bokan.SpaceStationList[0].Name);
        Assert.Equal("planet-v3", bokan.PlanetList.Single().Template);
        Assert.Equal(GalaxySectorName.Argan, bokan.WormholeList.Single().ToSector);
        Assert.Equal("sector002-bg", loaded.Map.Sectors[GalaxySectorName.PirateBay].Template);
        // A factory saved in mid-cycle produces again.
        Assert.True(bokan.SpaceFactoryList[0].IsProducing);

        var slots = await new GameStore(storage, loaded).LoadGameSlotInfo();
        // The slot summary ends with the sector and the money in thousands-separated form with two
        // decimals: 12345 becomes 12,345.00$.
        Assert.Matches(@"^Slot 01 - .+ - Bokan - 12,345\.00\$$", slots[GameStore.Slot.Slot_01]);
        Assert.Equal("Slot 02 - Empty", slots[GameStore.Slot.Slot_02]);
    }

    [Fact]
    public void LoadingAnEmptySlotSaysSoAndKeepsTheGame()
    {
        var ship = Game.PlayerShip;

        // Slot 02 was never saved in this storage, so loading it reports it empty and the same
        // ship object stays in place.
        Game.UpdateSideComponent(MenuId.Tab_Setting_Load_Slot_02);

        Assert.Equal("Slot 02 is empty", SideTitle);
        Assert.Same(ship, Game.PlayerShip);
    }

    [Fact]
    public void AGameSavesAfterItsBoardWasShown()
    {
        Render<ShipMainframeComponent>(p => p.Add(x => x.MenuId, MenuId.Tab_Mainframe_Engine));

        Game.UpdateSideComponent(MenuId.Tab_Setting_Save_Slot_03);

        Assert.Equal("Game Saved to Slot 03", SideTitle);
    }

    [Fact]
    public void NewStartsThePageAndWithItAFreshGame()
    {
        Game.UpdateSideComponent(MenuId.Tab_Setting_New);

        // New causes exactly one navigation, with ForceLoad, which reloads the page instead of
        // routing inside the running app.
        var navigation = Services.GetRequiredService<BunitNavigationManager>().History.Single();
        Assert.True(navigation.Options.ForceLoad);
    }
}
