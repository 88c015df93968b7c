/*
 * Holds the project's descriptive data, and settings tied to a design code, for XML exchange.
 */
using System;
using System.Xml.Serialization;

namespace SyneLin.OpenModel
{
  [XmlInclude(typeof(ProjectDataEc))]
  public abstract class CodeDependentData : OpenObject
  {
  }

  public class ProjectDataEc : CodeDependentData
  {
    public Concrete.NationalAnnexCode AnnexCode { get; set; }
    public bool FatigueCheck { get; set; }
    public bool FatigueAnnexNN { get; set; }
  }

  /// <summary>
  /// Derives from OpenObject rather than OpenElementId, so it has no Id and AddObject cannot take
  /// it.
  /// </summary>
  [OpenModelClass("CI.ProjectData.ProjectData,RcsEngine", "CI.ProjectData.ProjectData,RcsEngine")]
  public class ProjectData : OpenObject
  {
    public string Name { get; set; }
    public string Number { get; set; }
    public string Description { get; set; }
    public string Author { get; set; }
    public DateTime Date { get; set; }
    public CodeDependentData CodeDependentData { get; set; }
  }
}
