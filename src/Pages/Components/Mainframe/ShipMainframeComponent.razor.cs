/*
 * Hosts a BoardComponent for the player ship's mainframe chosen by MenuId, fetched from
 * GalaxyService on every render, and keeps a reference to the board. The UpdateMainframe callback
 * is created with this component as receiver, so invoking it makes Blazor re-render this host,
 * which fetches the mainframe again.
 */
using BattelstarDistenyUI.Models;
using static BattelstarDistenyUI.Models.Factories.MenuServices;
using BattelstarDistenyUI.Pages.Components.Mainframe;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Mainframe;
public class ShipMainframeComponent: ComponentBase
{
    [Parameter]
    public MenuId MenuId { get; set;}
    private BoardComponent boardComponent;    

    [Inject] private GalaxyService galaxyService { get; set; }

    private void UpdateMainframe()
    {
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BoardComponent>(0);
        builder.AddComponentParameter(1, "Mainframe", galaxyService.PlayerShip.GetMainframe(MenuId));
        builder.AddComponentParameter(2, "UpdateMainframe", EventCallback.Factory.Create<string>(this, UpdateMainframe));
        builder.AddComponentReferenceCapture(3, component => boardComponent = (BoardComponent)component);
        builder.CloseComponent();
    }
}
