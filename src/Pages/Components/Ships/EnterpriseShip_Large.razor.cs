using Microsoft.AspNetCore.Components;

namespace BattelstarDistenyUI.Pages.Components.Ships
{
    public partial class EnterpriseShip_Large : ComponentBase
    {
    }
}
