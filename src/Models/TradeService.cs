using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.SpaceObjects;

namespace BattelstarDistenyUI.Models
{
    /// <summary>
    /// Checks and carries out one buy or sell of a single item between a ship and a factory
    /// station, keeping the limits and a reason text for the UI.
    /// </summary>
    public class TradeService
    {
        public event Action? TradeExecuted;

        public string ValidationReason { get; set; } = string.Empty;
        private SpaceShip ship;
        private SpaceFactory station;
        private Item.ItemId itemId;
        private ActionType action;
        private ItemGenerator itemGenerator;


        public int ItemMaxQty { get; set; }
        public int ItemMaxQtyAffordable { get; set; }
        public int ItemMaxQtyReceive { get; set; }
        public int ItemMaxQtyAvailable { get; set; }
        public int ItemQty { get; set; }
        public double ItemPrice { get; set; }

        public double TotalPrice => ItemPrice * ItemQty;
        public bool NotEnoughMoney => TotalPrice > ship.MoneyAmount;
        public bool NotEnoughSpace => ItemQty > ship.Container.AvailableCapacity;

        public string ItemName => itemId.ToString().Replace("_", " ");
        public Item.ItemId ItemId => itemId;

        public TradeService(SpaceShip ship, SpaceFactory station, Item.ItemId itemId, ActionType action, ItemGenerator itemGenerator)
        {
            this.ship = ship;
            this.station = station;
            this.itemId = itemId;
            this.action = action;
            this.itemGenerator = itemGenerator;
            ValidateTrade();
            // Subscribe to station events
            this.station.OnItemAmountChanged += (sender, args) =>
            {
                ValidateTrade();
            };
        }

        // Validate the trade and returns false if trade cant be executed, also update the ValidationReason to explain why it can't be executed
        public bool ValidateTrade()
        {
            //Validate buy actions
            if (action == TradeService.ActionType.Buy)
            {
                // Buying draws from the station's output stock, so the price and quantity come
                // from the output container for this item.
                ItemPrice = itemGenerator.GetPrice(itemId, station.OutputContainers[itemId]);
                ItemMaxQtyAvailable = station.OutputContainers[itemId].Quantity;
                ItemMaxQtyReceive = ship.Container.AvailableCapacity;
                // The whole number of units the money covers: with 1000 money at price 300 this
                // gives 3.
                ItemMaxQtyAffordable = (int)Math.Floor(ship.MoneyAmount / ItemPrice);
                // The overall cap is the smallest of stock, space and money, for example min(500,
                // 2000, 50) = 50.
                ItemMaxQty = Math.Min(Math.Min(ItemMaxQtyAvailable, ItemMaxQtyReceive), ItemMaxQtyAffordable);

                if (ItemQty > ItemMaxQtyAvailable)
                {
                    ValidationReason = $"Selected Qty is more than station max available quantity [{ItemMaxQtyAvailable:n0}]";
                    return false;
                }

                if (ItemQty > ItemMaxQtyReceive)
                {
                    ValidationReason = $"Selected Qty is more than the ship available capacity [{ItemMaxQtyReceive:n0}]";
                    return false;
                }

                if (ItemQty > ItemMaxQtyAffordable)
                {
                    ValidationReason = $"Selected Qty cost more than we can afford [{ItemMaxQtyAffordable:n0}]";
                    return false;
                }

                ValidationReason = string.Empty;

            }



            //Validate sell actions
            else
            {
                // Selling fills the station's input stock, so the space left is MaxQuantity minus
                // Quantity of that input container.
                ItemPrice = itemGenerator.GetPrice(itemId, station.InputContainers[itemId]);
                ItemMaxQtyAvailable = ship.Container.ItemQty(itemId);
                ItemMaxQtyReceive = station.InputContainers[itemId].MaxQuantity - station.InputContainers[itemId].Quantity;
                ItemMaxQtyAffordable = (int)Math.Floor(station.MoneyAmount / ItemPrice);
                ItemMaxQty = Math.Min(Math.Min(ItemMaxQtyAvailable, ItemMaxQtyReceive), ItemMaxQtyAffordable);

                if (ItemQty > ItemMaxQtyAvailable)
                {
                    ValidationReason = $"Selected Qty is more than ship available quantity [{ItemMaxQtyAvailable:n0}]";
                    return false;
                }

                if (ItemQty > ItemMaxQtyReceive)
                {
                    ValidationReason = $"Selected Qty is more than station available capacity [{ItemMaxQtyReceive:n0}]";
                    return false;
                }

                if (ItemQty > ItemMaxQtyAffordable)
                {
                    ValidationReason = $"Selected Qty cost more than the station can afford [{ItemMaxQtyAffordable:n0}]";
                    return false;
                }

                ValidationReason = string.Empty;

            }

            // Both buy and sell need to be more than zero to validate; the price and limits above
            // are known either way.
            if (ItemQty <= 0)
            {
                ValidationReason = "Selected Qty must be larger than zero.";
                return false;
            }

            return true;


        }

        // Execute the trade, it will validate to make sure the trade can be executed, and will return false if it cant
        public bool ExecuteTrade()
        {
            if (ValidateTrade() == false)
                return false;


            // The price is taken before the stock changes, since the station's change re-validates
            // at the new stock level.
            var totalPrice = TotalPrice;
            if (action == ActionType.Buy)
            {
                // Items are moved before money, so if AddItem throws, no money has changed hands
                // yet.
                ship.Container.AddItem(itemId, ItemQty);
                // Through the factory, so a buy that makes room in a full output lets it produce
                // again.
                station.RemoveItem(itemId, ItemQty);
                ship.MoneyAmount -= totalPrice;
                station.MoneyAmount += totalPrice;
            }
            else
            {
                ship.Container.RemoveItem(itemId, ItemQty);
                station.AddItem(itemId, ItemQty);
                ship.MoneyAmount += totalPrice;
                station.MoneyAmount -= totalPrice;
            }

            TradeExecuted?.Invoke();
            return true;
        }

        public enum ActionType
        {
            Buy,
            Sell
        }
    }
}
