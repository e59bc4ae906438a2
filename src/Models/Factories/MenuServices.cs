/*
 * Builds the Menu trees the UI shows: a station or factory menu chosen by the station's runtime
 * type, the factory dock submenu, the mainframe and settings tabs, and save and load slot lists
 * built from a slot dictionary. Each method returns a new Menu whose MenuList holds child entries
 * tagged with MenuId values, and those ids are what link a chosen entry to the menu or action
 * behind it.
 */
using BattelstarDistenyUI.Models.SpaceObjects;

namespace BattelstarDistenyUI.Models.Factories
{
    public class MenuServices
    {
        /// <summary>
        /// Slot members follow the patterns Tab_Setting_Save_&lt;slot&gt; and
        /// Tab_Setting_Load_&lt;slot&gt; because CreateSaveMenu and CreateLoadMenu look them up by
        /// name from GameStore.Slot values. Each slot needs a member in both groups, spelled
        /// exactly, or building that menu throws.
        /// </summary>
        public enum MenuId
        {
            SpaceStationMenu,

            SpaceFactoryMenu,
            SpaceFactoryMenu_Dock,
            SpaceFactoryMenu_Chat,
            SpaceFactoryMenu_Information,

            SpaceFactoryMenu_DockMenu,
            SpaceFactoryMenu_DockMenu_Trade,
            SpaceFactoryMenu_DockMenu_Undock,

            SpaceFactoryMenu_ChatMenu,
            SpaceFactoryMenu_ChatMenu_FindWork,
            SpaceFactoryMenu_ChatMenu_RepairShip,

            SpaceFactoryMenu_InformationMenu,
            SpaceFactoryMenu_InformationMenu_StationInformation,
            SpaceFactoryMenu_InformationMenu_Reputation,

            GalaxyMenu_Wormhole,

            Tab_Home,
            Tab_Mainframe,
            Tab_Profile,
            Tab_Unkown2,
            Tab_Unkown3,
            Tab_Unkown4,
            Tab_Unkown5,
            Tab_Unkown6,
            Tab_Layout,
            Tab_Setting,
            Tab_GameSetting,

            // MainframeMenu
            Tab_Mainframe_Engine,
            Tab_Mainframe_Shields,
            Tab_Mainframe_LifeSupport,
            Tab_Mainframe_Navigation,
            Tab_Mainframe_Communication,
            Tab_Mainframe_Weapons,
            Tab_Setting_Save,
            Tab_Setting_Save_Slot_01,
            Tab_Setting_Save_Slot_02,
            Tab_Setting_Save_Slot_03,
            Tab_Setting_Save_Slot_04,
            Tab_Setting_Save_Slot_05,
            Tab_Setting_Save_Slot_06,
            Tab_Setting_Load,
            Tab_Setting_Load_Slot_01,
            Tab_Setting_Load_Slot_02,
            Tab_Setting_Load_Slot_03,
            Tab_Setting_Load_Slot_04,
            Tab_Setting_Load_Slot_05,
            Tab_Setting_Load_Slot_06,
            Tab_Setting_New,
        };

