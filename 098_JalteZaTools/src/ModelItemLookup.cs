using System.ComponentModel;

namespace JalteZa.Tools;

/// <summary>
/// One structural model item lookup target. Identify it EITHER by <see cref="Id"/> (preferred — the
/// object id returned by the list/search tools) OR by the (<see cref="AnalysisObjectType"/>,
/// <see cref="Name"/>) pair.
/// </summary>
public sealed record ModelItemLookup(
    [property: Description("Object id (GUID). When provided it wins; name/analysisObjectType are ignored.")]
    string? Id,
    [property: Description("Object name; requires analysisObjectType.")]
    string Name,
    [property: Description("Exact group name as returned by rapi_list_structural_model_groups; required with name.")]
    string? AnalysisObjectType);
