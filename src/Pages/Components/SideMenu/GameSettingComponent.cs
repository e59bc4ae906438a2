/*
 * Renders the Settings side panel as SVG: a heading, a white rule and one clickable row per entry
 * in ToggleSettingsItems. Each row shows a checkbox icon, its label and an icon that reflects the
 * setting's state. ToggleSettingsItems is a snapshot of galaxyService.Settings that InitSettings
 * builds, first in OnInitialized and again after every click. A click runs ToggleSetting with the
 * row's label, which flips the matching flag on galaxyService.Settings, rebuilds the snapshot and
 * requests a new render.
 */
using BattelstarDistenyUI.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Security.AccessControl;

namespace BattelstarDistenyUI.Pages.Components.SideMenu;

public class GameSettingComponent: ComponentBase
{
    /// <summary>
    /// Icon file names, without folder or extension, for the two checkbox states. GetCheckBoxIcon
    /// turns them into a path.
    /// </summary>
    private const string UnChecked = "check_box_outline_blank";
    private const string Checked = "check_box";
    [Inject]
    private GalaxyService galaxyService { get; set; }
    
    /// <summary>
    /// Each entry maps a label to (current value, icon when on, icon when off). The label also
    /// serves as the key that ToggleSetting switches on.
    /// </summary>
    private Dictionary<string, (bool,string,string)> ToggleSettingsItems;
    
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
        __builder.AddContent(8, "Settings");
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n");
        __builder.OpenElement(10, "rect");
        __builder.AddAttribute(11, "x", "0");
        __builder.AddAttribute(12, "y", "40");
        __builder.AddAttribute(13, "width", galaxyService.Layout.SideContentRegion.Width);
        __builder.AddAttribute(14, "height", "2");
        __builder.AddAttribute(15, "fill", "white");
        __builder.CloseElement();
        foreach (var item in ToggleSettingsItems.Keys.Select((Key, Index) => new { Key, Index }))
        {
            __builder.OpenElement(16, "g");
            // Rows are 46px apart from y=50, so the third entry (Index 2) sits at 142px.
            __builder.AddAttribute(17, "style", "transform: translate(20px," + (50 + item.Index * 46).ToString() + "px)");
            // The lambda captures the current loop item, so each row passes its own label to
            // ToggleSetting.
            __builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleSetting(item.Key)));
            __builder.AddAttribute(19, "class", "menux-item");
            __builder.AddAttribute(20, "clip-path", "url(#menu-item-clip)");
            __builder.OpenElement(21, "rect");
            __builder.AddAttribute(22, "width", galaxyService.Layout.MenuItem.Width);
            __builder.AddAttribute(23, "height", galaxyService.Layout.MenuItem.Height);
            __builder.AddAttribute(24, "rx", "6");
            __builder.AddAttribute(25, "ry", "6");
            __builder.AddAttribute(26, "filter", "url(#blue-glow)");
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n        ");
            __builder.OpenElement(28, "image");
            __builder.AddAttribute(29, "x", "8");
            __builder.AddAttribute(30, "y", "4");
            // Item1 is the stored on/off value, so the checkbox shows the state captured when the
            // snapshot was last built.
            __builder.AddAttribute(31, "href", GetCheckBoxIcon(ToggleSettingsItems[item.Key].Item1));
            __builder.AddAttribute(32, "height", "26");
            __builder.AddAttribute(33, "width", "26");
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\r\n        ");
            __builder.OpenElement(35, "text");
            __builder.AddAttribute(36, "x", "42");
            __builder.AddAttribute(37, "y", "20");
            __builder.AddAttribute(38, "font-size", "24");
            __builder.AddAttribute(39, "font-family", "serif");
            __builder.AddAttribute(40, "dominant-baseline", "middle");
            __builder.AddContent(41, item.Key);
            __builder.CloseElement();
            __builder.AddMarkupContent(42, "\r\n        ");
            __builder.OpenElement(43, "image");
            __builder.AddAttribute(44, "x", "300");
            __builder.AddAttribute(45, "y", "4");
            __builder.AddAttribute(46, "href", GetSettingIcon(ToggleSettingsItems[item.Key]));
            __builder.AddAttribute(47, "height", "26");
            __builder.AddAttribute(48, "width", "26");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// For true this yields "images/icons/check_box.svg"; for false it yields
    /// "images/icons/check_box_outline_blank.svg".
    /// </summary>
    private string GetCheckBoxIcon(bool value) => "images/icons/"+ (value ? GameSettingComponent.Checked : GameSettingComponent.UnChecked) +".svg";
    

    /// <summary>
    /// Picks the on or off icon name from the entry. For Sound switched off it yields
    /// "images/icons/volume_off.svg".
    /// </summary>
    private string GetSettingIcon((bool value, string IconEnable ,string IconDisable) setting) => "images/icons/"+ (setting.value ? setting.IconEnable : setting.IconDisable) +".svg";
    

    /// <summary>
    /// The cases must match the dictionary labels exactly. A label with no case changes no setting
    /// but still rebuilds the snapshot and re-renders.
    /// </summary>
    private void ToggleSetting(string item)
    {
        switch (item)
        {
            case "Sound":
                galaxyService.Settings.SoundOn = !galaxyService.Settings.SoundOn;
                break;
            case "Music":
                galaxyService.Settings.MusicOn = !galaxyService.Settings.MusicOn;
                break;
            case "Menu On Left":
                galaxyService.Settings.SideMenuOnLeft = !galaxyService.Settings.SideMenuOnLeft;
                break;
        }
        // The tuples hold copies of the bool values. Without rebuilding the dictionary, the row
        // icons would keep showing the state from before the toggle.
        InitSettings();
        StateHasChanged();
    }
    private void InitSettings()
    {
        ToggleSettingsItems = new Dictionary<string, (bool,string, string)>()
        {
            ["Sound"] = (galaxyService.Settings.SoundOn, "volume_up", "volume_off"),
            ["Music"] = (galaxyService.Settings.MusicOn, "music_note","music_off"),
            ["Menu On Left"] = (galaxyService.Settings.SideMenuOnLeft, "format_image_left", "format_image_right"),
        };
    }
    /// <summary>
    /// Must run before the first render, since BuildRenderTree enumerates ToggleSettingsItems
    /// without a null check.
    /// </summary>
    protected override void OnInitialized()
    {
        InitSettings();
    }
}
