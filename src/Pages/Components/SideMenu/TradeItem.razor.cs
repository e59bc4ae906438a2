/*
 * Holds a component's inputs, a FactoryContainer and an IsHeader flag, plus an injected
 * ItemGenerator; this class defines no logic of its own.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using static BattelstarDistenyUI.Models.Item;
using Microsoft.AspNetCore.Components;

namespace BattelstarDistenyUI.Pages.Components.SideMenu
{
    public partial class TradeItem : ComponentBase
    {

        [Parameter]
        public FactoryContainer container { get; set; }

        [Parameter]
        public bool IsHeader { get; set; }
        [Inject]
        private ItemGenerator itemGenerator { get; set; }

    }
}
