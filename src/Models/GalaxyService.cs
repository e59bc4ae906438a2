/*
 * Holds the running game (the player's ship, the galaxy map, layout and settings) and turns menu
 * choices and ship movement into the side and main panel descriptions that listeners follow
 * through change events. The constructor starts a new game at once. A load lets the store replace
 * the ship and the map, and then the movement handlers, the current sector's factory subscriptions
 * and production are set up again. Arrival events pick the side panel, and factory events from the
 * current sector are passed on as this service's own. Saving, loading and slot listing go through
 * the store, which reads and writes this ship and map.
 */
using BattelstarDistenyUI.Models.Component;
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.Generators;
using BattelstarDistenyUI.Models.SpaceObjects;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Net.Mime;
using System.Numerics;
using static BattelstarDistenyUI.Models.GameStore;
using static BattelstarDistenyUI.Models.Factories.MenuServices;

namespace BattelstarDistenyUI.Models
{
    public class GalaxyService
    {
        /// <summary>
        /// Raised on every assignment to SideComponent, even when the same value is set again;
        /// MainComponentChanged works the same way for MainComponent.
        /// </summary>
        public event Action SideComponentChanged;
        public event Action MainComponentChanged;
        /// <summary>
        /// Re-raised from the current sector's factories with this service as sender and empty
        /// arguments, so listeners can't tell which factory changed.
        /// </summary>
        public event EventHandler OnSpaceFactoryItemAmountChanged;
        public event Action OnSpaceFactoryProductionStatusChanged;
        /// <summary>
        /// Raised last in LoadGameAsync, after the new ship and map are wired up and production has
        /// been tried.
        /// </summary>
        public event Action OnLoadGameEvent;
        /// <summary>
        /// Raised by ReadyToMoveToSector once the new sector's factories are subscribed and asked
        /// to start.
        /// </summary>
        public event Action OnMoveToSector;

        private readonly IJSRuntime jsRuntime;
        private readonly NavigationManager navigationManager;
        /// <summary>
        /// Built with this service so it can read PlayerShip and Map when saving and assign them
        /// when loading.
        /// </summary>
        private readonly GameStore gameStore;

        /// <summary>
        /// NewGame assigns this field directly, so the first side panel is set without raising
        /// SideComponentChanged.
        /// </summary>
        private ComponentMetadata? sideComponent;
        private ComponentMetadata? mainComponent;
        /// <summary>
        /// Replaced as a whole on load; NewGame and LoadGameAsync each attach the movement handlers
        /// to the instance they end up with.
        /// </summary>
        public SpaceShip PlayerShip { get; set; }
        public GalaxyMap Map { get; set; }
        public UILayout Layout { get; set; }

        public GameSettings Settings { get; set; }
        public ComponentMetadata? SideComponent
        {
            get => sideComponent; set
            {
                sideComponent = value;
                SideComponentChanged?.Invoke();
            }
        }

        public ComponentMetadata? MainComponent
        {
            get => mainComponent; set
            {
                mainComponent = value;
                MainComponentChanged?.Invoke();
            }
        }

        /// <summary>
        /// The store exists before NewGame runs. NewGame has no awaits, so the ship, the map and
        /// the factory subscriptions are all in place when the constructor returns.
        /// </summary>
        public GalaxyService(IJSRuntime jsRuntime, NavigationManager navigationManager)
        {
            Layout = new UILayout();
            Settings = new GameSettings();
            this.jsRuntime = jsRuntime;
            this.navigationManager = navigationManager;
            gameStore = new GameStore(jsRuntime, this);
            NewGame();
        }

        private void PlayerPositionStartChangeHandler(object? sender, EventArgs e)
        {
            // Travel time is shown in seconds: a TimeToArriveInMilliSeconds of 2500 reads as
            // "Moving: ETA  2.5sec".
            SideComponent = ComponentMetadata.CreateEmpty($"Moving: ETA  {PlayerShip.TimeToArriveInMilliSeconds / 1000d}sec");
            PlayerShip.PositionChanging = true;
        }

