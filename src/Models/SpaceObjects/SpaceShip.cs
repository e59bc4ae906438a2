/*
 * Models a ship with its position and travel timing, a sector, money, a cargo container and one
 * mainframe for each mainframe type. SetNewPosition moves the ship at once but reports arrival
 * through OnPositionChanged only after a travel time computed from Speed. EnterSectorBy places the
 * ship in a new sector at a wormhole's centre. GetMainframe maps a menu tab to a mainframe and
 * fills an empty one with a default item layout. ShipContainer counts cargo against one shared
 * unit capacity.
 */
using BattelstarDistenyUI.Models.Factories;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using BattelstarDistenyUI.Models.Mainframe;
using System.Drawing;
using System.Text.Json.Serialization;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public class SpaceShip : ISpaceObject
    {
        public event EventHandler OnPositionChanged;
        public event EventHandler OnPositionStartChange;
        public string Name { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string Template { get; set; } = string.Empty;
        public SizeF Dimensions { get; set; }
        public double Speed { get; set; }
        public double MoneyAmount { get; set; }
        public GalaxySectorName Sector { get; set; }
        /// <summary>
        /// Set by SetNewPosition and EnterSectorBy to the point before the latest move, so together
        /// with Position it gives the line of travel.
        /// </summary>
        public PointF LastPosition { get; set; }
        public PointF Position { get; set; }
        [JsonIgnore]
        public double TravelDistance { get; set; }
        [JsonIgnore]
        public double TimeToArriveInMilliSeconds { get; set; }

        public void SetNewPosition(float x, float y)
        {

            LastPosition = new PointF(Position.X, Position.Y);
            Position = new PointF(x, y);
            // Straight-line distance between the old and new points: moving from (0,0) to (30,40)
            // gives 50.
            TravelDistance = Math.Sqrt(Math.Pow(LastPosition.X - Position.X, 2) + Math.Pow(LastPosition.Y - Position.Y, 2));
            // The time follows from distance and speed, to the whole millisecond: distance 50 at
            // speed 20 gives 2500 ms; Speed 0 makes the division infinite and Convert throws.
            TimeToArriveInMilliSeconds = Math.Round(TravelDistance / Speed * 1000);

            // The start event fires while this method is still running, and Position already holds
            // the target, so listeners can read both ends of the trip.
            OnPositionStartChange?.Invoke(this, EventArgs.Empty);
            // Not awaited, so the method returns at once. The arrival event is raised later from
            // the delay's continuation, which may run on another thread.
            Task.Delay(Convert.ToInt32(TimeToArriveInMilliSeconds)).ContinueWith((_) =>
            {
                OnPositionChanged?.Invoke(this, EventArgs.Empty);
            });
        }
        /// <summary>
        /// Not saved, since it would load as a copy of the station: a loaded ship is undocked and
        /// flies on.
        /// </summary>
        [JsonIgnore]
        public SpaceStation? DockedAt { get; set; }
        public ShipContainer Container { get; set; }
        [JsonIgnore]
        public bool PositionChanging { get; internal set; }

        /// <summary>
        /// A new ship starts at the origin in sector Argan, with 2000 units of cargo space, 15000
        /// money, and one empty mainframe named after each ShipMainframeType value.
        /// </summary>
        public SpaceShip()
        {
            LastPosition = new PointF(0, 0);
            Position = new PointF(0, 0);

            Container = new ShipContainer(2000);

            MoneyAmount = 15000;
            Sector = GalaxySectorName.Argan;
            Mainframes = new Dictionary<ShipMainframeType, ShipMainframe>();

            foreach (var mframeType in Enum.GetValues<ShipMainframeType>())
            {
                Mainframes.Add(mframeType, new ShipMainframe() { Name = mframeType.ToString() });
            }
        }

        /// <summary>
        /// Puts the ship at the wormhole's centre and LastPosition one Direction step behind it. A
        /// 200 by 200 wormhole at (100,200) with Direction (1,0) gives Position (200,300) and
        /// LastPosition (199,300). The sector comes from the argument, not from the wormhole's
        /// ToSector.
        /// </summary>
        public void EnterSectorBy(GalaxySectorName enterSectorName, GalaxySectorWormhole wormhole)
        {
            // Calculate the wormhole's entry position by adjusting for direction
            Position = new PointF(
                wormhole.Position.X + (wormhole.Dimensions.Width / 2),
                wormhole.Position.Y + (wormhole.Dimensions.Height / 2)
            );

            LastPosition = new PointF(
                wormhole.Position.X - (wormhole.Direction.X) + (wormhole.Dimensions.Width / 2),
                wormhole.Position.Y - (wormhole.Direction.Y) + (wormhole.Dimensions.Height / 2)
            );

            Sector = enterSectorName;
        }

        public Dictionary<ShipMainframeType, ShipMainframe> Mainframes { get; set; }

        public ShipMainframe GetMainframe(MenuId menuId)
        {
            // Menu ids other than the six mainframe tabs fall back to the Engine mainframe.
            ShipMainframeType mainframeType = menuId switch
            {
                MenuId.Tab_Mainframe_Engine => ShipMainframeType.Engine,
                MenuId.Tab_Mainframe_Shields => ShipMainframeType.Shields,
                MenuId.Tab_Mainframe_LifeSupport => ShipMainframeType.LifeSupport,
                MenuId.Tab_Mainframe_Navigation => ShipMainframeType.Navigation,
                MenuId.Tab_Mainframe_Communication => ShipMainframeType.Communication,
                MenuId.Tab_Mainframe_Weapons => ShipMainframeType.Weapons,
                _ => ShipMainframeType.Engine
            };

            var mainframe = Mainframes[mainframeType];

            // A default layout is built only for an empty mainframe, so items already placed stay
            // as they are on later calls. It adds nine P03 processors on a 3 by 3 grid at x 500,
            // 650, 800 and y 120, 270, 420, then twelve M01 memory items at y 600.
            if (mainframe.Items.Count == 0)
            {

                for (int j = 1; j < 4; j++)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        mainframe.Items.Add(new MainframeItem()
                        {
                            Id = Guid.NewGuid().ToString(),
                            ItemTypeId = Item.ItemId.Framework_Processor_P03,
                            Position = new PointF(500 + (150 * i), -30 + (150 * j))
                        });
                    }
                }

                for (int j = 0; j < 3; j++)
                {
                    // Memory items come in three groups of four, 50 apart, starting at x 100, 400
                    // and 700.
                    for (int i = 1; i < 5; i++)
                    {
                        mainframe.Items.Add(new MainframeItem()
                        {
                            Id = Guid.NewGuid().ToString(),
                            ItemTypeId = Item.ItemId.Framework_Memory_M01,
                            Position = new PointF(50 + (50 * i) + (300 * j), 600)
                        });
                    }
                }
            }

            return mainframe;
        }

        /// <summary>
        /// Cargo store where each unit of any item takes one unit of a shared capacity. Totals are
        /// summed again on every read.
        /// </summary>
        public class ShipContainer
        {
            public Dictionary<Item.ItemId, int> Items { get; set; } = new Dictionary<Item.ItemId, int>();

            public ShipContainer(int maxCapacity)
            {
                MaxCapacity = maxCapacity;
            }

            public int MaxCapacity { get; set; }
            public int AvailableCapacity => MaxCapacity - Items.Sum(x => x.Value);
            public int UsedCapacity => Items.Sum(x => x.Value);

            /// <summary>
            /// With 500 of 2000 units used this gives 25. A MaxCapacity of 0 yields NaN or infinity
            /// instead of throwing.
            /// </summary>
            public double UsedCapacityPercent => 100.0 * Items.Sum(x => x.Value) / MaxCapacity;

            public void AddItem(Item.ItemId itemId, int quantity)
            {
                // Checks for room before changing anything, so a failed add leaves the counts as
                // they were.
                if (AvailableCapacity < quantity)
                {
                    throw new InvalidOperationException($"Not enough space to add");
                }

                if (Items.ContainsKey(itemId))
                {
                    Items[itemId] += quantity;
                }
                else
                {
                    Items.Add(itemId, quantity);
                }
            }

            public void RemoveItem(Item.ItemId itemId, int quantity)
            {
                // An id that is not held is ignored without error. An id whose count reaches zero
                // is dropped, so ItemQty then reports 0.
                if (Items.ContainsKey(itemId))
                {
                    if (Items[itemId] < quantity)
                    {
                        throw new InvalidOperationException($"Not enough items to remove");
                    }
                    Items[itemId] -= quantity;
                    if (Items[itemId] <= 0)
                    {
                        Items.Remove(itemId);
                    }
                }
            }

            //Return the amount of item, if there is no items it will return zero
            public int ItemQty(Item.ItemId itemId)
            {
                return Items.ContainsKey(itemId) ? Items[itemId] : 0;
            }

            // Analysis the current capacity and how much from the type of item are ocupying, returns an tuple with AvailableCapacity, ItemQty, UsedCapacity, UsedCapacityExcludingItems and MaxCapacity
            public (int AvailableCapacity, int ItemQty, int UsedCapacity, int UsedCapacityExcludingItems, int MaxCapacity) AnalysisContainer(Item.ItemId itemId)
            {
                // With capacity 2000, 800 units used and 300 of this item, this returns 1200
                // available, 300, 800, 500 for the other items, and 2000.
                var itemQty = ItemQty(itemId);
                var usedCapacity = UsedCapacity;
                return (
                    AvailableCapacity: MaxCapacity - usedCapacity,
                    ItemQty: itemQty,
                    UsedCapacity: usedCapacity,
                    UsedCapacityExcludingItems: usedCapacity - itemQty,
                    MaxCapacity: MaxCapacity
                );
            }

            /// <summary>
            /// The same figures as shares of MaxCapacity: the example above gives 60, 15, 40 and
            /// 25.
            /// </summary>
            public (double AvailablePercent, double ItemPercent, double UsedPercent, double OthersPercent) AnalysisContainerPercent(Item.ItemId itemId)
            {
                var itemQty = ItemQty(itemId);
                var usedCapacity = UsedCapacity;
                return (
                    AvailablePercent: 100.0 * (MaxCapacity - usedCapacity) / MaxCapacity,
                    ItemPercent: 100.0 * itemQty / MaxCapacity,
                    UsedPercent: 100.0 * (usedCapacity) / MaxCapacity,
                    OthersPercent: 100.0 * (usedCapacity - itemQty) / MaxCapacity
                );
            }

        }

    }
}
