/*
 * Renders a read-only Profile panel in the same style as the other side menus: a centred heading
 * over a white rule, then one row per ProfileItems entry with an icon, the entry's label and its
 * value. OnInitialized fills ProfileItems once with fixed values rather than reading them from
 * galaxyService, which supplies only layout sizes here. The rows carry no click handler, so
 * nothing in the panel changes after the first render.
 */
using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Security.AccessControl;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;


public class ProfileComponent: ComponentBase
{
    [Inject]
    private GalaxyService galaxyService { get; set; }

    /// <summary>
    /// Maps each row label to the text shown beside it and to the icon name drawn at its left.
    /// </summary>
    private Dictionary<string, (string value, string Icon)> ProfileItems;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "text");
        __builder.AddAttribute(1, "x", galaxyService.Layout.SideContentRegion.Width / 2);
        __builder.AddAttribute(2, "y", "24");
        __builder.AddAttribute(3, "font-size", "28");
        __builder.AddAttribute(4, "font-family", "serif");
        __builder.AddAttribute(5, "dominant-baseline", "middle");
        __builder.AddAttribute(6, "text-anchor", "middle");
        __builder.AddAttribute(7, "fill", "white");
        __builder.AddContent(8, "Profile");
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n");
        __builder.OpenElement(10, "rect");
        __builder.AddAttribute(11, "x", "0");
        __builder.AddAttribute(12, "y", "40");
        __builder.AddAttribute(13, "width", galaxyService.Layout.SideContentRegion.Width);
        __builder.AddAttribute(14, "height", "2");
        __builder.AddAttribute(15, "fill", "white");
        __builder.CloseElement();
        // Deconstructs each key and its position. Rows stack 46px apart from y=50, so the first
        // entry sits at 50px.
        foreach ((string Key, int Index) in ProfileItems.Keys.Select((string Key, int Index) => (Key, Index)))
        {
            __builder.OpenElement(16, "g");
            __builder.AddAttribute(17, "style", "transform: translate(20px," + (50 + Index * 46).ToString() + "px)");
            __builder.AddAttribute(18, "class", "menux-item");
            __builder.AddAttribute(19, "clip-path", "url(#menu-item-clip)");
            __builder.OpenElement(20, "rect");
            __builder.AddAttribute(21, "width", galaxyService.Layout.MenuItem.Width);
            __builder.AddAttribute(22, "height", galaxyService.Layout.MenuItem.Height);
            __builder.AddAttribute(23, "rx", "6");
            __builder.AddAttribute(24, "ry", "6");
            __builder.AddAttribute(25, "filter", "url(#blue-glow)");
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n        ");
            __builder.OpenElement(27, "image");
            __builder.AddAttribute(28, "x", "8");
            __builder.AddAttribute(29, "y", "4");
            // The icon name is expanded to images/icons/<Icon>.svg.
            __builder.AddAttribute(30, "href", "images/icons/" + ProfileItems[Key].Icon + ".svg");
            __builder.AddAttribute(31, "height", "26");
            __builder.AddAttribute(32, "width", "26");
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "\r\n        ");
            __builder.OpenElement(34, "text");
            __builder.AddAttribute(35, "x", "42");
            __builder.AddAttribute(36, "y", "20");
            __builder.AddAttribute(37, "font-size", "24");
            __builder.AddAttribute(38, "font-family", "serif");
            __builder.AddAttribute(39, "dominant-baseline", "middle");
            __builder.AddContent(40, Key);
            __builder.CloseElement();
            __builder.AddMarkupContent(41, "\r\n        ");
            // The value column starts at x=220, leaving room for the label that begins at x=42.
            __builder.OpenElement(42, "text");
            __builder.AddAttribute(43, "x", "220");
            __builder.AddAttribute(44, "y", "20");
            __builder.AddAttribute(45, "font-size", "24");
            __builder.AddAttribute(46, "font-family", "serif");
            __builder.AddAttribute(47, "dominant-baseline", "middle");
            __builder.AddContent(48, ProfileItems[Key].value);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
    /// <summary>
    /// Builds the dictionary that BuildRenderTree reads. It holds a single fixed entry, so the
    /// panel shows one row.
    /// </summary>
    private void InitSettings()
    {
        ProfileItems = new Dictionary<string, (string value, string Icon)>()
        {
            ["Captain Name:"] = ("Orion", "person"),
        };
    }
    /// <summary>
    /// Must run before the first render, since BuildRenderTree enumerates ProfileItems without a
    /// null check.
    /// </summary>
    protected override void OnInitialized()
    {
        InitSettings();
    }
}
