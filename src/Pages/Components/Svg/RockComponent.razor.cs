/*
 * Renders only a fixed heading with the component's name. It takes no parameters and draws no SVG
 * shapes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BattelstarDistenyUI.Pages.Components.Svg
{
    public class RockComponent : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>RockComponent</h3>");
        }
    }
}
