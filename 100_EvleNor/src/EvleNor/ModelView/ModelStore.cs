using System.Text.Json;

namespace EvleNor.ModelView;

/// <summary>
/// One object of the structural model snapshot, with its raw JSON.
/// </summary>
public sealed record ModelObjectEntry(string Id, string Name, string AnalysisObjectType, string RawJson);

public sealed record ModelGroup(string AnalysisObjectType, int ItemCount);

/// <summary>
/// A structural model snapshot loaded into memory: a JSON array of objects, each with
/// <c>id</c>, <c>name</c> and <c>analysisObjectType</c> (its group). Array elements without an
/// id or a group are skipped. Groups and items keep their first-occurrence file order.
/// </summary>
public sealed class LoadedModel
{
    private readonly List<ModelObjectEntry> _entries = new();
    private readonly Dictionary<string, List<ModelObjectEntry>> _groups = new(StringComparer.Ordinal);
    private readonly Dictionary<string, ModelObjectEntry> _byId = new(StringComparer.OrdinalIgnoreCase);

    public string ModelFile { get; }
    public DateTime LoadedAt { get; } = DateTime.UtcNow;
    public int TotalObjects => _entries.Count;
    public int SkippedObjects { get; }

    public LoadedModel(string modelFile)
    {
        ModelFile = Path.GetFileName(modelFile);
        using var doc = JsonDocument.Parse(File.ReadAllBytes(modelFile));
        foreach (var element in doc.RootElement.EnumerateArray())
        {
            string? Text(string name) =>
                element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String
                    ? value.GetString()
                    : null;
            var (id, group) = (Text("id"), Text("analysisObjectType"));
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(group) || _byId.ContainsKey(id))
            {
                SkippedObjects++;
                continue;
            }
            var entry = new ModelObjectEntry(id, Text("name") ?? string.Empty, group, element.GetRawText());
            _entries.Add(entry);
            _byId[id] = entry;
            if (!_groups.TryGetValue(group, out var items))
                _groups[group] = items = new List<ModelObjectEntry>();
            items.Add(entry);
        }
    }

    public IReadOnlyList<ModelGroup> GetGroups() => _groups.Select(g => new ModelGroup(g.Key, g.Value.Count)).ToList();

    /// <summary>Items of a group, or null when the model has no such group.</summary>
    public IReadOnlyList<ModelObjectEntry>? GetGroupItems(string analysisObjectType) =>
        _groups.TryGetValue(analysisObjectType, out var items) ? items : null;

    public ModelObjectEntry? FindById(string id) => _byId.GetValueOrDefault(id.Trim());

    public IReadOnlyList<ModelObjectEntry> FindByGroupAndName(string analysisObjectType, string name) =>
        GetGroupItems(analysisObjectType)?.Where(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)).ToList() ?? new List<ModelObjectEntry>();
}

/// <summary>
/// Holds the snapshot that the model-view tools read; replaced as a whole when a job loads a new one.
/// </summary>
public sealed class ModelStore
{
    private LoadedModel? _current;

    public LoadedModel? Current
    {
        get => Volatile.Read(ref _current);
        set => Volatile.Write(ref _current, value);
    }
}
