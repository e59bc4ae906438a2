/*
 * Starts the WebAssembly app: it mounts App on #app and HeadOutlet after head, registers the
 * services the components inject, then runs the host.
 */
using BattelstarDistenyUI;
using BattelstarDistenyUI.Models;
using BattelstarDistenyUI.Models.Factories;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

// Relative request paths resolve against the address the app is served from.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
// One GalaxyService for the app: it holds the running game.
builder.Services.AddSingleton<GalaxyService>();
builder.Services.AddSingleton<DragDropService>();
builder.Services.AddSingleton<ItemGenerator>();
builder.Services.AddScoped<SymbolService>();

await builder.Build().RunAsync();
