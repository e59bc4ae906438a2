using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.JavaScriptObjects;
using Bunit;
using Microsoft.Extensions.DependencyInjection;

namespace BattelstarDistenyUI.Tests;

/// <summary>
/// The services as Program.cs registers them, with the JS calls answered: the map's SVG is shown
/// at its own size, so client coordinates are sector coordinates.
/// </summary>
public abstract class GameTestContext : BunitContext
{
    protected GameTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.Setup<ViewBox>("getSvgViewBox", "svgCanvas").SetResult(new ViewBox(0, 0, 1600, 1000));
        JSInterop.Setup<BoundingClientRect>("getBoundingBox", "svgCanvas").SetResult(new BoundingClientRect(0, 0, 1600, 1000));
        Services.AddSingleton<GalaxyService>();
        Services.AddSingleton<DragDropService>();
        Services.AddSingleton<ItemGenerator>();
    }

    protected GalaxyService Game => Services.GetRequiredService<GalaxyService>();
}
