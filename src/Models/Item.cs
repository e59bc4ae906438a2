/*
 * Describes an item: an id from a fixed list, a category, a price range, optional dimensions, and
 * properties keyed by MainframeItemProperty.
 */
using BattelstarDistenyUI.Models.Mainframe;
using System.ComponentModel.DataAnnotations;
using System.Drawing;

namespace BattelstarDistenyUI.Models
{
    public class Item
    {
        public enum ItemId {Iron_Ore, Copper_Ore, Gold_Ore, Water, Croud_Oil, Iron_Ingot, Copper_Ingot, Gold_Ingot, Circuit_Board, Microchip, Processor, Computer, Laser_Gun, Plasma_Gun, Rail_Gun, Missile_Launcher, Energy_Cells, Framework_Processor_P01, Framework_Processor_P02, Framework_Processor_P03, Framework_Memory_M01, Framework_Memory_M02, Framework_Memory_M03, Framework_Cooling_C01, Framework_Cooling_C02, Framework_Cooling_C03, Framework_Power_P01, Framework_Power_P02, Framework_Power_P03 }
        public enum ItemCategory { Basic, Refined, Technical, Weapon, Mainframe }
        /// <summary>
        /// The name comes from the id with underscores turned into spaces, so Iron_Ore gives "Iron
        /// Ore". Image starts empty and Properties starts as an empty dictionary, while
        /// Description, the prices and Dimensions are left for the caller to set.
        /// </summary>
        public Item(ItemId id, ItemCategory category)
        {
            Id = id;
            Category = category;
            Name = id.ToString().Replace("_", " ");
            Image = string.Empty;
            Properties = new();
        }
        public ItemId Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public UnitValue MinPrice { get; set; }
        public UnitValue MaxPrice { get; set; }
        public SizeF? Dimensions { get; set; }
        public ItemCategory Category { get; set; }
        public Dictionary<MainframeItemProperty, UnitValue> Properties { get; set; }
    }
}
