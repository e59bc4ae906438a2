/*
 * Saves and loads a game in one of six slots in browser localStorage through JavaScript interop,
 * with keys built from slot and name. A save writes the ship as JSON, then each sector's four
 * object lists and its template, and last a slot summary. A load reads the ship back, rebuilds
 * every sector from the stored lists and assigns both to the GalaxyService it was built with. The
 * save and load menus are fed by the summaries alone, and menu ids are turned into slots here.
 */
using Microsoft.JSInterop;
using System.Text.Json;
using BattelstarDistenyUI.Models.SpaceObjects;
using BattelstarDistenyUI.Models.Factories;
using System;

namespace BattelstarDistenyUI.Models
{
    public class GameStore
    {
        /// <summary>
        /// Member names are used as key suffixes, so renaming a member leaves keys already stored
        /// under the old name unread.
        /// </summary>
        public enum SectorListName { SpaceStationList, SpaceFactoryList, PlanetList, WormholeList }
        /// <summary>
        /// Six slots, each matched to one save and one load menu id in MenuToSlot.
        /// </summary>
        public enum Slot { Slot_01, Slot_02, Slot_03, Slot_04, Slot_05, Slot_06 }
        /// <summary>
        /// Stored as JSON under each slot's "slotInfo" key. ToString gives the menu label, for
        /// example "Slot 01 - (date) - Bokan - 1,234.50$", with the money shown to two decimals.
        /// </summary>
        public class SlotInfo
        {
            public SlotInfo(Slot slot, DateTime date, string sector, double money)
            {
                Slot = slot;
                Date = date;
                Sector = sector;
                Money = money;
            }
            public Slot Slot { get; set; }
            public DateTime Date { get; set; }
            public string Sector { get; set; }
            public double Money { get; set; }
            public override string ToString()
            {
                return $"{Slot.ToString().Replace("_", " ")} - {Date} - {Sector} - {Money:n2}$";
            }
        }

        private IJSRuntime jsRuntime;
        private GalaxyService galaxyService;

        public GameStore(IJSRuntime jsRuntime, GalaxyService galaxyService)
        {
            this.jsRuntime = jsRuntime;
            this.galaxyService = galaxyService;
        }

        private string GetStoreKey(Slot slot, GalaxySectorName sector, string name)
        {
            // Each sector's own lists, for example "Slot_01-Bokan-SpaceFactoryList".
            return GetStoreKey(slot, $"{sector}-{name}");
        }

        private string GetStoreKey(Slot slot, string name)
        {
            // Keys look like "Slot_01-PlayerShip".
            return $"{slot}-{name}";
        }

        /// <summary>
        /// Returns null when the key is absent; otherwise the whole stored list is deserialized.
        /// </summary>
        private async Task<List<T>?> GetStoreItem<T>(Slot slot, GalaxySectorName sector, SectorListName name)
        {
            var json = await jsRuntime.InvokeAsync<string?>("localStorage.getItem", GetStoreKey(slot, sector, name.ToString()));
            // getItem gives null for a key that was never stored, and so does this.
            return json is null ? null : JsonSerializer.Deserialize<List<T>>(json);
        }

