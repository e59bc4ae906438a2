/*
 * Holds the tab-bar entries, each pairing a MenuId with an icon name, and builds one shared list
 * of five tabs the first time AllTabs is read.
 */
using static BattelstarDistenyUI.Models.Factories.MenuServices;

namespace BattelstarDistenyUI.Models.Component
{
    public class TabItem
    {
        /// <summary>
        /// Stays null until AllTabs is first read.
        /// </summary>
        private static List<TabItem> allTabs;
        public required MenuId MenuId { get; set; }
        public required string Icon { get; set; }
        public static List<TabItem> AllTabs
        {
            get
            {
                // Later reads return the same list instance, so any change a caller makes to it is
                // seen by all other readers.
                if (allTabs != null)
                {
                    return allTabs;
                }
                allTabs = new List<TabItem>()
                {
                   new TabItem { MenuId = MenuId.Tab_Home, Icon="home" },
                   new TabItem { MenuId = MenuId.Tab_Mainframe, Icon="empty_dashboard" },
                   new TabItem { MenuId = MenuId.Tab_Profile, Icon="person" },
                   new TabItem { MenuId = MenuId.Tab_GameSetting, Icon="settings" },
                   new TabItem { MenuId = MenuId.Tab_Setting, Icon="save" },
                };
                return allTabs;
            }
        }
    }
}
