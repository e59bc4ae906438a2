/*
 * Implements IJSRuntime for tests. localStorage.setItem writes into a dictionary and getItem reads
 * it back, giving null for an unknown key. Every other call returns the default of its type.
 */
using Microsoft.JSInterop;

namespace BattelstarDistenyUI.Tests;

/// <summary>
/// The browser's localStorage kept in memory; every other JS call does nothing.
/// </summary>
public class MemoryStorageJSRuntime : IJSRuntime
{
    private readonly Dictionary<string, string> storage = new();

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
    {
        if (identifier == "localStorage.setItem")
            storage[(string)args![0]!] = (string)args[1]!;
        if (identifier == "localStorage.getItem")
            return new((TValue)(object)storage.GetValueOrDefault((string)args![0]!)!);
        return new(default(TValue)!);
    }

    /// <summary>
    /// The cancellable overload ignores the token and uses the same dispatch.
    /// </summary>
    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) =>
        InvokeAsync<TValue>(identifier, args);
}
