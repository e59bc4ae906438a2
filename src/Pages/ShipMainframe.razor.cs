/*
 * Declares a component class with no members of its own.
 */
using Microsoft.AspNetCore.Components;

namespace BattelstarDistenyUI.Pages
{
    public class ShipMainframe : ComponentBase
    {
    }
}
