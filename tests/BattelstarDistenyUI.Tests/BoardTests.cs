using System.Drawing;
using BattelstarDistenyUI.Models.JavaScriptObjects;
using BattelstarDistenyUI.Pages.Components.Mainframe;
using Bunit;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Tests;

public class BoardTests : GameTestContext
{
    public BoardTests()
    {
        // The board is shown at its own size, so client coordinates are board coordinates.
        JSInterop.Setup<BoundingClientRect>("getBoundingBox", "mainframe_board").SetResult(new BoundingClientRect(0, 0, 1600, 900));
    }

    private IRenderedComponent<BoardComponent> RenderEngineBoard() =>
        Render<ShipMainframeComponent>(p => p.Add(x => x.MenuId, MenuId.Tab_Mainframe_Engine)).FindComponent<BoardComponent>();

    [Theory]
    // A free spot.
    [InlineData(150, 300, 100, 250)]
    // Onto the processor beside it: it stays.
    [InlineData(700, 170, 500, 120)]
    // Off the board's right edge: it stays.
    [InlineData(1580, 450, 500, 120)]
    // Ten units along, over its own old frame.
    [InlineData(560, 170, 510, 120)]
    public void ADraggedPartMovesOnlyWhereItFits(int toX, int toY, float expectedX, float expectedY)
    {
        var board = RenderEngineBoard();
        var processor = Game.PlayerShip.GetMainframe(MenuId.Tab_Mainframe_Engine).Items[0];

        board.InvokeAsync(() => board.Instance.OnMouseDown(550, 170));
        board.InvokeAsync(() => board.Instance.OnMouseMove(toX, toY));
        board.InvokeAsync(() => board.Instance.OnMouseUp(toX, toY));

        Assert.True(processor.IsSelected);
        Assert.Equal(new PointF(expectedX, expectedY), processor.Position);
    }

    [Fact]
    public void APartDraggedFromTheListIsPlacedAndCounted()
    {
        var board = RenderEngineBoard();
        var mainframe = Game.PlayerShip.GetMainframe(MenuId.Tab_Mainframe_Engine);
        var list = Render<ItemListComponent>(p => p.Add(x => x.Mainframe, mainframe));

        // The Cooling icon, then the third fan: Framework Cooling C03. Outside an svg the markup
        // reads the icons as img.
        list.FindAll("img")[4].Click();
        list.FindAll("g").Where(g => g.HasAttribute("blazor:onpointerdown")).ElementAt(2).PointerDown();
        board.InvokeAsync(() => board.Instance.OnMouseMove(150, 300));
        board.InvokeAsync(() => board.Instance.OnMouseUp(150, 300));

        var fan = mainframe.Items.Last();
        Assert.Equal(ItemId.Framework_Cooling_C03, fan.ItemTypeId);
        Assert.Equal(new PointF(100, 250), fan.Position);
        Assert.Equal(5, mainframe.Groups.Count);

        // Analysis: the fan supplies 400 of the 4,200 (x1000) cooling that the parts need, 9.52 %,
        // which lights 2 of the bar's 30 cells; no power is supplied.
        list.FindAll("img")[0].Click();
        var rows = list.FindAll("g[transform^='translate(100,26)']");
        Assert.Equal(2, rows[0].QuerySelectorAll("rect[style^='fill:url(#ProgressBarGradient)']").Length);
        Assert.Empty(rows[1].QuerySelectorAll("rect[style^='fill:url(#ProgressBarGradient)']"));
        Assert.Contains("9.52%", list.Markup);
    }
}
