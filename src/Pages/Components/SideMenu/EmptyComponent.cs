/*
 * Draws the side panel for the player's current sector as SVG: a centred "Galaxy Sector" heading
 * with the ship's sector, a white rule, and then either a caller-supplied Title alone or an
 * "Information" table of the ship's money and cargo. OnInitializedAsync builds the table rows once
 * from galaxyService.PlayerShip and keeps them in TableItems, which BuildRenderTree only reads.
 * Each row carries its own Index, and that Index, not the row's place in the list, sets its
 * vertical position.
 */
using BattelstarDistenyUI.Models;
using static BattelstarDistenyUI.Models.Item;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;

public class EmptyComponent: ComponentBase
{
    [Inject]
    private GalaxyService galaxyService { get; set; }
    [Parameter]
    public string? Title { get; set; }

    /// <summary>
    /// Filled once at initialisation, so cargo or money that changes afterwards is not shown until
    /// the component is created again. BuildRenderTree iterates it without a null check.
    /// </summary>
    private List<TableRow> TableItems;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Every horizontal position below comes from this width, so the heading and title stay
        // centred and the header band and row rules scale with the side region.
        var width = galaxyService.Layout.SideContentRegion.Width;

        __builder.OpenElement(0, "text");
        __builder.AddAttribute(1, "x", width / 2);
        __builder.AddAttribute(2, "y", "24");
        __builder.AddAttribute(3, "font-size", "28");
        __builder.AddAttribute(4, "font-family", "serif");
        __builder.AddAttribute(5, "dominant-baseline", "middle");
        __builder.AddAttribute(6, "text-anchor", "middle");
        __builder.AddAttribute(7, "fill", "white");
        __builder.AddContent(8, "Galaxy Sector: ");
        __builder.AddContent(9, galaxyService.PlayerShip.Sector);
        __builder.CloseElement();
        __builder.AddMarkupContent(10, "\r\n");
        __builder.OpenElement(11, "rect");
        __builder.AddAttribute(12, "x", "0");
        __builder.AddAttribute(13, "y", "40");
        __builder.AddAttribute(14, "width", width);
        __builder.AddAttribute(15, "height", "2");
        __builder.AddAttribute(16, "fill", "white");
        __builder.CloseElement();

        // A non-empty Title replaces the whole information table. The method draws the title in
        // the table's heading spot and returns, so this path never reads TableItems.
        if (!string.IsNullOrEmpty(Title))
        {
            __builder.OpenElement(17, "g");
            __builder.OpenElement(18, "text");
            __builder.AddAttribute(19, "x", width / 2);
            __builder.AddAttribute(20, "y", "60");
            __builder.AddAttribute(21, "font-size", "18");
            __builder.AddAttribute(22, "font-family", "serif");
            __builder.AddAttribute(23, "dominant-baseline", "middle");
            __builder.AddAttribute(24, "text-anchor", "middle");
            __builder.AddAttribute(25, "fill", "aqua");
            __builder.AddContent(26, Title);
            __builder.CloseElement();
            __builder.CloseElement();
            return;
        }

        __builder.OpenElement(27, "g");
        __builder.OpenElement(28, "text");
        __builder.AddAttribute(29, "x", width / 2);
        __builder.AddAttribute(30, "y", "60");
        __builder.AddAttribute(31, "font-size", "18");
        __builder.AddAttribute(32, "font-family", "serif");
        __builder.AddAttribute(33, "dominant-baseline", "middle");
        __builder.AddAttribute(34, "text-anchor", "middle");
        __builder.AddAttribute(35, "fill", "aqua");
        __builder.AddContent(36, "Information");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(37, "\r\n    ");

