/*
 * Creates ships from a template. CreateSpaceShip dispatches on SpaceShipType to a builder that
 * sets size, speed, start position and a cargo container, then stocks that container with starter
 * items.
 */
using BattelstarDistenyUI.Models.Mainframe;
using BattelstarDistenyUI.Models.SpaceObjects;
using System.Drawing;

namespace BattelstarDistenyUI.Models.Factories
{
    public class SpaceShipGenerator
    {
        public enum SpaceShipType
        {
            Enterprise,
        }
        /// <summary>
        /// Only Enterprise has a builder. Any other value, such as an integer cast to
        /// SpaceShipType, returns null, so callers should check the result.
        /// </summary>
        public static SpaceObjects.SpaceShip CreateSpaceShip(string name, string id, SpaceShipType template)
        {
            return template switch
            {
                SpaceShipType.Enterprise => CreateSpaceShipEnterprise(name, id),
                _ => null,
            };
        }
        private static SpaceObjects.SpaceShip CreateSpaceShipEnterprise(string name, string id)
        {
            // Position and LastPosition both start at (800, 500), and the container is constructed
            // with 20000.
            var spaceShip = new SpaceObjects.SpaceShip()
            {
                Dimensions = new SizeF(30, 52),
                Id = id,
                Name = name,
                Speed = 500,
                LastPosition = new PointF(800, 500),
                Position = new PointF(800, 500),
                Container = new SpaceObjects.SpaceShip.ShipContainer(20000)
            };
            // The starter cargo totals 10036 units: 10000 across the four basic items, plus 3 of
            // each of the twelve mainframe parts.
            spaceShip.Container.AddItem(Item.ItemId.Iron_Ore, 1000);
            spaceShip.Container.AddItem(Item.ItemId.Copper_Ore, 1000);
            spaceShip.Container.AddItem(Item.ItemId.Water, 3000);
            spaceShip.Container.AddItem(Item.ItemId.Energy_Cells, 5000);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Processor_P01, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Processor_P02, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Processor_P03, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Memory_M01, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Memory_M02, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Memory_M03, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Cooling_C01, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Cooling_C02, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Cooling_C03, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Power_P01, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Power_P02, 3);
            spaceShip.Container.AddItem(Item.ItemId.Framework_Power_P03, 3);
            return spaceShip;
        }
    }
}
