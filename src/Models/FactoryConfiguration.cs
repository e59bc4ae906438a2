/*
 * Describes a production recipe: item quantities consumed and produced, keyed by item id, plus a
 * production time in seconds and a size. Both lists start empty after construction.
 */
using System.Collections.Generic;

using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Models;
public class FactoryConfiguration
{
    public FactoryConfiguration()
    {
        InputList = new Dictionary<ItemId, int>();
        OutputList = new Dictionary<ItemId, int>();
    }
    public Dictionary<ItemId,int> InputList { get; set; }
    public Dictionary<ItemId,int> OutputList { get; set; }
    public double TimeToProduceInSeconds { get; set; }
    public int FactorySize { get; set; }
}
