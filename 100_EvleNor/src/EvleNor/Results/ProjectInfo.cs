using System.Xml.Linq;

namespace EvleNor.Results;

/// <summary>
/// One calculated project found in the shared results folder.
/// </summary>
/// <param name="ModelType">Model type from the solver XML, e.g. SHELL_TORSION.</param>
/// <param name="LastModified">Local time the solver XML was last written (last calculation).</param>
public sealed record ProjectInfo(int ProjectId, string ProjectName, string FolderPath, DateTime LastModified, string ModelType)
{
    /// <summary>Torsional moment calculations (7th DOF): beam forces carry M_xp, M_xs and M_w.</summary>
    public bool IsShellTorsion => ModelType == "SHELL_TORSION";
}

/// <summary>
/// Finds the projects of a results folder: every sub-folder holding a solver.xml whose root element
/// carries ProjectId, ProjectName and ModelType attributes.
/// </summary>
public static class ProjectDiscovery
{
    public const string SolverFileName = "solver.xml";

    public static List<ProjectInfo> DiscoverProjects(string resultsFolder)
    {
        var projects = new List<ProjectInfo>();
        if (!Directory.Exists(resultsFolder))
            return projects;

        foreach (var folder in Directory.GetDirectories(resultsFolder).Order(StringComparer.Ordinal))
        {
            var solverFile = Path.Combine(folder, SolverFileName);
            if (!File.Exists(solverFile))
                continue;
            var root = XDocument.Load(solverFile).Root!;
            if ((int?)root.Attribute("ProjectId") is not int projectId)
                continue;
            projects.Add(new ProjectInfo(
                projectId,
                (string?)root.Attribute("ProjectName") ?? Path.GetFileName(folder),
                folder,
                File.GetLastWriteTime(solverFile),
                (string?)root.Attribute("ModelType") ?? string.Empty));
        }
        return projects;
    }
}