        private async void PlayerShipPositionChangedHandler(object? sender, EventArgs e)
        {
            PlayerShip.PositionChanging = false;
            // Arrival checks the ship's current sector for stations first, then factories, then
            // wormholes, in each case by whether the ship's position lies inside the object's
            // boundary. The first hit picks the side panel, and no hit clears it.
            var spaceStation = Map.Sectors[PlayerShip.Sector].SpaceStationList.FirstOrDefault(s => ((ISpaceObject)s).IsInBoundary(PlayerShip.Position));
            if (spaceStation is not null)
            {
                UpdateSideComponent(MenuId.SpaceFactoryMenu, spaceStation);
            }
            else
            {
                var spaceFactory = Map.Sectors[PlayerShip.Sector].SpaceFactoryList.FirstOrDefault(s => ((ISpaceObject)s).IsInBoundary(PlayerShip.Position));
                // A factory opens the same menu id as a station and is handed over as the station
                // argument.
                if (spaceFactory is not null)
                    UpdateSideComponent(MenuId.SpaceFactoryMenu, spaceFactory);
                else
                {
                    var wormhole = Map.Sectors[PlayerShip.Sector].WormholeList.FirstOrDefault(s => ((ISpaceObject)s).IsInBoundary(PlayerShip.Position));
                    if (wormhole is not null)
                        UpdateSideComponent(MenuId.GalaxyMenu_Wormhole, wormhole);
                    else
                        SideComponent = ComponentMetadata.CreateEmpty(string.Empty);
                }
            }
        }

        /// <summary>
        /// The sector the ship entered joins the game as the start sector does: its factories'
        /// events reach the panels and they start producing.
        /// </summary>
        public void ReadyToMoveToSector()
        {
            // Both calls look up PlayerShip.Sector, so the ship must already name the new sector.
            SetFactoryEvents();
            TryToStartProduction();
            OnMoveToSector?.Invoke();
        }

