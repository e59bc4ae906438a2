using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;

namespace BattelstarDistenyUI.Pages.Components.Ships
{
    public partial class AlienShip : ComponentBase
    {
    }
}
