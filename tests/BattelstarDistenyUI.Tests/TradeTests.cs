/*
 * Runs TradeService buys and sells between a newly generated ship and Argan's second factory,
 * without rendering. The ship starts with 15,000 money, 1,000 iron ore and 5,000 energy cells. The
 * factory's stocks start at 2,500.
 */
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.Generators;
using BattelstarDistenyUI.Models.SpaceObjects;
using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Tests;

public class TradeTests
{
    /// <summary>
    /// xUnit builds a new TradeTests for each test, so the ship and the factory start fresh every
    /// time.
    /// </summary>
    private readonly SpaceShip ship = SpaceShipGenerator.CreateSpaceShip("Enterprise NCC-1701", "Enterprise", SpaceShipGenerator.SpaceShipType.Enterprise);
    // Iron Min -VX02-: makes Iron Ore from Energy Cells, each stock at 2,500 of 5,000.
    private readonly SpaceFactory factory = new GalaxyMapGenerator().GenerateGalaxyMap().Sectors[GalaxySectorName.Argan].SpaceFactoryList[1];

    private TradeService Trade(ItemId itemId, TradeService.ActionType action, int quantity)
    {
        // A trade may start the factory's production, which runs on as in the game: xunit is not
        // to wait for it.
        SynchronizationContext.SetSynchronizationContext(null);
        var trade = new TradeService(ship, factory, itemId, action, new ItemGenerator());
        trade.ItemQty = quantity;
        return trade;
    }

    [Fact]
    public void BuyingMovesStockToTheShipForItsPrice()
    {
        var trade = Trade(ItemId.Iron_Ore, TradeService.ActionType.Buy, 100);

        Assert.True(trade.ExecuteTrade());

        Assert.Equal(1100, ship.Container.ItemQty(ItemId.Iron_Ore));
        // Buying takes the quantity out of the factory's output stock, from 2,500 down to 2,400.
        Assert.Equal(2400, factory.OutputContainers[ItemId.Iron_Ore].Quantity);
        // Half full: halfway between the prices 5 and 1.
        Assert.Equal(15000 - 100 * 3, ship.MoneyAmount);
    }

    [Fact]
    public void SellingMovesCargoToTheFactoryForItsPrice()
    {
        var stationMoney = factory.MoneyAmount;
        var trade = Trade(ItemId.Energy_Cells, TradeService.ActionType.Sell, 500);

        Assert.True(trade.ExecuteTrade());

        Assert.Equal(4500, ship.Container.ItemQty(ItemId.Energy_Cells));
        // Less the inputs of the cycle that the sale started: 5 cells times the Medium size.
        Assert.Equal(2500 + 500 - 5 * 5, factory.InputContainers[ItemId.Energy_Cells].Quantity);
        // Selling pays 80 per energy cell, so the ship gains 40,000 and the factory loses the same
        // amount.
        Assert.Equal(15000 + 500 * 80, ship.MoneyAmount);
        Assert.Equal(stationMoney - 500 * 80, factory.MoneyAmount);
    }

    [Theory]
    [InlineData(0, 15000, 20000, "Selected Qty must be larger than zero.")]
    [InlineData(2501, 15000, 20000, "Selected Qty is more than station max available quantity [2,500]")]
    [InlineData(100, 15000, 10100, "Selected Qty is more than the ship available capacity [64]")]
    // 101 money buys 33.7 units at 3: 33 whole units.
    [InlineData(34, 101, 20000, "Selected Qty cost more than we can afford [33]")]
    public void ATradePastItsLimitsIsRefusedAndChangesNothing(int quantity, double money, int capacity, string reason)
    {
        // Each case breaks one limit: a zero quantity, more than the 2,500 in stock, more than the
        // 64 units of free room in the 10,100-unit hold, or more than 101 money buys at price 3.
        ship.MoneyAmount = money;
        ship.Container.MaxCapacity = capacity;
        var trade = Trade(ItemId.Iron_Ore, TradeService.ActionType.Buy, quantity);

        Assert.False(trade.ExecuteTrade());

        Assert.Equal(reason, trade.ValidationReason);
        // Even a refused trade still computes the price and the maximum quantity, and the money,
        // the cargo and the factory stock stay as they were.
        Assert.Equal(3, trade.ItemPrice);
        Assert.True(trade.ItemMaxQty > 0);
        Assert.Equal(money, ship.MoneyAmount);
        Assert.Equal(1000, ship.Container.ItemQty(ItemId.Iron_Ore));
        Assert.Equal(2500, factory.OutputContainers[ItemId.Iron_Ore].Quantity);
    }

    [Fact]
    public void BuyingFromAFullOutputLetsTheFactoryProduceAgain()
    {
        // A full output of 5,000 keeps TryToStartProduction from starting; buying 100 frees room,
        // and production starts again.
        factory.OutputContainers[ItemId.Iron_Ore].Quantity = 5000;
        factory.TryToStartProduction();
        Assert.False(factory.IsProducing);

        Assert.True(Trade(ItemId.Iron_Ore, TradeService.ActionType.Buy, 100).ExecuteTrade());

        Assert.True(factory.IsProducing);
    }
}
