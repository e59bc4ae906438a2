/*
 * Models a factory station that turns a fixed recipe of input items into output items over time.
 * The constructor creates one container for each recipe input and output. AddItem and RemoveItem
 * change a container, raise OnItemAmountChanged and then call TryToStartProduction, which runs
 * production cycles for as long as CanProduce holds. IsProducing keeps a second loop from starting
 * and raises OnProductionStatusChanged when it flips.
 */
using System.Collections.Concurrent;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public class SpaceFactory : SpaceStation
    {
        public event EventHandler OnItemAmountChanged;
        public event EventHandler OnProductionStatusChanged;


        public FactoryConfiguration Config { get; init; }

        public ConcurrentDictionary<Item.ItemId, FactoryContainer> InputContainers { get; set; } = new ConcurrentDictionary<Item.ItemId, FactoryContainer>();
        public ConcurrentDictionary<Item.ItemId, FactoryContainer> OutputContainers { get; set; } = new ConcurrentDictionary<Item.ItemId, FactoryContainer>();

        public double MoneyAmount { get; set; } = InitialMoneyAmount;

        public SpaceFactory(FactoryConfiguration config)
        {
            Config = config;

            //Create the factory InputContainers
            foreach (var inputItems in config.InputList.Keys)
            {
                // Each container is built with FactorySize * 1000 / 2 and FactorySize * 1000, so
                // size 3 gives 1500 and 3000. The update delegate keeps the existing container if
                // a key repeats.
                InputContainers.AddOrUpdate(inputItems,
                    new FactoryContainer(inputItems, config.FactorySize * 1000 / 2, config.FactorySize * 1000),
                        (key, oldValue) => oldValue);
            }

            //Create the factory OutputContainers
            foreach (var outItems in config.OutputList.Keys)
            {
                OutputContainers.AddOrUpdate(outItems,
                    new FactoryContainer(outItems, config.FactorySize * 1000 / 2, config.FactorySize * 1000),
                    (key, oldValue) => oldValue);
            }
        }

        private bool isProducing;
        private const double InitialMoneyAmount = 1073741823;

        /// <summary>
        /// Not saved: a loaded factory starts producing again wherever it can.
        /// </summary>
        [JsonIgnore]
        public bool IsProducing
        {
            get => isProducing;
            set
            {
                // Only fire if value changed
                if (isProducing != value)
                {
                    isProducing = value;
                    OnProductionStatusChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void AddItem(Item.ItemId itemId, int quantity)
        {
            if (!InputContainers.ContainsKey(itemId) && !OutputContainers.ContainsKey(itemId))
            {
                throw new Exception($"Can't find the item: {itemId}");
            }

            // An id listed as both an input and an output is always credited to the input
            // container.
            if (InputContainers.TryGetValue(itemId, out var inputContainer))
            {
                inputContainer.Add(quantity);
            }
            else
            {
                OutputContainers[itemId].Add(quantity);
            }

            OnItemAmountChanged?.Invoke(this, EventArgs.Empty);
            // Adding stock may complete a recipe's inputs, so production is tried after every
            // change. While a cycle is already running, this call returns at once.
            TryToStartProduction();
        }
        public void RemoveItem(Item.ItemId itemId, int quantity)
        {
            if (!InputContainers.ContainsKey(itemId) && !OutputContainers.ContainsKey(itemId))
            {
                throw new Exception($"Can't find the item: {itemId}");
            }


            if (InputContainers.TryGetValue(itemId, out var inputContainer))
            {
                inputContainer.Remove(quantity);
            }
            else
            {
                OutputContainers[itemId].Remove(quantity);
            }

            OnItemAmountChanged?.Invoke(this, EventArgs.Empty);

            TryToStartProduction();
        }

        public bool CanProduce()
        {
            // True only when every input holds at least its recipe amount and every output has
            // room for its yield. An output holding 2950 of 3000 that yields 60 blocks production,
            // since 3010 exceeds 3000.
            return InputContainers.All(x => x.Value.Quantity >= Config.InputList[x.Key]) &&
               OutputContainers.All(x => (x.Value.Quantity + Config.OutputList[x.Key]) <= x.Value.MaxQuantity);
        }

        /// <summary>
        /// Callers get control back before a cycle ends. Each cycle takes the inputs at once, waits
        /// TimeToProduceInSeconds (2.5 gives 2500 ms), then adds the outputs.
        /// </summary>
        public async void TryToStartProduction()
        {

            // Stock added during a wait arrives here and returns at once, but the running loop
            // checks CanProduce again after each cycle and picks it up.
            if (IsProducing)
                return;


            while (CanProduce())
            {
                IsProducing = true;
                foreach (var item in InputContainers)
                {
                    item.Value.Remove(Config.InputList[item.Key]);
                }

                OnItemAmountChanged?.Invoke(this, EventArgs.Empty);
                await Task.Delay(Convert.ToInt32(Config.TimeToProduceInSeconds * 1000));

                foreach (var item in OutputContainers)
                {
                    item.Value.Add(Config.OutputList[item.Key]);
                }

                OnItemAmountChanged?.Invoke(this, EventArgs.Empty);
            }

            // Cleared only once a check fails, so back-to-back cycles keep IsProducing true and
            // fire no status events between them.
            IsProducing = false;
        }
    }
}