        private async Task SaveGalaxyMapAsync(Slot slot, GalaxyMap map)
        {
            // Each sector's lists and background go under keys of their own.
            foreach (var (name, sector) in map.Sectors)
            {
                await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, name, nameof(SectorListName.SpaceStationList)), JsonSerializer.Serialize(sector.SpaceStationList));
                await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, name, nameof(SectorListName.SpaceFactoryList)), JsonSerializer.Serialize(sector.SpaceFactoryList));
                await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, name, nameof(SectorListName.PlanetList)), JsonSerializer.Serialize(sector.PlanetList));
                await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, name, nameof(SectorListName.WormholeList)), JsonSerializer.Serialize(sector.WormholeList));
                // The template is stored as raw text, not as JSON.
                await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, name, nameof(sector.Template)), sector.Template);
            }
        }

        /// <summary>
        /// Any list missing from storage becomes an empty list, and a missing template keeps
        /// whatever a new GalaxySector starts with. A slot with no data for a sector therefore
        /// still loads that sector, with no objects.
        /// </summary>
        public async Task<GalaxySector> LoadGalaxySectorAsync(Slot slot, GalaxySectorName name)
        {
            var sector = new GalaxySector()
            {
                Name = name,
                SpaceStationList = await GetStoreItem<SpaceStation>(slot, name, SectorListName.SpaceStationList) ?? new List<SpaceStation>(),
                SpaceFactoryList = await GetStoreItem<SpaceFactory>(slot, name, SectorListName.SpaceFactoryList) ?? new List<SpaceFactory>(),
                PlanetList = await GetStoreItem<GalaxySectorPlanet>(slot, name, SectorListName.PlanetList) ?? new List<GalaxySectorPlanet>(),
                WormholeList = await GetStoreItem<GalaxySectorWormhole>(slot, name, SectorListName.WormholeList) ?? new List<GalaxySectorWormhole>()
            };
            sector.Template = await jsRuntime.InvokeAsync<string?>("localStorage.getItem", GetStoreKey(slot, name, nameof(sector.Template))) ?? sector.Template;
            return sector;
        }

        /// <summary>
        /// Sectors come from the GalaxySectorName values, not from what was saved, so every sector
        /// name gets an entry.
        /// </summary>
        private async Task<GalaxyMap> LoadGalaxyMapAsync(Slot slot)
        {
            var map = new GalaxyMap() { Sectors = new Dictionary<GalaxySectorName, GalaxySector>() };
            foreach (var item in Enum.GetValues<GalaxySectorName>())
                map.Sectors[item] = await LoadGalaxySectorAsync(slot, item);

            return map;
        }

        /// <summary>
        /// Writes go in this order: ship, every sector, then the summary. The summary holds the
        /// current time, the name of the ship's sector and its money.
        /// </summary>
        public async Task SaveGameAsync(Slot slot)
        {
            var playerShipJson = JsonSerializer.Serialize(galaxyService.PlayerShip);
            await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, "PlayerShip"), playerShipJson);


            await SaveGalaxyMapAsync(slot, galaxyService.Map);

            await jsRuntime.InvokeVoidAsync("localStorage.setItem", GetStoreKey(slot, "slotInfo"),
                JsonSerializer.Serialize(new SlotInfo(slot, DateTime.Now, galaxyService.PlayerShip.Sector.ToString(), galaxyService.PlayerShip.MoneyAmount)));
        }

        /// <summary>
        /// Only the ship key decides whether the slot is empty; sectors are then read without
        /// further checks.
        /// </summary>
        public async Task LoadGameAsync(Slot slot)
        {

            var playerShipJson = await jsRuntime.InvokeAsync<string?>("localStorage.getItem", GetStoreKey(slot, "PlayerShip"));
            // An empty slot holds no ship: nothing is loaded and the running game stays.
            if (playerShipJson is null)
                throw new InvalidOperationException(slot.ToString().Replace("_", " ") + " is empty");
            // A stored JSON null deserializes to null and is turned into an exception here.
            galaxyService.PlayerShip = JsonSerializer.Deserialize<SpaceShip>(playerShipJson) ?? throw new Exception("Can't load player ship info, please contact the administrator");


            galaxyService.Map = await LoadGalaxyMapAsync(slot);
        }

        /// <summary>
        /// Builds one label per slot in enum order. A slot with no summary, or one that
        /// deserializes to null, shows as, for example, "Slot 04 - Empty".
        /// </summary>
        public async Task<Dictionary<Slot, string>> LoadGameSlotInfo()
        {
            var slotInfoDictionary = new Dictionary<Slot, string>();
            foreach (var slot in Enum.GetValues<Slot>())
            {
                var emptySlot = slot.ToString().Replace("_", " ") + " - Empty";
                // A key that was never written comes back as null, and that is how empty slots are
                // found.
                var json = await jsRuntime.InvokeAsync<string>("localStorage.getItem", GetStoreKey(slot, "slotInfo"));
                if (json is not null)
                {
                    var slotInfo = JsonSerializer.Deserialize<SlotInfo>(json);
                    slotInfoDictionary[slot] = slotInfo?.ToString() ?? emptySlot;
                    continue;
                }

                slotInfoDictionary[slot] = emptySlot;
            }

            return slotInfoDictionary;
        }

        /// <summary>
        /// Save and load ids with the same number map to the same slot, and any other id throws.
        /// </summary>
        public static Slot MenuToSlot(MenuServices.MenuId menuId)
        {
            return menuId switch
            {
                MenuServices.MenuId.Tab_Setting_Save_Slot_01 => Slot.Slot_01,
                MenuServices.MenuId.Tab_Setting_Save_Slot_02 => Slot.Slot_02,
                MenuServices.MenuId.Tab_Setting_Save_Slot_03 => Slot.Slot_03,
                MenuServices.MenuId.Tab_Setting_Save_Slot_04 => Slot.Slot_04,
                MenuServices.MenuId.Tab_Setting_Save_Slot_05 => Slot.Slot_05,
                MenuServices.MenuId.Tab_Setting_Save_Slot_06 => Slot.Slot_06,
                MenuServices.MenuId.Tab_Setting_Load_Slot_01 => Slot.Slot_01,
                MenuServices.MenuId.Tab_Setting_Load_Slot_02 => Slot.Slot_02,
                MenuServices.MenuId.Tab_Setting_Load_Slot_03 => Slot.Slot_03,
                MenuServices.MenuId.Tab_Setting_Load_Slot_04 => Slot.Slot_04,
                MenuServices.MenuId.Tab_Setting_Load_Slot_05 => Slot.Slot_05,
                MenuServices.MenuId.Tab_Setting_Load_Slot_06 => Slot.Slot_06,
                _ => throw new Exception($"Can't convert MenuId to Slot, ({menuId})"),
            };
        }
    }
}
