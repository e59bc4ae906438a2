/*
 * Checks the mainframe model without rendering anything. It covers the grouping and statistics of
 * a new ship's engine board, the prefix formatting of item values, and the scaling of screen
 * points to SVG points.
 */
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.JavaScriptObjects;
using BattelstarDistenyUI.Models.Mainframe;
using static BattelstarDistenyUI.Models.Factories.MenuServices;

namespace BattelstarDistenyUI.Tests;

public class MainframeTests
{
    [Fact]
    public void DefaultBoardFormsFourGroupsAndNeedsCoolingAndPower()
    {
        var ship = SpaceShipGenerator.CreateSpaceShip("Enterprise NCC-1701", "Enterprise", SpaceShipGenerator.SpaceShipType.Enterprise);
        var board = ship.GetMainframe(MenuId.Tab_Mainframe_Engine);

        board.ResetGroups();

        Assert.Equal(4, board.Groups.Count);
        var processorGroups = board.Items.Where(x => x.MainframeType == MainframeItemProperty.Processor).Select(x => x.GroupId).Distinct();
        Assert.Single(processorGroups);
        // The processors' shared group rectangle is the union of all their regions, spanning
        // 500,120 to 900,520.
        Assert.Equal(new System.Drawing.RectangleF(500, 120, 400, 400), board.Groups[processorGroups.Single()!.Value]);

        var statistics = board.Statistics();
        // Only properties that some part needs appear, ordered by key. The default board supplies
        // neither, so Current and Percentage are zero against 4,200,000 required.
        Assert.Equal(new[] { MainframeItemProperty.Cooling, MainframeItemProperty.Power }, statistics.Select(x => x.MetricPropertyType));
        Assert.All(statistics, x =>
        {
            Assert.Equal(0, x.Current.Value);
            Assert.Equal(4_200_000, x.Required.Value);
            Assert.Equal(0, x.Percentage);
        });
    }

    [Fact]
    public void MainValuesPrintWithTheirPrefix()
    {
        Assert.Equal("400 GHz", ItemGenerator.Items[BattelstarDistenyUI.Models.Item.ItemId.Framework_Processor_P03].Properties[MainframeItemProperty.Processor].ToString());
        Assert.Equal("100 TB", ItemGenerator.Items[BattelstarDistenyUI.Models.Item.ItemId.Framework_Memory_M01].Properties[MainframeItemProperty.Memory].ToString());
    }

    [Fact]
    public void SvgLocationScalesTheScreenBoxToTheViewBox()
    {
        // The pointer at 500,245 lies 400,225 inside the 800x450 box. Doubling that to the
        // 1600x900 view box gives 800,450; the view box's origin 400,50 is not added.
        var location = Helper.GetSvgLocation(new ViewBox(400, 50, 1600, 900), new BoundingClientRect(100, 20, 800, 450), 500, 245);

        Assert.Equal((800f, 450f), location);
    }
}
