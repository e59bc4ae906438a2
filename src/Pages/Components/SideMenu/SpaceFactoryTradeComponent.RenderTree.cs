/*
 * Builds the factory trade side panel and picks one of three layouts from the nullable
 * playerIsBuying flag: false shows the sell form, true shows the buy form, and null shows the item
 * lists. In the lists, product rows come from the factory's output containers and open the buy
 * form. Resource rows come from its input containers and open the sell form. Both forms read the
 * ship's container and money from galaxyService and the current trade from tradeService. They send
 * slider moves back through UpdateRangeValue and close through Cancel or a successful
 * ExecuteTrade, both of which set the flag back to null. Every handler is bound with this as its
 * receiver, so each click or slider move is followed by a re-render of the whole panel.
 */
using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace BattelstarDistenyUI.Pages.Components.SideMenu
{
    public partial class SpaceFactoryTradeComponent : ComponentBase
    {
        /// <summary>
        /// Each builder call carries a sequence number that marks its source position for the
        /// renderer's diff, so every call site keeps its own constant number. The sell form uses
        /// 4–91, the buy form 92–180 and the lists 181 upward, so switching layouts is seen as
        /// different content, not as edits to the same elements. Calls inside a loop reuse one
        /// number on every iteration.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // AddMarkupContent inserts the <br> as raw HTML, while AddContent escapes Station.Name
            // as text. The name therefore appears on its own line under "Trade With" and can never
            // inject markup.
            __builder.OpenElement(0, "h4");
            __builder.AddAttribute(1, "class", "menu-header");
            __builder.AddMarkupContent(2, "Trade With <br>");
            __builder.AddContent(3, Station.Name);
            __builder.CloseElement();
            // HasValue is tested first because reading Value of a null bool? throws. Here the flag
            // must be false, not null, which selects the sell form.
            if (playerIsBuying.HasValue && !playerIsBuying.Value)
            {
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "mb-3 menu-item");
                __builder.OpenElement(6, "label");
                __builder.AddAttribute(7, "for", "customSellRange");
                __builder.AddAttribute(8, "class", "form-label");
                __builder.AddContent(9, "Sell ");
                // tradeService is only assigned by SetTradeService, and the same click handler
                // sets the flag. Any render that reaches either form branch therefore already has
                // a service to read from.
                __builder.AddContent(10, tradeService.ItemName);
                __builder.CloseElement();
                __builder.AddMarkupContent(11, "\r\n        ");
                // The first table is read-only context for the trade: container usage, stock of
                // this item on board, money, and unit price.
                __builder.OpenElement(12, "table");
                __builder.AddAttribute(13, "class", "table table-sm");
                __builder.AddAttribute(14, "style", "color:aqua;");
                __builder.OpenElement(15, "tbody");
                __builder.OpenElement(16, "tr");
                __builder.AddMarkupContent(17, "<td>Ship Container:</td>\r\n                    ");
                __builder.OpenElement(18, "td");
                // Numbers use the "n0" format: group separators and no decimals under the current
                // culture. In en-US, 12345 shows as "12,345".
                __builder.AddContent(19, galaxyService.PlayerShip.Container.UsedCapacity.ToString("n0"));
                __builder.AddContent(20, " / ");
                __builder.AddContent(21, galaxyService.PlayerShip.Container.MaxCapacity.ToString("n0"));
                __builder.CloseElement();
                __builder.AddMarkupContent(22, "\r\n                    ");
                __builder.OpenElement(23, "td");
                __builder.OpenComponent<SpaceFactoryTradeBarComponent>(24);
                // The bar receives the container's percentage figure for this item ID. It is
                // recomputed on every render, so after a trade or an item-amount event it matches
                // the container's current contents.
                __builder.AddComponentParameter(25, "AnalysisContainerPercent", galaxyService.PlayerShip.Container.AnalysisContainerPercent(tradeService.ItemId));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(26, "\r\n                ");
                __builder.OpenElement(27, "tr");
                __builder.AddMarkupContent(28, "<td>Already on Ship:</td>\r\n                    ");
                __builder.OpenElement(29, "td");
                __builder.AddAttribute(30, "colspan", "2");
                // The ship's stock of the item is looked up by ID. The same call later sets the
                // slider maximum, so the sell slider cannot go past what the ship holds.
                __builder.AddContent(31, galaxyService.PlayerShip.Container.ItemQty(tradeService.ItemId).ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(32, "\r\n                ");
                __builder.OpenElement(33, "tr");
                __builder.AddMarkupContent(34, "<td>Money Available:</td>\r\n                    ");
                __builder.OpenElement(35, "td");
                __builder.AddAttribute(36, "colspan", "2");
                __builder.AddContent(37, galaxyService.PlayerShip.MoneyAmount.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(38, "\r\n                ");
                __builder.OpenElement(39, "tr");
                __builder.AddMarkupContent(40, "<td>Unit Price</td>\r\n                    ");
                __builder.OpenElement(41, "td");
                __builder.AddAttribute(42, "colspan", "2");
                // This is the per-unit figure from tradeService, shown for reference next to the
                // total in the second table.
                __builder.AddContent(43, tradeService.ItemPrice.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(44, "\r\n        ");
                // The second table holds the interactive part: item name, the quantity slider, and
                // the quantity and total price for the current slider value.
                __builder.OpenElement(45, "table");
                __builder.AddAttribute(46, "class", "table table-sm");
                __builder.AddAttribute(47, "style", "color:aqua;");
                __builder.OpenElement(48, "thead");
                __builder.OpenElement(49, "tr");
                __builder.OpenElement(50, "th");
                __builder.AddAttribute(51, "scope", "col");
                __builder.AddAttribute(52, "style", "width: 50%");
                __builder.AddContent(53, tradeService.ItemName);
                __builder.CloseElement();
                __builder.AddMarkupContent(54, "\r\n                    ");
                // The Qty and Price headings are static markup. Only the item-name heading is
                // built element by element because its text depends on the trade.
                __builder.AddMarkupContent(55, "<th scope=\"col\" style=\"width: 20%\">Qty</th>\r\n                    ");
                __builder.AddMarkupContent(56, "<th scope=\"col\" style=\"width: 20%\">Price</th>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(57, "\r\n            ");
                __builder.OpenElement(58, "tbody");
                __builder.OpenElement(59, "tr");
                __builder.OpenElement(60, "td");
                // The slider runs from 0 to the ship's stock in steps of 1, and its value is bound
                // one way from tradeService.ItemQty. Example: with 40 units aboard, dragging to
                // the middle sends "20", UpdateRangeValue sets ItemQty to 20, and the next render
                // shows 20 and the TotalPrice for that quantity.
                __builder.OpenElement(61, "input");
                __builder.AddAttribute(62, "type", "range");
                __builder.AddAttribute(63, "class", "form-range");
                __builder.AddAttribute(64, "min", "0");
                __builder.AddAttribute(65, "max", galaxyService.PlayerShip.Container.ItemQty(tradeService.ItemId));
                __builder.AddAttribute(66, "step", "1");
                __builder.AddAttribute(67, "value", tradeService.ItemQty);
                // oninput fires on every step while the thumb is dragged, not only on release, so
                // the quantity and price cells follow the drag.
                __builder.AddAttribute(68, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, args => UpdateRangeValue(args.Value.ToString())));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(69, "\r\n                    ");
                __builder.OpenElement(70, "td");
                // This cell shows the quantity tradeService holds, not the raw slider position.
                // After a re-render both match, because the slider's value comes from the same
                // property.
                __builder.AddContent(71, tradeService.ItemQty.ToString("n0"));
                __builder.CloseElement();
                __builder.AddMarkupContent(72, "\r\n                    ");
                __builder.OpenElement(73, "td");
                // The total is shown as tradeService reports it. This panel does no arithmetic of
                // its own on price or quantity.
                __builder.AddContent(74, tradeService.TotalPrice.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(75, "\r\n        ");
                __builder.OpenElement(76, "div");
                __builder.AddAttribute(77, "class", "mb-3 menu-item");
                // The message block is emitted only when ValidationReason has text. Both null and
                // empty hide it, so no red box appears before any validation message exists.
                if (!string.IsNullOrEmpty(tradeService.ValidationReason))
                {
                    __builder.OpenElement(78, "div");
                    __builder.AddAttribute(79, "style", "color:red;");
                    __builder.OpenElement(80, "b");
                    __builder.AddContent(81, tradeService.ValidationReason);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.OpenElement(82, "button");
                __builder.AddAttribute(83, "class", "btn-item");
                __builder.AddAttribute(84, "style", "background:none;");
                // Cancel only clears the flag, and the re-render after the click shows the lists
                // again. tradeService keeps its last trade until another row click replaces it.
                __builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => playerIsBuying = null));
                __builder.AddContent(86, "Cancel");
                __builder.CloseElement();
                __builder.AddMarkupContent(87, "\r\n            ");
                __builder.OpenElement(88, "button");
                // DisableTradeAction runs ValidateTrade during rendering and appends "btn-danger"
                // when it returns false, giving "btn-item btn-danger". Only the style changes: the
                // button stays clickable and ExecuteTrade decides the outcome.
                __builder.AddAttribute(89, "class", "btn-item " + DisableTradeAction());
                // ExecuteTrade is passed as a method group. On success it clears the flag and the
                // panel returns to the lists; on failure the form stays open with the values as
                // they were.
                __builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteTrade));
                __builder.AddContent(91, "Accept");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else if (playerIsBuying.HasValue && playerIsBuying.Value)
            {
                // The buy form mirrors the sell form with three differences: the label text, a
                // slider maximum taken from tradeService.ItemMaxQty instead of the ship's stock,
                // and quantity and price cells that turn red when space or money fall short.
                __builder.OpenElement(92, "div");
                __builder.AddAttribute(93, "class", "mb-3 menu-item");
                __builder.OpenElement(94, "label");
                __builder.AddAttribute(95, "for", "customBuyRange");
                __builder.AddAttribute(96, "class", "form-label");
                __builder.AddContent(97, "Buy  ");
                __builder.AddContent(98, tradeService.ItemName);
                __builder.CloseElement();
                __builder.AddMarkupContent(99, "\r\n         ");
                __builder.OpenElement(100, "table");
                __builder.AddAttribute(101, "class", "table table-sm");
                __builder.AddAttribute(102, "style", "color:aqua;");
                __builder.OpenElement(103, "tbody");
                __builder.OpenElement(104, "tr");
                __builder.AddMarkupContent(105, "<td>Ship Container:</td>\r\n                     ");
                __builder.OpenElement(106, "td");
                __builder.AddContent(107, galaxyService.PlayerShip.Container.UsedCapacity.ToString("n0"));
                __builder.AddContent(108, " / ");
                __builder.AddContent(109, galaxyService.PlayerShip.Container.MaxCapacity.ToString("n0"));
                __builder.CloseElement();
                __builder.AddMarkupContent(110, "\r\n                     ");
                __builder.OpenElement(111, "td");
                // This bar receives the same container figure as in the sell form, since both
                // forms describe the same ship container.
                __builder.OpenComponent<SpaceFactoryTradeBarComponent>(112);
                __builder.AddComponentParameter(113, "AnalysisContainerPercent", galaxyService.PlayerShip.Container.AnalysisContainerPercent(tradeService.ItemId));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(114, "\r\n                 ");
                __builder.OpenElement(115, "tr");
                __builder.AddMarkupContent(116, "<td>Already on Ship:</td>\r\n                    ");
                __builder.OpenElement(117, "td");
                __builder.AddAttribute(118, "colspan", "2");
                __builder.AddContent(119, galaxyService.PlayerShip.Container.ItemQty(tradeService.ItemId).ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(120, "\r\n                 ");
                __builder.OpenElement(121, "tr");
                __builder.AddMarkupContent(122, "<td>Money Available:</td>\r\n                    ");
                __builder.OpenElement(123, "td");
                __builder.AddAttribute(124, "colspan", "2");
                __builder.AddContent(125, galaxyService.PlayerShip.MoneyAmount.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(126, "\r\n                ");
                __builder.OpenElement(127, "tr");
                __builder.AddMarkupContent(128, "<td>Unit Price</td>\r\n                    ");
                __builder.OpenElement(129, "td");
                // The unit price is shown here in the same "n0" format as the sell form.
                __builder.AddContent(130, tradeService.ItemPrice.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(131, "\r\n        ");
                __builder.OpenElement(132, "table");
                __builder.AddAttribute(133, "class", "table table-sm");
                __builder.AddAttribute(134, "style", "color:aqua;");
                __builder.OpenElement(135, "thead");
                __builder.OpenElement(136, "tr");
                __builder.OpenElement(137, "th");
                __builder.AddAttribute(138, "scope", "col");
                __builder.AddAttribute(139, "style", "width: 50%");
                __builder.AddContent(140, tradeService.ItemName);
                __builder.CloseElement();
                __builder.AddMarkupContent(141, "\r\n                ");
                __builder.AddMarkupContent(142, "<th scope=\"col\" style=\"width: 20%\">Qty</th>\r\n                ");
                __builder.AddMarkupContent(143, "<th scope=\"col\" style=\"width: 20%\">Price</th>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(144, "\r\n        ");
                __builder.OpenElement(145, "tbody");
                __builder.OpenElement(146, "tr");
                __builder.OpenElement(147, "td");
                __builder.OpenElement(148, "input");
                __builder.AddAttribute(149, "type", "range");
                __builder.AddAttribute(150, "class", "form-range");
                __builder.AddAttribute(151, "min", "0");
                // ItemMaxQty bounds the buy slider and comes from TradeService. When it is 0, the
                // range from 0 to 0 holds the slider at 0.
                __builder.AddAttribute(152, "max", tradeService.ItemMaxQty);
                __builder.AddAttribute(153, "step", "1");
                __builder.AddAttribute(154, "value", tradeService.ItemQty);
                __builder.AddAttribute(155, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, args => UpdateRangeValue(args.Value.ToString())));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(156, "\r\n                ");
                __builder.OpenElement(157, "td");
                // When NotEnoughSpace is true the cell gets the text-danger class; otherwise it
                // gets an empty class, so the quantity stays in the default aqua.
                __builder.AddAttribute(158, "class", tradeService.NotEnoughSpace ? "text-danger" : string.Empty);
                __builder.AddContent(159, tradeService.ItemQty.ToString("n0"));
                __builder.CloseElement();
                __builder.AddMarkupContent(160, "\r\n                ");
                __builder.OpenElement(161, "td");
                // The same rule colours the total red through NotEnoughMoney. Each cell shows its
                // own shortfall, so both, one or neither can be red at a time.
                __builder.AddAttribute(162, "class", tradeService.NotEnoughMoney ? "text-danger" : string.Empty);
                __builder.AddContent(163, tradeService.TotalPrice.ToString("n0"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(164, "\r\n        ");
                __builder.OpenElement(165, "div");
                __builder.AddAttribute(166, "class", "mb-3");
                if (!string.IsNullOrEmpty(tradeService.ValidationReason))
                {
                    __builder.OpenElement(167, "div");
                    __builder.AddAttribute(168, "style", "color:red;");
                    __builder.OpenElement(169, "b");
                    __builder.AddContent(170, tradeService.ValidationReason);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.OpenElement(171, "button");
                __builder.AddAttribute(172, "class", "btn-item");
                __builder.AddAttribute(173, "style", "background:none;");
                // Cancel works as in the sell form: the flag becomes null and the lists return.
                __builder.AddAttribute(174, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => playerIsBuying = null));
                __builder.AddContent(175, "Cancel");
                __builder.CloseElement();
                __builder.AddMarkupContent(176, "\r\n            ");
                __builder.OpenElement(177, "button");
                // As in the sell form, the Accept button's class reflects ValidateTrade at render
                // time.
                __builder.AddAttribute(178, "class", "btn-item " + DisableTradeAction());
                __builder.AddAttribute(179, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteTrade));
                __builder.AddContent(180, "Accept");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                // No trade is open, so the panel shows a back link, then the products table, then
                // the resources table.
                __builder.OpenElement(181, "div");
                __builder.AddAttribute(182, "class", "list-group");
                __builder.OpenElement(183, "a");
                __builder.AddAttribute(184, "href", "#");
                __builder.AddAttribute(185, "class", "menu-item ");
                // The back link passes backMenu to MenuClicked, which asks galaxyService to switch
                // the side panel to the menu with backMenu's id for this station.
                __builder.AddAttribute(186, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MenuClicked(backMenu)));
                // The "#" resolves against the base address "/", so following it would leave "/2".
                __builder.AddEventPreventDefaultAttribute(228, "onclick", true);
                __builder.AddContent(187, backMenu.Title);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(188, "\r\n    ");
                __builder.OpenElement(189, "div");
                __builder.AddAttribute(190, "class", "mb-3 menu-item");
                __builder.OpenElement(191, "label");
                __builder.AddAttribute(192, "class", "form-label");
                __builder.AddContent(193, "Products ");
                // The producing label reflects Station.IsProducing at render time. It refreshes on
                // any re-render, including the item-amount event subscribed in OnInitializedAsync.
                __builder.AddContent(194, Station.IsProducing ? "(Producing)" : "(Not Producing)");
                __builder.CloseElement();
                __builder.AddMarkupContent(195, "\r\n        ");
                __builder.OpenElement(196, "table");
                __builder.AddAttribute(197, "class", "table table-sm");
                __builder.AddAttribute(198, "style", "color:aqua;");
                __builder.OpenElement(199, "thead");
                __builder.OpenElement(200, "tr");
                // TradeItem with IsHeader true renders the column headings, so the same component
                // produces both the header and every row.
                __builder.OpenComponent<TradeItem>(201);
                __builder.AddComponentParameter(202, "IsHeader", true);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(203, "\r\n            ");
                __builder.OpenElement(204, "tbody");
                // There is one row per output container, in the dictionary's enumeration order. An
                // empty dictionary leaves the headings over an empty body.
                foreach (FactoryContainer container in Station.OutputContainers.Values)
                {
                    __builder.OpenElement(205, "tr");
                    __builder.AddAttribute(206, "class", "trad-item");
                    // Since C# 5, a foreach variable is fresh on every iteration. Each row's
                    // lambda therefore keeps its own container, and a click opens the buy form for
                    // that row's item.
                    __builder.AddAttribute(207, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UserWantsToBuy(container)));
                    __builder.OpenComponent<TradeItem>(208);
                    __builder.AddComponentParameter(209, "container", container);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(210, "\r\n    ");
                __builder.OpenElement(211, "div");
                __builder.AddAttribute(212, "class", "mb-3 menu-item");
                // The Resources label has no dynamic part, so it is emitted as a single markup
                // block.
                __builder.AddMarkupContent(213, "<label class=\"form-label\">Resources</label>\r\n        ");
                __builder.OpenElement(214, "table");
                __builder.AddAttribute(215, "class", "table table-sm");
                __builder.AddAttribute(216, "style", "color:aqua;");
                __builder.OpenElement(217, "thead");
                __builder.OpenElement(218, "tr");
                __builder.OpenComponent<TradeItem>(219);
                __builder.AddComponentParameter(220, "IsHeader", true);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(221, "\r\n            ");
                __builder.OpenElement(222, "tbody");
                // Input containers are listed under Resources. Clicking a row goes through
                // UserWantsToSell and opens the sell form for that container's item.
                foreach (FactoryContainer container in Station.InputContainers.Values)
                {
                    __builder.OpenElement(223, "tr");
                    __builder.AddAttribute(224, "class", "trad-item");
                    __builder.AddAttribute(225, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UserWantsToSell(container)));
                    __builder.OpenComponent<TradeItem>(226);
                    __builder.AddComponentParameter(227, "container", container);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
    }
}
