/*
 * Declares an empty component class with no parameters or logic.
 */
using Microsoft.AspNetCore.Components;

namespace BattelstarDistenyUI.Pages.Components.Ships
{
    public class Rocks : ComponentBase
    {
    }
}
