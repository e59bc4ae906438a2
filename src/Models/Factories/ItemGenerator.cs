/*
 * Builds the game's item catalogue and answers queries over it. The static Items property
 * constructs a dictionary from item id to a configured Item, with a description, an image path and
 * a min and max money price. Mainframe hardware also gets a size and a property table made by
 * Helper_SetProperties. The instance methods all read through Items, so each call rebuilds the
 * whole catalogue. GetItems filters by category, GetPrice places a price between an item's min and
 * max by how full a container is, and the two mainframe helpers group mainframe items by the
 * middle part of their enum name.
 */
using BattelstarDistenyUI.Models.Mainframe;
using System.Drawing;

namespace BattelstarDistenyUI.Models.Factories
{
    /// <summary>
    /// The class has no fields, so every instance returns the same results; the instance methods
    /// only read the static Items catalogue.
    /// </summary>
    public class ItemGenerator
    {
        /// <summary>
        /// Catalogue keyed by item id. The getter returns a new dictionary with new Item objects on
        /// each access, so changes made to a returned Item, such as to its prices, are not seen by
        /// the next read. Every lookup also pays for building all entries. Indexing Items with an
        /// id that has no entry throws KeyNotFoundException, which is what GetPrice does for such
        /// an id.
        /// </summary>
        public static Dictionary<Item.ItemId, Item> Items
        {
            get
            {
                // A collection initializer calls Add for each entry, so two entries with the same
                // ItemId would make every read of Items throw ArgumentException; keep keys unique
                // when adding items. Each entry repeats its key as the first Item constructor
                // argument. Keep the two the same, since GetPrice finds items by key while the
                // mainframe helpers read Item.Id. Mainframe tiers 01, 02 and 03 are priced
                // 100-200, 200-300 and 300-400, and their main figure doubles per tier (100, 200,
                // 400). Memory parts are sized 20 by 160; the other mainframe parts are 100 by
                // 100.
                return new Dictionary<Item.ItemId, Item> {
                    {
                        Item.ItemId.Iron_Ore, new Item(Item.ItemId.Iron_Ore, Item.ItemCategory.Basic)
                        {
                            Description = "A basic ore used in many crafting recipes.",
                            Image = "images/items/ironore.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(1),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(5)
                        }
                    },
                    {
                        Item.ItemId.Copper_Ore, new Item(Item.ItemId.Copper_Ore, Item.ItemCategory.Basic)
                        {
                            Description = "A basic ore used in many crafting recipes.",
                            Image = "images/items/copperore.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(1),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(5)
                        }
                    },
                    {
                        Item.ItemId.Gold_Ore, new Item(Item.ItemId.Gold_Ore, Item.ItemCategory.Basic)
                        {
                            Description = "A basic ore used in many crafting recipes.",
                            Image = "images/items/goldore.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(1),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(5)
                        }
                    },
                    {
                        Item.ItemId.Iron_Ingot,
                        new Item(Item.ItemId.Iron_Ingot, Item.ItemCategory.Refined)
                        {
                            Description = "A refined ingot used in many crafting recipes.",
                            Image = "images/items/ironingot.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(5),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(10)
                        }
                    },
                    {
                        Item.ItemId.Copper_Ingot,
                        new Item(Item.ItemId.Copper_Ingot, Item.ItemCategory.Refined)
                        {
                            Description = "A refined ingot used in many crafting recipes.",
                            Image = "images/items/copperingot.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(5),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(10),
                            Category = Item.ItemCategory.Refined
                        }
                    },
                    {
                        Item.ItemId.Gold_Ingot,
                        new Item(Item.ItemId.Gold_Ingot, Item.ItemCategory.Refined)
                        {
                            Description = "A refined ingot used in many crafting recipes.",
                            Image = "images/items/goldingot.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(5),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(10)
                        }
                    },
                    {
                        Item.ItemId.Circuit_Board,
                        new Item(Item.ItemId.Circuit_Board, Item.ItemCategory.Technical)
                        {
                            Description = "A technical component used in many crafting recipes.",
                            Image = "images/items/circuitboard.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(10),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(20)
                        }
                    },
                    {
                        Item.ItemId.Microchip,
                        new Item(Item.ItemId.Microchip, Item.ItemCategory.Technical)
                        {
                            Description = "A technical component used in many crafting recipes.",
                            Image = "images/items/microchip.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(10),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(20)
                        }
                    },
                    {
                        Item.ItemId.Processor,
                        new Item(Item.ItemId.Processor, Item.ItemCategory.Technical)
                        {
                            Description = "A technical component used in many crafting recipes.",
                            Image = "images/items/processor.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(10),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(20)
                        }
                    },
                    {
                        Item.ItemId.Laser_Gun,
                        new Item(Item.ItemId.Laser_Gun, Item.ItemCategory.Weapon)
                        {
                            Description = "A weapon used in many crafting recipes.",
                            Image = "images/items/lasergun.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(20),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(40)
                        }
                    },
                    {
                        Item.ItemId.Plasma_Gun,
                        new Item(Item.ItemId.Plasma_Gun, Item.ItemCategory.Weapon)
                        {
                            Description = "A weapon used in many crafting recipes.",
                            Image = "images/items/plasmagun.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(20),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(40)
                        }
                    },
                    {
                        Item.ItemId.Missile_Launcher,
                        new Item(Item.ItemId.Missile_Launcher, Item.ItemCategory.Weapon)
                        {
                            Description = "A weapon used in many crafting recipes.",
                            Image = "images/items/missilelauncher.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(20),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(40)
                        }
                    },
                    {
                        Item.ItemId.Water,
                        new Item(Item.ItemId.Water, Item.ItemCategory.Basic)
                        {
                            Description = "Water.",
                            Image = "images/items/water.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(20),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(40)
                        }
                    },
                    {
                        Item.ItemId.Energy_Cells,
                        new Item(Item.ItemId.Energy_Cells, Item.ItemCategory.Basic)
                        {
                            Description = "Energy_Cells.",
                            Image = "images/items/energycells.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(40),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(120)
                        }
                    },
                    {
                        Item.ItemId.Framework_Processor_P01,
                        new Item(Item.ItemId.Framework_Processor_P01, Item.ItemCategory.Mainframe) {
                            Description = "Powerful basic processor",
                            Image = "images/hardware/cpu/cpu_x3.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(100),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(200),
                            Dimensions = new SizeF(100, 100),
                            Properties =  Helper_SetProperties(100, 0, -100, -100, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Processor_P02,
                        new Item(Item.ItemId.Framework_Processor_P02, Item.ItemCategory.Mainframe) {
                            Description = "Powerful basic processor",
                            Image = "images/hardware/cpu/cpu_x2.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(200),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(300),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(200, 0, -200, -200, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Processor_P03,
                        new Item(Item.ItemId.Framework_Processor_P03, Item.ItemCategory.Mainframe) {
                            Description = "Powerful basic processor",
                            Image = "images/hardware/cpu/cpu_x1.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(300),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(400),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(400, 0, -400, -400, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Memory_M01,
                        new Item(Item.ItemId.Framework_Memory_M01, Item.ItemCategory.Mainframe) {
                            Description = "Moderate size memory",
                            Image = "images/hardware/memory/memory_x1.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(100),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(200),
                            Dimensions = new SizeF(20, 160),
                            Properties = Helper_SetProperties(0, 100, -50, -50, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Memory_M02,
                        new Item(Item.ItemId.Framework_Memory_M02, Item.ItemCategory.Mainframe) {
                            Description = "Moderate size extra memory",
                            Image = "images/hardware/memory/memory_x2.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(200),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(300),
                            Dimensions = new SizeF(20, 160),                            
                            Properties = Helper_SetProperties(0, 200, -80, -80, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Memory_M03,
                        new Item(Item.ItemId.Framework_Memory_M03, Item.ItemCategory.Mainframe) {
                            Description = "Large size memory",
                            Image = "images/hardware/memory/memory_x3.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(300),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(400),
                            Dimensions = new SizeF(20, 160),                            
                            Properties = Helper_SetProperties(0, 400, -100, -100, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Cooling_C01,
                        new Item(Item.ItemId.Framework_Cooling_C01, Item.ItemCategory.Mainframe) {
                            Description = "Basic cooling system",
                            Image = "images/hardware/fan/fan1.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(100),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(200),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0, +100, -30, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Cooling_C02,
                        new Item(Item.ItemId.Framework_Cooling_C02, Item.ItemCategory.Mainframe) {
                            Description = "Advanced cooling system",
                            Image = "images/hardware/fan/fan2.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(200),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(300),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0, +200, -50, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Cooling_C03,
                        new Item(Item.ItemId.Framework_Cooling_C03, Item.ItemCategory.Mainframe) {
                            Description = "Super cooling system",
                            Image = "images/hardware/fan/fan44.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(300),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(400),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0, +400, -100, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Power_P01,
                        new Item(Item.ItemId.Framework_Power_P01, Item.ItemCategory.Mainframe) {
                            Description = "Basic power supply",
                            Image = "images/hardware/powersupply/powersupply1.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(100),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(200),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0,  -100, +100, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Power_P02,
                        new Item(Item.ItemId.Framework_Power_P02, Item.ItemCategory.Mainframe) {
                            Description = "Advanced power supply",
                            Image = "images/hardware/powersupply/powersupply2.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(200),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(300),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0, -150, +200, 0)
                        }
                    },
                    {
                        Item.ItemId.Framework_Power_P03,
                        new Item(Item.ItemId.Framework_Power_P03, Item.ItemCategory.Mainframe) {
                            Description = "Super power supply",
                            Image = "images/hardware/powersupply/powersupply3.png",
                            MinPrice = UnitValue.CreateMoneyUnitValue(300),
                            MaxPrice = UnitValue.CreateMoneyUnitValue(400),
                            Dimensions = new SizeF(100, 100),
                            Properties = Helper_SetProperties(0, 0, -170, +400, 0)
                        }
                    }
                };
            }
        }
        /// <summary>
        /// Converts five plain figures into a mainframe property table by scaling each to a base
        /// unit: processor times 10^9 as Frequency, power and cooling times 1000 as Power and
        /// Temperature, memory times 1024^4 and storage times 1024^5, both as Memory. Signs pass
        /// through unchanged, so the catalogue's negative arguments become negative values. The
        /// argument order is processor, memory, cooling, power, storage, which differs from the
        /// order of the dictionary entries. For example, Framework_Cooling_C01 passes (0, 0, +100,
        /// -30, 0), giving Cooling 100000 and Power -30000. Every catalogue call passes 0 for
        /// storage.
        /// </summary>
        public static Dictionary<MainframeItemProperty, UnitValue> Helper_SetProperties(float processor, float memory, float cooling, float power, float storage)
        {
            // Every returned table has all five keys, zeros included, so indexing any of the five
            // properties on it never throws. Each parameter is a float and sits leftmost in its
            // product, so the multiplications run in float rather than int and cannot overflow an
            // int. For example, memory 400 becomes about 4.4·10^14, held to float precision.
            return new Dictionary<MainframeItemProperty, UnitValue>
            {
                {  MainframeItemProperty.Processor, new UnitValue(processor*1000000000, MetricUnit.Frequency) },
                {  MainframeItemProperty.Power, new UnitValue(power*1000, MetricUnit.Power) },
                {  MainframeItemProperty.Cooling, new UnitValue(cooling*1000, MetricUnit.Temperature) },
                {  MainframeItemProperty.Memory, new UnitValue(memory*1024*1024*1024*1024, MetricUnit.Memory) },
                {  MainframeItemProperty.Storage, new UnitValue(storage*1024* 1024 * 1024* 1024*1024, MetricUnit.Memory) },
            };
        }

        /// <summary>
        /// Returns the catalogue's items whose Category equals the argument, as a new list; a
        /// category with no items gives an empty list.
        /// </summary>
        public List<Item> GetItems(Item.ItemCategory category)
        {
            return Items.Select(d => d.Value).Where(i => i.Category == category).ToList();
        }
        /// <summary>
        /// Scales the price linearly with how full the container is: an empty container gives
        /// MaxPrice and a container at MaxQuantity gives MinPrice. The container is used only for
        /// its Quantity and MaxQuantity, and nothing ties it to itemId.
        /// </summary>
        public double GetPrice(Item.ItemId itemId, FactoryContainer container)
        {
            // Throws KeyNotFoundException for an id that has no catalogue entry.
            var item = Items[itemId];
            // For Iron_Ore this is 5 - 1 = 4.
            float priceRange = item.MaxPrice.Value - item.MinPrice.Value;
            // Trace: Iron_Ore with Quantity 250 of MaxQuantity 1000 gives 5 - 4 * 250 / 1000 = 4.
            // priceRange is a float and is multiplied first, so the division runs in floating
            // point and is not truncated. Nothing clamps the result, so a quantity above
            // MaxQuantity gives a price below MinPrice.
            return item.MaxPrice.Value - priceRange * container.Quantity / container.MaxQuantity;
        }
        /// <summary>
        /// Takes the text between the first and second underscore of each mainframe id's enum name,
        /// so Framework_Processor_P01 yields "Processor". Distinct collapses the tiers, giving
        /// Processor, Memory, Cooling and Power for the current catalogue. A mainframe id with no
        /// underscore would make the [1] index throw IndexOutOfRangeException.
        /// </summary>
        public List<string> GetMainframeItemCategories()
        {
             return GetItems(Item.ItemCategory.Mainframe).Select(x=> x.Id.ToString().Split('_')[1]).Distinct().ToList();
        }       
        /// <summary>
        /// Selects mainframe items whose enum name contains the given text anywhere, using an
        /// ordinal, case-sensitive match. A name from GetMainframeItemCategories, such as "Memory",
        /// returns the M01 to M03 items. A shorter fragment can span groups: "_P0" matches both the
        /// processor and the power ids, and an empty string matches every mainframe item.
        /// </summary>
        public List<Item> GetMainframeItemByCategory(string mainframeCategory)
        {
             return GetItems(Item.ItemCategory.Mainframe).Where(x=> x.Id.ToString().Contains(mainframeCategory)).ToList();
        }
    }
}
