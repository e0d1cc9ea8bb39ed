using System.Buffers;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Connections;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.SignalR.Protocol;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Telvonex.Promun.Tests.Host;
using Xunit;

namespace Telvonex.Promun.Tests.Admin;

/// <summary>
/// A minimal browser for the admin site: opens a page over HTTP, starts its Blazor circuit over the /_blazor hub (as
/// blazor.server.js does), reads the render batches for buttons and inputs, and clicks/changes them. Each control
/// is known by its text plus the text rendered just before it (or its parent's), e.g. a setting's key or a row's id.
/// </summary>
public sealed class AdminCircuit : IAsyncDisposable
{
    readonly HubConnection _hub;
    readonly List<(int Component, string Key, ulong Handler, string Event)> _controls = [];
    readonly Dictionary<int, string> _parentContext = [], _ownText = [], _componentText = [], _inputContext = [];
    readonly List<string> _rendered = [];
    long _renderer;

    AdminCircuit(HubConnection hub) => _hub = hub;

    /// <summary>Opens <paramref name="path"/>; <paramref name="baseUri"/> is the base URI the page sees (the test server's unless given).</summary>
    public static async Task<AdminCircuit> OpenAsync(HostFactory host, string path, string? baseUri = null)
    {
        var html = await host.CreateClient().GetStringAsync(path);
        var markers = Regex.Matches(html, "<!--Blazor:(\\{\"type\".*?\\})-->").Select(m => m.Groups[1].Value);
        var server = host.Server;
        var builder = new HubConnectionBuilder().WithUrl(new Uri(server.BaseAddress, "_blazor"), o =>
        {
            o.Transports = HttpTransportType.WebSockets;
            o.SkipNegotiation = true;
            o.WebSocketFactory = (context, ct) => new ValueTask<System.Net.WebSockets.WebSocket>(server.CreateWebSocketClient().ConnectAsync(context.Uri, ct));
        });
        builder.Services.RemoveAll<IHubProtocol>();
        builder.Services.AddSingleton<IHubProtocol, BlazorPack>();
        var circuit = new AdminCircuit(builder.Build());
        circuit._hub.On<int, byte[]>("JS.RenderBatch", async (id, batch) =>
        {
            lock (circuit._controls) circuit.Read(batch);
            await circuit._hub.SendAsync("OnRenderCompleted", (long)id, null);
        });
        circuit._hub.On("JS.BeginInvokeJS", [typeof(long), typeof(string), typeof(string), typeof(int), typeof(long), typeof(int)], async a =>
        {
            var (handle, identifier, args) = ((long)a[0], (string)a[1], (string)a[2]);
            if (identifier.EndsWith("attachWebRendererInterop")) circuit._renderer = long.Parse(Regex.Match(args, "__dotNetObject\":(\\d+)").Groups[1].Value);
            // What a browser would answer: a module for import, the light theme, nothing stored.
            var result = identifier switch { "import" => $"{{\"__jsObjectId\":{handle}}}", "getSystemTheme" => "\"light\"", _ when identifier.EndsWith("getAndRemoveExistingTitle") => "\"\"", _ => "null" };
            if (handle != 0) await circuit._hub.SendAsync("EndInvokeJSFromDotNet", handle, true, $"[{handle},true,{result}]");
        });
        await circuit._hub.StartAsync();
        baseUri ??= server.BaseAddress.ToString();
        Assert.NotNull(await circuit._hub.InvokeAsync<string>("StartCircuit", baseUri, baseUri + path.TrimStart('/'), $"[{string.Join(",", markers)}]", ""));
        return circuit;
    }

    /// <summary>Clicks the first button whose own text contains <paramref name="text"/> and whose context (what the page shows before it) contains <paramref name="near"/>.</summary>
    public Task ClickAsync(string text, string near = "") => DispatchAsync("click", text, near, "{\"detail\":1}");

    /// <summary>Changes the input rendered after <paramref name="near"/> (e.g. a setting's key), in a part that also shows <paramref name="within"/>.</summary>
    public Task ChangeAsync(string near, string value, string within = "") => DispatchAsync("change", within, near, JsonSerializer.Serialize(new { value }));

    async Task DispatchAsync(string eventName, string text, string near, string eventArgs)
    {
        ulong handler = 0;
        await WaitUntilAsync(() =>
        {
            var found = _controls.FirstOrDefault(c => c.Event == eventName && c.Key.Split(" | ")[0].Contains(text) && c.Key.Contains(near));
            // The control's latest handler: a re-render may have replaced the one it was first seen with.
            handler = found.Handler == 0 ? 0 : _controls.Last(c => c.Component == found.Component && c.Key == found.Key && c.Event == eventName).Handler;
            return handler != 0;
        }, $"{eventName} '{text}' near '{near}'");
        var descriptor = JsonSerializer.Serialize(new { eventHandlerId = handler, eventName, eventFieldInfo = (object?)null });
        await _hub.SendAsync("BeginInvokeDotNetFromJS", "1", null, "DispatchEventAsync", _renderer, $"[{descriptor},{eventArgs}]");
    }

    /// <summary>Waits for a render that shows <paramref name="text"/> (a toast, a dialog).</summary>
    public Task WaitForTextAsync(string text) => WaitUntilAsync(() => _rendered.Any(s => s.Contains(text)), $"text '{text}'");

