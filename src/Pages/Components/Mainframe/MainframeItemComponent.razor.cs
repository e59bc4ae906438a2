/*
 * Draws one mainframe item as an SVG image at its stored position and size, with a text label at
 * the same point showing that position. The image's class gains "mainframeItemSelected" while the
 * item's IsSelected flag is set. Refresh calls StateHasChanged, so code holding a reference can
 * re-render the item after changing it.
 */
using BattelstarDistenyUI.Models.Mainframe;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Mainframe;
public class MainframeItemComponent: ComponentBase
{
    [Parameter]
    public required MainframeItem MainframeItem { get; set; }

    private string SelectedClass
    {
        get{
            if(!MainframeItem.IsSelected)
                return string.Empty;
            
            return "mainframeItemSelected";
        }
    }

    public void Refresh()
    {
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "image");
        builder.AddAttribute(1, "id", MainframeItem.Id);
        builder.AddAttribute(2, "href", MainframeItem.Item.Image);
        builder.AddAttribute(3, "class", "true " + SelectedClass);
        builder.AddAttribute(4, "x", MainframeItem.Position.X);
        builder.AddAttribute(5, "y", MainframeItem.Position.Y);
        // Dimensions may be null; the null-conditional then passes null for both width and height.
        builder.AddAttribute(6, "width", MainframeItem.Item.Dimensions?.Width);
        builder.AddAttribute(7, "height", MainframeItem.Item.Dimensions?.Height);
        builder.CloseElement();
        builder.AddMarkupContent(8, "\r\n");

        builder.OpenElement(9, "text");
        builder.AddAttribute(10, "x", MainframeItem.Position.X);
        builder.AddAttribute(11, "y", MainframeItem.Position.Y);
        builder.AddContent(12, MainframeItem.Position);
        builder.CloseElement();
    }
}
