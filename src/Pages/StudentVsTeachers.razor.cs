/*
 * Page at /StudentVsTeachers that sets the browser title and writes fixed markup. The markup has
 * two headings and a map container holding three moving elements: one is a small SVG of a circle
 * and a bar, the other two are scaled-down walker divs. All of it is static, so every render
 * produces the same output. The b- attribute on each element is the one Blazor CSS isolation adds,
 * so the page's scoped styles match these elements.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using Microsoft.JSInterop.Infrastructure;


namespace BattelstarDistenyUI.Pages
{
    [Route("/StudentVsTeachers")]
    public class StudentVsTeachers : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // PageTitle takes its text as ChildContent, so the title is passed as a render
            // fragment that writes it through the inner titleBuilder.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(2, "StudentVsTeachers - Tower Defense");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            builder.AddMarkupContent(4, "<h3 b-jx6pyscc7r>StudentVsTeachers</h3>\r\n");
            builder.AddMarkupContent(5, "<h4 b-jx6pyscc7r>Tower Defense</h4>\r\n\r\n");
            // The speed1 and speed2 classes and the inline scale(.35) are the only differences
            // between the moving elements. Both walkers are drawn at 35% of their size.
            builder.AddMarkupContent(6,
                "<div id=\"map_level_1\" b-jx6pyscc7r>" +
                "<div class=\"movingElement speed2\" b-jx6pyscc7r>" +
                "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"20\" height=\"20\" viewBox=\"0 0 20 20\" b-jx6pyscc7r>" +
                "<circle cx=\"10\" cy=\"10\" r=\"10\" fill=\"blue\" b-jx6pyscc7r></circle>\r\n            " +
                "<rect x=\"0\" y=\"5\" width=\"30\" height=\"10\" fill=\"green\" b-jx6pyscc7r></rect></svg></div>\r\n    " +
                "<div class=\"movingElement speed1\" style=\"transform: scale(.35)\" b-jx6pyscc7r><div class=\"walker\" b-jx6pyscc7r></div></div>\r\n\r\n        " +
                "<div class=\"movingElement speed2\" style=\"transform: scale(.35)\" b-jx6pyscc7r><div class=\"walker\" b-jx6pyscc7r></div></div></div>");
        }
    }
}
