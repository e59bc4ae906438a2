/*
 * Draws a clipped SVG group that holds a centred title and the caller's child content. The group
 * is shifted to the region's top-left corner, so the title and the children are laid out in
 * coordinates measured from that corner. Only the region's Left, Top and Width are read here.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Drawing;

namespace BattelstarDistenyUI.Pages.Components
{
    public class MainContentRegionComponent : LayoutComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "g");
            builder.AddAttribute(1, "id", "main-fcontent");
            // For example, Left 40 and Top 60 give "transform: translate(40px,60px)", so x = 0
            // inside the group is the region's left edge.
            builder.AddAttribute(2, "style", $"transform: translate({Region.Left}px,{Region.Top}px)");
            builder.AddAttribute(3, "clip-path", "url(#main-content-clip)");

            builder.OpenElement(4, "text");
            // Rectangle.Width is an int, so this is integer division: a width of 301 puts the
            // title's centre at x = 150.
            builder.AddAttribute(5, "x", Region.Width / 2);
            builder.AddAttribute(6, "y", "24");
            builder.AddAttribute(7, "font-size", "18");
            builder.AddAttribute(8, "font-family", "serif");
            builder.AddAttribute(9, "dominant-baseline", "middle");
            builder.AddAttribute(10, "text-anchor", "middle");
            builder.AddContent(11, Title);
            builder.CloseElement();

            builder.AddMarkupContent(12, "\r\n    ");
            // The child content comes after the title, so where they overlap it is painted over
            // the title.
            builder.AddContent(13, ChildContent);
            builder.CloseElement();
        }

        [Parameter, EditorRequired]
        public required Rectangle Region { get; set; }

        [Parameter, EditorRequired]
        public required string Title { get; set; }

        // Add parameters to accept content
        [Parameter, EditorRequired]
        public required RenderFragment ChildContent { get; set; }
    }
}