        public static Menu CreateSpaceStationMenu(SpaceStation spaceStation)
        {
            // A SpaceFactory gets the factory menu with Dock, Chat and Information entries; any
            // other station gets a bare menu titled with its name and no children. A null station
            // fails the type test and then throws NullReferenceException on the Name access.
            if (spaceStation is SpaceFactory factory) return CreateFactoryMenu(factory);

            return CreateSpaceStationMenu(spaceStation.Name);
        }
        private static Menu CreateFactoryMenu(SpaceFactory spaceFactory)
        {
            return new Menu(spaceFactory.Name, MenuId.SpaceFactoryMenu)
            {
                MenuList = new List<Menu> {
                    new Menu("Dock", MenuId.SpaceFactoryMenu_Dock) ,
                    new Menu("Chat", MenuId.SpaceFactoryMenu_Chat) ,
                    new Menu("Information", MenuId.SpaceFactoryMenu_Information)
                }
            };
        }
        /// <summary>
        /// Accepts any SpaceStation, not only factories, and titles the menu "Docked at " followed
        /// by the station's name.
        /// </summary>
        public static Menu CreateFactoryDockMenu(SpaceStation spaceFactory)
        {
            return new Menu("Docked at " + spaceFactory.Name, MenuId.SpaceFactoryMenu_DockMenu)
            {
                MenuList = new List<Menu> {
                    new Menu("Trade", MenuId.SpaceFactoryMenu_DockMenu_Trade),
                    new Menu("Un-Dock", MenuId.SpaceFactoryMenu_DockMenu_Undock)
                }
            };
        }
        private static Menu CreateSpaceStationMenu(string spaceStationName)
        {
            return new Menu(spaceStationName, MenuId.SpaceStationMenu);
        }

        internal static Menu CreateTabMainframeMenu()
        {
            return new Menu("Ship Mainframes", MenuId.Tab_Mainframe)
            {
                MenuList = new List<Menu> {
                    new Menu("Engine Mainframe", MenuId.Tab_Mainframe_Engine){Icon = "auto_transmission"},
                    new Menu("Shields Mainframe", MenuId.Tab_Mainframe_Shields){Icon = "waves"},
                    new Menu("Life Support Mainframe", MenuId.Tab_Mainframe_LifeSupport){Icon = "cardiology"},
                    new Menu("Navigation Mainframe", MenuId.Tab_Mainframe_Navigation){Icon = "blur_circular"},
                    new Menu("Communication Mainframe", MenuId.Tab_Mainframe_Communication){Icon = "network_wifi_3_bar"},
                    new Menu("Weapons Mainframe", MenuId.Tab_Mainframe_Weapons){Icon = "motion_blur"}
                }
            };
        }

        internal static Menu CreateTabSettingMenu()
        {
            return new Menu("Settings", MenuId.Tab_Setting)
            {
                MenuList = new List<Menu> {
                    new Menu("New", MenuId.Tab_Setting_New){Icon = "power_settings_circle"},
                    new Menu("Save", MenuId.Tab_Setting_Save){Icon = "download_for_offline"},
                    new Menu("Load", MenuId.Tab_Setting_Load){Icon = "backup"}
                }
            };
        }

        internal static Menu CreateSaveMenu(Dictionary<GameStore.Slot, string> slotInfoDic)
        {
            // Builds one entry per dictionary key, labelled with that key's string value. The
            // MenuId comes from Enum.Parse on "Tab_Setting_Save_" plus the slot's name, so a slot
            // named Slot_01 maps to Tab_Setting_Save_Slot_01. A slot with no matching member makes
            // Enum.Parse throw ArgumentException.
            var menu = new Menu("Settings", MenuId.Tab_Setting_Save)
            {
                MenuList = slotInfoDic.Keys.Select(slot => new Menu(slotInfoDic[slot], Enum.Parse<MenuId>($"Tab_Setting_Save_{slot}"))).ToList()
            };
            // The back entry is inserted after the slot list is built so that it sits first; its
            // Tab_Setting id leads back to the settings tab menu.
            menu.MenuList.Insert(0, new Menu("< Back", MenuId.Tab_Setting));
            return menu;
        }
        internal static Menu CreateLoadMenu(Dictionary<GameStore.Slot, string> slotInfoDic)
        {
            // Mirrors CreateSaveMenu but parses Tab_Setting_Load_ ids; the title is "Settings"
            // here too.
            var menu = new Menu("Settings", MenuId.Tab_Setting_Load)
            {
                MenuList = slotInfoDic.Keys.Select(slot => new Menu(slotInfoDic[slot], Enum.Parse<MenuId>($"Tab_Setting_Load_{slot}"))).ToList()
            };
            menu.MenuList.Insert(0, new Menu("< Back", MenuId.Tab_Setting));
            return menu;
        }
    }
}
