/*
 * Describes which Blazor-style component type to show, the named parameters to hand it, and which
 * tab should be marked selected. Each static factory sets Type to one component class and fills
 * Parameters under fixed string keys such as "Station", "UIMenu" or "MenuId". SelectedTabMenuId
 * starts at Tab_Home unless a factory or caller changes it. The station factories reject a null
 * station with ArgumentNullException before building anything, and the wormhole factory does the
 * same for a null wormhole.
 */
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using BattelstarDistenyUI.Models.SpaceObjects;
using BattelstarDistenyUI.Pages.Components.Mainframe;
using BattelstarDistenyUI.Pages.Components.SideMenu;
using BattelstarDistenyUI.Pages.Components.Svg;

namespace BattelstarDistenyUI.Models.Component
{
    public class ComponentMetadata
    {
        #region Component metadata creator
        /// <summary>
        /// The title is stored under the "Title" key without a null check, so a null title becomes
        /// a null value in the dictionary.
        /// </summary>
        public static ComponentMetadata CreateEmpty(string Title)
        {
            return new ComponentMetadata()
            {
                Type = typeof(EmptyComponent),
                Parameters = { ["Title"] = Title },
            };
        }
        /// <summary>
        /// Sets Tab_Home explicitly, which is the same as the property default, and stores both the
        /// menu and the station.
        /// </summary>
        public static ComponentMetadata CreateMenu(Menu menu, SpaceStation station)
        {
            return new ComponentMetadata()
            {
                Type = typeof(MenuComponent),
                Parameters =
                                {
                                    ["UIMenu"] = menu,
                                    ["Station"] = station
                                },
                SelectedTabMenuId = MenuId.Tab_Home
            };
        }
        /// <summary>
        /// Unlike CreateMenu, no "Station" key is added, so a reader of Parameters finds only
        /// "UIMenu" here.
        /// </summary>
        public static ComponentMetadata CreateTabMenu(Menu menu, MenuId tabMenu)
        {
            return new ComponentMetadata()
            {
                Type = typeof(MenuComponent),
                Parameters =
                {
                    ["UIMenu"] = menu,
                },
                SelectedTabMenuId = tabMenu
            };
        }
        public static ComponentMetadata CreateStationDocking(SpaceStation? spaceStation)
        {
            // The parameter type allows null, so the check turns a null station into an immediate
            // ArgumentNullException instead of a null "Station" entry.
            if (spaceStation == null)
            {
                throw new ArgumentNullException(nameof(spaceStation));
            }
            return new ComponentMetadata()
            {
                Type = typeof(StationDockingComponent),
                Parameters = { ["Station"] = spaceStation }
            };
        }
        public static ComponentMetadata CreateStationUndocking(SpaceStation? spaceStation)
        {
            if (spaceStation == null)
            {
                throw new ArgumentNullException(nameof(spaceStation));
            }
            return new ComponentMetadata()
            {
                Type = typeof(StationUndockingComponent),
                Parameters = { ["Station"] = spaceStation }
            };
        }
        public static ComponentMetadata CreateStationTrade(SpaceStation? spaceStation)
        {
            if (spaceStation == null)
            {
                throw new ArgumentNullException(nameof(spaceStation));
            }
            return new ComponentMetadata()
            {
                Type = typeof(SpaceFactoryTradeComponent),
                Parameters = { ["Station"] = spaceStation }
            };
        }
        /// <summary>
        /// The check still runs although the parameter is not declared nullable, so a null passed
        /// from code that skips the nullable warnings is rejected.
        /// </summary>
        public static ComponentMetadata CreateWormhole(GalaxySectorWormhole enterWormhole)
        {
            if (enterWormhole == null)
            {
                throw new ArgumentNullException(nameof(enterWormhole));
            }
            return new ComponentMetadata()
            {
                Type = typeof(WormholeSideMenuComponent),
                Parameters = { ["EnterWormhole"] = enterWormhole }
            };
        }
        /// <summary>
        /// No parameters are added, so Parameters stays an empty dictionary and the tab stays at
        /// Tab_Home.
        /// </summary>
        public static ComponentMetadata CreateSvgComponent()
        {
            return new ComponentMetadata()
            {
                Type = typeof(SvgCanvasComponent),
            };
        }
        /// <summary>
        /// The MenuId value is boxed into the object-typed dictionary under "MenuId";
        /// SelectedTabMenuId is not set from it and stays Tab_Home.
        /// </summary>
        public static ComponentMetadata CreateMainframeComponent(MenuId menuId)
        {
            return new ComponentMetadata()
            {
                Type = typeof(ShipMainframeComponent),
                Parameters = { ["MenuId"] = menuId },
            };
        }
        /// <summary>
        /// The mainframe is not null-checked, and the Mainframe tab is marked selected.
        /// </summary>
        public static ComponentMetadata CreateMainframeItemListComponent(Models.Mainframe.ShipMainframe mainframe)
        {
            return new ComponentMetadata()
            {
                Type = typeof(ItemListComponent),
                Parameters = { ["Mainframe"] = mainframe },
                SelectedTabMenuId = MenuId.Tab_Mainframe
            };
        }
        /// <summary>
        /// The caller's menu becomes the selected tab, so the settings view opens under whichever
        /// tab asked for it.
        /// </summary>
        internal static ComponentMetadata CreateGameSetting(MenuId parentMenu)
        {
            return new ComponentMetadata()
            {
                Type = typeof(GameSettingComponent),
                SelectedTabMenuId = parentMenu
            };
        }
        /// <summary>
        /// Same pattern as CreateGameSetting: no parameters, and the selected tab comes from
        /// parentMenu.
        /// </summary>
        internal static ComponentMetadata CreateProfile(MenuId parentMenu)
        {
            return new ComponentMetadata()
            {
                Type = typeof(ProfileComponent),
                SelectedTabMenuId = parentMenu
            };
        }
        #endregion

        /// <summary>
        /// Being required and init-only, Type must be given in the object initializer and cannot
        /// change afterwards.
        /// </summary>
        public required Type Type { get; init; }
        /// <summary>
        /// Get-only, yet factories write `Parameters = { [...] = ... }`; that
        /// collection-initializer form adds entries to this existing dictionary instead of
        /// replacing it.
        /// </summary>
        public Dictionary<string, object?> Parameters { get; } = new();

        /// <summary>
        /// Unlike Type, this can be changed after construction.
        /// </summary>
        public MenuId SelectedTabMenuId { set; get; } = MenuId.Tab_Home;
    }

}
