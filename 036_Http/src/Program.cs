/*
 * Parses the command line, then builds an ASP.NET Core host on one local address and port. The
 * host serves an MCP endpoint at /mcp with four tool classes, plus four POST endpoints that drive
 * one shared RapiManager. Each request passes the security middleware, then CORS, then routing. If
 * parsing fails, the process ends before any host exists and writes the parser's message to
 * standard error.
 */
using EvleNor.ModelSnapshot;
using EvleNor.ModelView;
using EvleNor.Results;
using JalteZa.Http;
using JalteZa.Tools;

// The JalteZa MCP server: read-only MCP access to the results, the Report Preview and the model
// snapshot of the project that JalvaVex calculates into the results folder.
if (!CommandLineOptions.TryParseArgs(args, out var options) || options is null)
{
    Console.Error.WriteLine(CommandLineOptions.StartupFailureMessage);
    return CommandLineOptions.StartupFailureExitCode;
}

int port = options.HttpPort!.Value;
string resultsFolder = options.ResultsFolder!;
var originPolicy = OriginPolicy.Create(port, options.AllowedOrigins);

// The arguments are the server's own flags, not ASP.NET Core configuration.
var builder = WebApplication.CreateBuilder();
builder.WebHost.UseUrls($"http://{NetworkConstants.LocalhostIpAddress}:{port}");
builder.Services.AddSingleton(options);
builder.Services.AddSingleton<RapiManager>();
builder.Services.AddSingleton<ModelStore>();
// A factory is needed because the job manager also takes the results folder and the timeout; as a
// singleton it is built once, on first request.
builder.Services.AddSingleton(services => new ModelSnapshotJobManager(
    services.GetRequiredService<ModelStore>(), resultsFolder, options.ModelSnapshotTimeout));
builder.Services.AddSingleton<RejectedOriginLogger>();
builder.Services.AddCors(cors => cors.AddDefaultPolicy(policy => policy
    .WithOrigins(originPolicy.ConfiguredBrowserOrigins.ToArray())
    .WithMethods(RapiCorsDefaults.AllowedMethods)
    .WithHeaders(RapiCorsDefaults.AllowedHeaders)
    .WithExposedHeaders(RapiCorsDefaults.ExposedHeaders)));
builder.Services.AddMcpServer(mcp => mcp.ServerInstructions = McpServerInstructions.Text)
    .WithHttpTransport()
    .WithTools<RapiTool>()
    .WithTools<ReportPreviewTool>()
    .WithTools<ModelSnapshotTool>()
    .WithTools<ModelViewTool>();

var app = builder.Build();
// Middleware runs in the order it is added, so this check sees each request before CORS and before
// /mcp or the POST routes.
app.UseRapiSecurityMiddleware(originPolicy, new HostPolicy(port), app.Services.GetRequiredService<RejectedOriginLogger>());
app.UseCors();
app.MapMcp("/mcp");

var rapi = app.Services.GetRequiredService<RapiManager>();

// JalvaVex selects the calculated project by id; a null id releases the selection.
async Task<IResult> SelectProject(int? projectId, CancellationToken cancellationToken)
{
    if (projectId is null)
    {
        await rapi.DeselectProjectAsync(cancellationToken);
        return Results.Ok(new { selected = false });
    }
    // The list of available projects is returned even when selected is false, so the caller can
    // see which ids exist.
    var (selected, available) = await rapi.TrySelectProjectByIdAfterRefreshAsync(resultsFolder, projectId.Value, cancellationToken);
    return Results.Ok(new
    {
        selected,
        projectId,
        availableProjects = available.Select(p => new { projectId = p.ProjectId, projectName = p.ProjectName }),
    });
}

app.MapPost("/select-project", (SelectProjectIdRequest request, CancellationToken cancellationToken) =>
    SelectProject(request.ProjectId, cancellationToken));
app.MapPost("/select-project-by-name", (SelectProjectRequest request, CancellationToken cancellationToken) =>
{
    // The name must match exactly, with case; the first project found wins. No match gives 404 and
    // leaves the current selection unchanged.
    var project = ProjectDiscovery.DiscoverProjects(resultsFolder).FirstOrDefault(p => p.ProjectName == request.ProjectName);
    return project is null
        ? Task.FromResult(Results.NotFound(new { selected = false, request.ProjectName }))
        : SelectProject(project.ProjectId, cancellationToken);
});
app.MapPost("/calculation-started", async (CancellationToken cancellationToken) =>
{
    await rapi.InitializeAsync(resultsFolder, cancellationToken);
    return Results.Ok();
});
app.MapPost("/results-deleted", async (CancellationToken cancellationToken) =>
{
    await rapi.MarkResultsDeletedAsync(cancellationToken);
    return Results.Ok();
});

// Blocks until the host stops; the process then exits with 0.
app.Run();
return 0;
