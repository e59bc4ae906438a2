/*
 * Holds the state and handlers behind the factory trade panel. A nullable flag picks the list, buy
 * or sell view, and a TradeService created for each selected item carries the quantity, price and
 * validation. A row click sets the flag and builds a new service; slider moves and Accept go
 * through that service; Cancel or a successful trade clears the flag. The panel re-renders after
 * its own events, on the service's TradeExecuted event and on galaxyService's item-amount event.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using Microsoft.AspNetCore.Components;
using static BattelstarDistenyUI.Models.TradeService;

namespace BattelstarDistenyUI.Pages.Components.SideMenu {
    public partial class SpaceFactoryTradeComponent {
        /// <summary>
        /// null shows the lists, true the buy form and false the sell form.
        /// </summary>
        private bool? playerIsBuying;
        private TradeService tradeService;

        [Parameter]
        public Models.SpaceObjects.SpaceFactory Station { get; set; }

        [Inject]
        private ItemGenerator itemGenerator { get; set; }
        [Inject]
        private GalaxyService galaxyService { get; set; }

        private Models.Menu backMenu = new Models.Menu("< Back", Models.Factories.MenuServices.MenuId.SpaceFactoryMenu_DockMenu);
        private int selectedQty;

        private void UserWantsToBuy(FactoryContainer container) {
            playerIsBuying = true;
            SetTradeService(container.ItemId, ActionType.Buy);
        }

        private void UserWantsToSell(FactoryContainer container) {
            playerIsBuying = false;
            SetTradeService(container.ItemId, ActionType.Sell);
        }

        /// <summary>
        /// The old service is unhooked before it is replaced. This stops a stale service from
        /// calling StateHasChanged and from keeping this component referenced.
        /// </summary>
        private void SetTradeService(Item.ItemId itemId, TradeService.ActionType action) {
            if (tradeService != null) {
                tradeService.TradeExecuted -= StateHasChanged;
            }

            tradeService = new TradeService(galaxyService.PlayerShip, Station, itemId, action, itemGenerator);
            tradeService.TradeExecuted += StateHasChanged;


        }

        private void UpdateRangeValue(string value) {
            // Convert.ToInt32 parses the slider's string value, so "25" becomes 25.
            tradeService.ItemQty = Convert.ToInt32(value);
            // The reason shown above the buttons is drawn before they validate again.
            tradeService.ValidateTrade();
        }

        private void ExecuteTrade() {
            bool succeeded = tradeService.ExecuteTrade();

            // On failure playerIsBuying keeps its value, so the same form stays open for another
            // try.
            if (succeeded) {
                playerIsBuying = null;
            }
        }

        private void MenuClicked(Models.Menu menu) {
            galaxyService.UpdateSideComponent(menu.Id, Station);
        }

        /// <summary>
        /// This is called from the render tree, so validation runs again on every render of either
        /// form.
        /// </summary>
        private string DisableTradeAction() {
            return tradeService.ValidateTrade() ? string.Empty : "btn-danger";
        }

        protected override async Task OnInitializedAsync() {
            galaxyService.OnSpaceFactoryItemAmountChanged += OnSpaceFactoryItemAmountChanged;
        }

        private void OnSpaceFactoryItemAmountChanged(object sender, EventArgs e) {
            StateHasChanged();
        }
    }
}