    async Task WaitUntilAsync(Func<bool> done, string what)
    {
        for (var i = 0; i < 100; i++)
        {
            lock (_controls) if (done()) return;
            await Task.Delay(100);
        }
        throw new TimeoutException($"The page never rendered {what}.");
    }

    /// <summary>
    /// A render batch (RenderBatchWriter): diffs, reference frames (20 bytes each), disposed ids, string table; offsets
    /// at the end. Element frames are (type 1, subtree length, name), text/markup (2/8, text), attribute (3, name,
    /// value, event handler id), component (4, subtree length, id); edits are (type, sibling, frame index, name).
    /// </summary>
    void Read(byte[] d)
    {
        int I(int o) => BitConverter.ToInt32(d, o);
        int n = d.Length, stringsAt = I(n - 4), framesAt = I(n - 16), diffsAt = I(n - 20);
        var strings = new List<string>();
        for (var p = stringsAt; p < n - 20; p += 4)
        {
            int at = I(p), length = 0, shift = 0;
            byte b;
            do { b = d[at++]; length |= (b & 0x7f) << shift; shift += 7; } while ((b & 0x80) != 0);
            strings.Add(Encoding.UTF8.GetString(d, at, length));
        }
        _rendered.AddRange(strings);
        string? S(int i) => i >= 0 && i < strings.Count ? strings[i] : null;
        var frames = Enumerable.Range(0, I(framesAt)).Select(k => framesAt + 4 + k * 20)
            .Select(o => (Type: I(o), A: I(o + 4), B: I(o + 8), Handler: BitConverter.ToUInt64(d, o + 12))).ToList();

        for (var di = 0; di < I(diffsAt); di++)
        {
            int at = I(diffsAt + 4 + di * 4), component = I(at);
            var recent = new List<string>();
            for (var e = 0; e < I(at + 4); e++)
            {
                int edit = at + 8 + e * 16, type = I(edit), index = I(edit + 8);
                if (index >= frames.Count) continue;
                if (type == 1) Scan(component, index, recent);
                if (type == 3 && frames[index].Handler != 0)   // a changed attribute: a new handler for the same control
                {
                    var name = S(frames[index].A);
                    if (name == "onclick" && _componentText.TryGetValue(component, out var key)) _controls.Add((component, key, frames[index].Handler, "click"));
                    if (name == "onchange" && _inputContext.TryGetValue(component, out var near)) _controls.Add((component, near, frames[index].Handler, "change"));
                }
            }
            if (recent.Count > 0) _ownText.TryAdd(component, string.Join(" ", recent));
        }

        void Scan(int component, int start, List<string> recent)
        {
            var end = start + (frames[start].Type is 1 or 4 ? Math.Max(1, frames[start].A) : 1);
            for (var k = start; k < end && k < frames.Count; k++)
            {
                var f = frames[k];
                if (f.Type is 2 or 8 || f.Type == 3 && S(f.A) == "title") recent.Add(S(f.Type == 3 ? f.B : f.A) ?? "");
                // A child's context: what its parent showed before it, or (inserted later on its own) all the parent shows.
                if (f.Type == 4) _parentContext[f.B] = recent.Count > 0 ? string.Join(" ", recent)
                    : _ownText.GetValueOrDefault(component) ?? _parentContext.GetValueOrDefault(component, "");
                if (f.Type != 1) continue;
                var attributes = frames.Skip(k + 1).TakeWhile(a => a.Type == 3).ToList();
                if (S(f.B) == "button")
                {
                    var text = string.Join(" ", frames.Skip(k + 1).Take(f.A - 1).Where(t => t.Type is 2 or 8 || t.Type == 3 && S(t.A) == "aria-label")
                        .Select(t => S(t.Type == 3 ? t.B : t.A)));
                    var key = $"{text} | {_parentContext.GetValueOrDefault(component, "")} {string.Join(" ", recent)}";
                    _componentText[component] = key;
                    var click = attributes.FirstOrDefault(a => S(a.A) == "onclick");
                    if (click.Handler != 0) _controls.Add((component, key, click.Handler, "click"));
                }
                if (S(f.B) is "input" or "select" or "textarea")
                {
                    var context = string.Join(" ", recent);
                    _inputContext[component] = context;
                    var change = attributes.FirstOrDefault(a => S(a.A) == "onchange");
                    if (change.Handler != 0) _controls.Add((component, context, change.Handler, "change"));
                }
            }
        }
    }

    public async ValueTask DisposeAsync() => await _hub.DisposeAsync();

    /// <summary>The hub protocol Blazor's circuit hub speaks: MessagePack under the name "blazorpack".</summary>
    sealed class BlazorPack : IHubProtocol
    {
        readonly MessagePackHubProtocol _inner = new();
        public string Name => "blazorpack";
        public int Version => _inner.Version;
        public TransferFormat TransferFormat => _inner.TransferFormat;
        public bool IsVersionSupported(int version) => _inner.IsVersionSupported(version);
        public ReadOnlyMemory<byte> GetMessageBytes(HubMessage message) => _inner.GetMessageBytes(message);
        public bool TryParseMessage(ref ReadOnlySequence<byte> input, IInvocationBinder binder, out HubMessage message) => _inner.TryParseMessage(ref input, binder, out message!);
        public void WriteMessage(HubMessage message, IBufferWriter<byte> output) => _inner.WriteMessage(message, output);
    }
}
