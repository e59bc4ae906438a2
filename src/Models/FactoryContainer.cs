/*
 * Holds a stock of one item kind up to a cap. Add clamps the result to MaxQuantity and Remove
 * clamps it at zero, so any excess is dropped without error. The constructor stores the quantity
 * as given, without clamping.
 */
using System;

using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Models;
public class FactoryContainer
{
    public FactoryContainer(ItemId itemId, int quantity, int maxQuantity)
    {
        Quantity = quantity;
        MaxQuantity = maxQuantity;
        ItemId = itemId;
    }
    public int Quantity { get; set; }
    public int MaxQuantity { get; set; }
    public ItemId ItemId {get;set;}
    /// <summary>
    /// Replaces each underscore in the enum member's name with a space, so a member spelled A_B
    /// shows as "A B".
    /// </summary>
    public string ItemName
    {
        get{
            return ItemId.ToString().Replace("_", " ");
        }
    }

    public void Add(int quantity)
    {
        Quantity += quantity;
        if(Quantity> MaxQuantity)
        {
            Quantity= MaxQuantity;
        }
    }
    public void Remove(int quantity)
    {
        Quantity -= quantity;

        if (Quantity < 0)
        {
            Quantity = 0;
        }
    }
}
