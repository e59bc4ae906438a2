/*
 * Creates map stations. CreateSpaceStation makes a general station, while CreateSpaceFactory makes
 * a factory whose production recipe comes from CreateFactoryConfiguration, scaled by the
 * FactorySize value. Both use a 150 by 150 size and build the image path from the template name.
 */
using BattelstarDistenyUI.Models.SpaceObjects;
using System.Drawing;

namespace BattelstarDistenyUI.Models.Factories
{
    public class SpaceStationGenerator
    {
        /// <summary>
        /// The numeric values are multipliers: CreateSpaceFactory casts the size to int, and
        /// CreateFactoryConfiguration multiplies every input and output amount by it.
        /// </summary>
        public enum FactorySize
        {
            Small = 1,
            Medium = 5,
            Large = 15
        }
        /// <summary>
        /// Image becomes "images/spacestations/" + template + ".png", so template is the image
        /// file's base name.
        /// </summary>
        public static SpaceObjects.SpaceStation CreateSpaceStation(string name, string id,  PointF location, string template)
        {
            return new SpaceObjects.SpaceStation()
            {
                Dimensions = new SizeF(150, 150),
                Id = id,
                Name = name,
                Position = location,
                Image = "images/spacestations/" + template + ".png",
                StationType = SpaceObjects.SpaceStation.SpaceStationType.General
            };
        }
        public static SpaceFactory CreateSpaceFactory(string name, string id,  PointF location, string template, Item.ItemId itemId, FactorySize size)
        {
            return new SpaceFactory(CreateFactoryConfiguration(itemId, (int)size))
            {
                Dimensions = new SizeF(150, 150),
                Id = id,
                Name = name,
                Position = location,
                Image = "images/spacestations/" + template + ".png",
                StationType = SpaceObjects.SpaceStation.SpaceStationType.SpaceFactory
            };
        }
        /// <summary>
        /// The three processor items take Water and Energy_Cells; every other item, mainframe or
        /// not, falls to the default recipe, which takes only Energy_Cells. For example, a Large
        /// (15) processor factory turns 30 Water and 45 Energy_Cells into 45 processors per cycle,
        /// while a Medium (5) factory for any other item turns 25 Energy_Cells into 50 of that
        /// item. Both recipes set TimeToProduceInSeconds to 1.
        /// </summary>
        private static FactoryConfiguration CreateFactoryConfiguration(Item.ItemId itemId, int factorySize = 1)
        {
            return itemId switch
            {
                Item.ItemId.Framework_Processor_P01 or
                Item.ItemId.Framework_Processor_P02 or
                Item.ItemId.Framework_Processor_P03  => new FactoryConfiguration()
                {
                    OutputList = new Dictionary<Item.ItemId, int>
                    {
                        { itemId, 3*factorySize }
                    },
                    InputList = new Dictionary<Item.ItemId, int>
                    {
                        { Item.ItemId.Water, 2*factorySize },
                        { Item.ItemId.Energy_Cells, 3*factorySize },
                    },
                    FactorySize = factorySize,
                    TimeToProduceInSeconds = 1
                },
                _ => new FactoryConfiguration()
                {
                    OutputList = new Dictionary<Item.ItemId, int>
                    {
                        { itemId, 10*factorySize }
                    },
                    InputList = new Dictionary<Item.ItemId, int>
                    {
                        { Item.ItemId.Energy_Cells, 5*factorySize}
                    },
                    FactorySize = factorySize,
                    TimeToProduceInSeconds = 1
                }
            };
        }
    }
}