        private void OnSpaceFactoryItemAmountChangedHandler(object? sender, EventArgs e)
        {
            Console.WriteLine("GalaxyService: OnSpaceFactoryItemAmountChangedHandler");
            OnSpaceFactoryItemAmountChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnSpaceFactoryProductionStatusChangedHandler(object? sender, EventArgs e)
        {
            Console.WriteLine("GalaxyService: OnSpaceFactoryProductionStatusChangedHandler");
            OnSpaceFactoryProductionStatusChanged?.Invoke();
        }

        /// <summary>
        /// Takes a menu id and, for station and wormhole menus, the object as the first extra item.
        /// Most branches end by assigning SideComponent and/or MainComponent, and each assignment
        /// raises its change event. The save and load branches await the store first, and because
        /// the method is async void, callers can't await it.
        /// </summary>
        public async void UpdateSideComponent(MenuId menuId, params object[]? extraInfo)
        {
            // A deferred lookup, so only the station cases need a station in extraInfo. It throws
            // when the list is empty or its first item isn't a SpaceStation.
            Func<SpaceStation> getSpaceStation = new(() =>
            {
                if (extraInfo.Length == 0)
                    throw new ArgumentNullException("extraInfo", "Expected to have at space station");

                return extraInfo[0] as SpaceStation ?? throw new Exception("Extra Info dont contain a Space Station");
            });

            switch (menuId)
            {
                case MenuId.SpaceFactoryMenu:
                    // The station is fetched twice, once for the menu and once for the metadata,
                    // and both calls return the same first item.
                    var menu = MenuServices.CreateSpaceStationMenu(getSpaceStation());
                    SideComponent = ComponentMetadata.CreateMenu(menu, getSpaceStation());
                    break;
                case MenuId.SpaceFactoryMenu_DockMenu:
                    var menu_DockMenu = MenuServices.CreateFactoryDockMenu(getSpaceStation());
                    SideComponent = ComponentMetadata.CreateMenu(menu_DockMenu, getSpaceStation());
                    break;
                case MenuId.SpaceFactoryMenu_Dock:
                    SideComponent = ComponentMetadata.CreateStationDocking(getSpaceStation());
                    break;
                case MenuId.SpaceFactoryMenu_DockMenu_Undock:
                    SideComponent = ComponentMetadata.CreateStationUndocking(getSpaceStation());
                    break;
                case MenuId.SpaceFactoryMenu_DockMenu_Trade:
                    SideComponent = ComponentMetadata.CreateStationTrade(getSpaceStation());
                    break;
                case MenuId.GalaxyMenu_Wormhole:
                    // This case reads extraInfo[0] directly and throws when that item isn't a
                    // GalaxySectorWormhole.
                    SideComponent = ComponentMetadata.CreateWormhole(extraInfo[0] as GalaxySectorWormhole ?? throw new ArgumentNullException("extraInfo", "Expected to have GalaxySectorWormhole"));
                    break;
                case MenuId.Tab_Home:
                    // The main panel is set first, so listeners see it change before the side
                    // panel does. The empty side panel still records Tab_Home as the selected tab.
                    MainComponent = ComponentMetadata.CreateSvgComponent();
                    var homeComponent = ComponentMetadata.CreateEmpty(string.Empty);
                    homeComponent.SelectedTabMenuId = menuId;
                    SideComponent = homeComponent;
                    break;
                case MenuId.Tab_Mainframe:
                    var menu_Mainframe = MenuServices.CreateTabMainframeMenu();
                    SideComponent = ComponentMetadata.CreateTabMenu(menu_Mainframe, menuId);
                    break;
                case MenuId.Tab_Mainframe_Engine:
                case MenuId.Tab_Mainframe_Shields:
                case MenuId.Tab_Mainframe_LifeSupport:
                case MenuId.Tab_Mainframe_Navigation:
                case MenuId.Tab_Mainframe_Communication:
                case MenuId.Tab_Mainframe_Weapons:
                    // One menu id selects both the ship's mainframe part listed on the side and
                    // the view in the main panel; Tab_Mainframe_Shields, for example, drives both.
                    SideComponent = ComponentMetadata.CreateMainframeItemListComponent(this.PlayerShip.GetMainframe(menuId));
                    MainComponent = ComponentMetadata.CreateMainframeComponent(menuId);
                    break;
                case MenuId.Tab_Setting:
                    var menu_Setting = MenuServices.CreateTabSettingMenu();
                    SideComponent = ComponentMetadata.CreateTabMenu(menu_Setting, menuId);
                    break;
                case MenuId.Tab_Setting_Save:
                    // The menu gets one label per slot and keeps Tab_Setting as the selected tab,
                    // so the tab bar stays on settings.
                    var menu_Setting_Save = MenuServices.CreateSaveMenu(await gameStore.LoadGameSlotInfo());
                    SideComponent = ComponentMetadata.CreateTabMenu(menu_Setting_Save, MenuId.Tab_Setting);
                    break;
                case MenuId.Tab_Setting_Save_Slot_01:
                case MenuId.Tab_Setting_Save_Slot_02:
                case MenuId.Tab_Setting_Save_Slot_03:
                case MenuId.Tab_Setting_Save_Slot_04:
                case MenuId.Tab_Setting_Save_Slot_05:
                case MenuId.Tab_Setting_Save_Slot_06:
                    // Tab_Setting_Save_Slot_03 becomes Slot_03, and the message then reads "Game
                    // Saved to Slot 03".
                    var saveSlot = GameStore.MenuToSlot(menuId);
                    await gameStore.SaveGameAsync(saveSlot);
                    SideComponent = ComponentMetadata.CreateEmpty("Game Saved to " + saveSlot.ToString().Replace("_", " "));
                    break;
                case MenuId.Tab_Setting_Load:
                    var menu_Setting_Load = MenuServices.CreateLoadMenu(await gameStore.LoadGameSlotInfo());
                    SideComponent = ComponentMetadata.CreateTabMenu(menu_Setting_Load, MenuId.Tab_Setting);
                    break;
                case MenuId.Tab_Setting_Load_Slot_01:
                case MenuId.Tab_Setting_Load_Slot_02:
                case MenuId.Tab_Setting_Load_Slot_03:
                case MenuId.Tab_Setting_Load_Slot_04:
                case MenuId.Tab_Setting_Load_Slot_05:
                case MenuId.Tab_Setting_Load_Slot_06:
                    var loadSlot = GameStore.MenuToSlot(menuId);
                    // This replaces PlayerShip and Map before the message is set; handlers on the
                    // old ship and factories stay attached to the old objects. An empty slot
                    // loads nothing and says so, and the game runs on.
                    try
                    {
                        await LoadGameAsync(loadSlot);
                    }
                    catch (Exception e)
                    {
                        // The exception text becomes the message (for an empty slot, "Slot 02 is
                        // empty"), and the break skips the main panel reset, so the earlier view
                        // stays.
                        SideComponent = ComponentMetadata.CreateEmpty(e.Message);
                        break;
                    }
                    MainComponent = ComponentMetadata.CreateSvgComponent();
                    SideComponent = ComponentMetadata.CreateEmpty("Game Loaded from " + loadSlot.ToString().Replace("_", " "));
                    break;
                case MenuId.Tab_Setting_New:
                    // The page starts again, and with it a new game.
                    navigationManager.NavigateTo(navigationManager.Uri, forceLoad: true);
                    break;
                case MenuId.Tab_GameSetting:
                    SideComponent = ComponentMetadata.CreateGameSetting(menuId);
                    break;
                case MenuId.Tab_Profile:
                    SideComponent = ComponentMetadata.CreateProfile(menuId);
                    break;
                default:
                    // Any id without a branch shows its own name in the side panel, for example
                    // "UpdateSideComponent Tab_Mainframe" if that branch were gone.
                    SideComponent = ComponentMetadata.CreateEmpty("UpdateSideComponent " + menuId.ToString());
                    break;
            }
        }

        /// <summary>
        /// Only the factories in the ship's current sector are asked to start; factories in other
        /// sectors are left alone.
        /// </summary>
        public void TryToStartProduction()
        {
            foreach (var item in Map.Sectors[PlayerShip.Sector].SpaceFactoryList)
                item.TryToStartProduction();
        }

        /// <summary>
        /// Order matters here. The store assigns the new ship and map first. Then movement handlers
        /// go on the new ship, and the ship's view is placed at its stored position and last
        /// position and undocked through JavaScript. Only after that are the current sector's
        /// factories subscribed and started and OnLoadGameEvent raised. An empty slot throws from
        /// the first await, before anything is replaced.
        /// </summary>
        public async Task LoadGameAsync(GameStore.Slot slot)
        {
            await gameStore.LoadGameAsync(slot);

            PlayerShip.OnPositionChanged += PlayerShipPositionChangedHandler;
            PlayerShip.OnPositionStartChange += PlayerPositionStartChangeHandler;

            await jsRuntime.InvokeVoidAsync("MoveShip",
                    PlayerShip.Id,
                    PlayerShip.Dimensions.Width,
                    PlayerShip.Dimensions.Height,
                    PlayerShip.Position.X,
                    PlayerShip.Position.Y,
                    PlayerShip.LastPosition.X,
                    PlayerShip.LastPosition.Y,
                    0);
            await jsRuntime.InvokeVoidAsync("UnDockShip", PlayerShip.Id, 0);

            SetFactoryEvents();
            TryToStartProduction();
            OnLoadGameEvent?.Invoke();
        }

        private void SetFactoryEvents()
        {
            // The current sector's factories are subscribed, each once however often the ship
            // comes back.
            Map.Sectors[PlayerShip.Sector].SpaceFactoryList.ForEach(f =>
            {
                // Removing a handler that isn't attached has no effect, so a first visit needs no
                // special case.
                f.OnItemAmountChanged -= OnSpaceFactoryItemAmountChangedHandler;
                f.OnProductionStatusChanged -= OnSpaceFactoryProductionStatusChangedHandler;
                f.OnItemAmountChanged += OnSpaceFactoryItemAmountChangedHandler;
                f.OnProductionStatusChanged += OnSpaceFactoryProductionStatusChangedHandler;
            });
        }

        /// <summary>
        /// Builds a fresh ship and a generated map and hooks them up. Unlike a load or a sector
        /// move, it doesn't start production.
        /// </summary>
        public async void NewGame()
        {
            PlayerShip = SpaceShipGenerator.CreateSpaceShip("Enterprise NCC-1701", "Enterprise", SpaceShipGenerator.SpaceShipType.Enterprise);

            PlayerShip.OnPositionChanged += PlayerShipPositionChangedHandler;
            PlayerShip.OnPositionStartChange += PlayerPositionStartChangeHandler;

            // The map exists before SetFactoryEvents, which looks up the ship's sector in it.
            Map = new GalaxyMapGenerator().GenerateGalaxyMap();

            SetFactoryEvents();
            sideComponent = ComponentMetadata.CreateEmpty(String.Empty);
        }
    }
}
