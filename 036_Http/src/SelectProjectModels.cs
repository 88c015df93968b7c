/*
 * Request bodies that pick a project by name or by id from JSON.
 */
using System.Text.Json.Serialization;

internal sealed record SelectProjectRequest([property: JsonPropertyName("projectName")] string ProjectName);

internal sealed record SelectProjectIdRequest([property: JsonPropertyName("projectId")] int? ProjectId);
