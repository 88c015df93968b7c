/*
 * Runs the server for a test class. InitializeAsync picks a free loopback port, starts JalteZa.dll
 * through dotnet over the TestData results folder, waits until the port accepts connections, and
 * only then connects the MCP client. DisposeAsync closes the client before killing the process.
 * Tests reach the server through PostAsync for plain JSON endpoints and through CallAsync for MCP
 * tools.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using ModelContextProtocol.Client;
using ModelContextProtocol.Protocol;
using Xunit;

namespace Results.Tests;

/// <summary>
/// Starts the MCP server (JalteZa.dll) on a free loopback port over the results folder in TestData
/// and connects an MCP client to it over HTTP.
/// </summary>
public sealed class ServerFixture : IAsyncLifetime
{
    private Process _server = null!;
    public HttpClient Http { get; } = new();
    public McpClient Client { get; private set; } = null!;
    public string BaseUrl { get; private set; } = "";

    public async Task InitializeAsync()
    {
        // Binding to port 0 lets the system choose a free port. The port number is read and the
        // listener released so the server can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        BaseUrl = $"http://127.0.0.1:{port}";

        var bin = AppContext.BaseDirectory;
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = bin, RedirectStandardOutput = true };
        foreach (var arg in new[] { "JalteZa.dll", "-tortetra-path", bin, "-results-folder", Path.Combine(bin, "TestData", "results"), "-http-port", port.ToString() })
            start.ArgumentList.Add(arg);
        _server = Process.Start(start)!;
        // Redirected standard output is read asynchronously, so the server never blocks writing to
        // a full pipe.
        _server.BeginOutputReadLine();

        // Retries every 200 ms. The exception filter lets SocketException escape once 30 seconds
        // have passed or the server has exited, which fails the fixture.
        for (var deadline = DateTime.UtcNow.AddSeconds(30); ; await Task.Delay(200))
        {
            try
            {
                using var probe = new TcpClient();
                await probe.ConnectAsync(IPAddress.Loopback, port);
                break;
            }
            catch (SocketException) when (DateTime.UtcNow < deadline && !_server.HasExited) { }
        }
        Client = await McpClient.CreateAsync(new HttpClientTransport(new HttpClientTransportOptions { Endpoint = new Uri(BaseUrl + "/mcp") }));
    }

    public async Task DisposeAsync()
    {
        await Client.DisposeAsync();
        _server.Kill();
        _server.WaitForExit();
        _server.Dispose();
        Http.Dispose();
    }

    public async Task<JsonElement> PostAsync(string path, object body)
    {
        var response = await Http.PostAsJsonAsync(BaseUrl + path, body);
        response.EnsureSuccessStatusCode();
        var text = await response.Content.ReadAsStringAsync();
        // An empty response body yields default(JsonElement), whose ValueKind is Undefined.
        return text.Length == 0 ? default : JsonDocument.Parse(text).RootElement;
    }

    /// <summary>Calls a tool and returns its JSON payload and its error flag.</summary>
    public async Task<(JsonElement Json, bool IsError)> CallAsync(string tool, object? arguments = null)
    {
        // The anonymous arguments object is serialized and read back as a dictionary, because the
        // client call takes a dictionary. Its values become JsonElement.
        var args = arguments is null
            ? null
            : JsonSerializer.Deserialize<Dictionary<string, object?>>(JsonSerializer.Serialize(arguments));
        var result = await Client.CallToolAsync(tool, args);
        // Only the first content block is read, and it must be text. IsError is nullable, and null
        // counts as no error.
        return (JsonDocument.Parse(((TextContentBlock)result.Content[0]).Text).RootElement, result.IsError == true);
    }
}