        // The header group is shifted by 15px, so "Item" at x=5 lands at 20px and "Qty" at x=305
        // lands at 320px. These match each row's 20px group shift plus its item text at 0 and
        // quantity text at x=300. The tinted band is width - 30 wide, leaving 15px on each side.
        __builder.OpenElement(38, "g");
        __builder.AddAttribute(39, "transform", "translate(15 84)");
        __builder.OpenElement(40, "rect");
        __builder.AddAttribute(41, "width", width - 30);
        __builder.AddAttribute(42, "height", "30");
        __builder.AddAttribute(43, "fill", "aqua");
        __builder.AddAttribute(44, "opacity", ".1");
        __builder.CloseElement();
        __builder.AddMarkupContent(45, "\r\n        ");
        __builder.AddMarkupContent(46, "<text x=\"5\" y=\"16\" font-size=\"22\" font-family=\"serif\" dominant-baseline=\"middle\" fill=\"aqua\">Item</text>\r\n        ");
        __builder.AddMarkupContent(47, "<text x=\"305\" y=\"16\" font-size=\"22\" font-family=\"serif\" dominant-baseline=\"middle\" fill=\"aqua\">Qty</text>");
        __builder.CloseElement();

        foreach (var row in TableItems)
        {
            // The loop reuses the same sequence numbers on every pass, as the render tree diff
            // expects for a repeated block.
            __builder.OpenElement(48, "g");
            // Rows are 36px apart, starting from 100 for Index 0. The Money row (Index 1) sits at
            // y=136 and the first cargo row (Index 2) at y=172.
            __builder.AddAttribute(49, "transform", $"translate(20 {100 + row.Index * 36})");
            __builder.OpenElement(50, "text");
            __builder.AddAttribute(51, "font-size", "22");
            __builder.AddAttribute(52, "font-family", "serif");
            __builder.AddAttribute(53, "dominant-baseline", "middle");
            __builder.AddAttribute(54, "fill", "aqua");
            __builder.AddContent(55, row.Col1);
            __builder.CloseElement();
            __builder.AddMarkupContent(56, "\r\n          ");
            __builder.OpenElement(57, "text");
            __builder.AddAttribute(58, "x", "300");
            __builder.AddAttribute(59, "font-size", "22");
            __builder.AddAttribute(60, "font-family", "serif");
            __builder.AddAttribute(61, "dominant-baseline", "middle");
            __builder.AddAttribute(62, "fill", "aqua");
            __builder.AddContent(63, row.Col2);
            __builder.CloseElement();
            __builder.AddMarkupContent(64, "\r\n          ");
            // A 1px rule 10px below the row's text centre. Its width of width - 40 matches the
            // 20px group offset on both sides.
            __builder.OpenElement(65, "rect");
            __builder.AddAttribute(66, "y", "10");
            __builder.AddAttribute(67, "width", width - 40);
            __builder.AddAttribute(68, "height", "1");
            __builder.AddAttribute(69, "fill", "aqua");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// The method has no await, so it finishes before the first render and TableItems is already
    /// set when BuildRenderTree runs.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Cargo rows start at Index+2 so that index 1 is free for the Money row inserted after
        // them.
        // Underscores in the item key become spaces for display, and quantities are shown with
        // group separators and no decimals.
        TableItems = galaxyService.PlayerShip.Container.Items.Select((ContainerItem, Index) =>
            new TableRow(Index+2, ContainerItem.Key.ToString().Replace("_", " "), ContainerItem.Value.ToString("n0"))).ToList();
        
        // Inserting at position 0 makes Money the first row drawn. Its Index of 1 places it
        // directly above the cargo rows.
        TableItems.Insert(0,new (1, "Money", galaxyService.PlayerShip.MoneyAmount.ToString("n0")));
        
    }
    /// <summary>
    /// Plain holder for one table row: Col1 is the item text, Col2 the formatted quantity, and
    /// Index the slot that sets the row's y position.
    /// </summary>
    public class TableRow
    {
        public TableRow(int index, string col1, string col2)
        {
            Index = index; Col1 = col1; Col2 = col2;
        }
        public string Col1 { get; set; }
        public string Col2 { get; set; }
        public int Index { set; get; }
    }
}
