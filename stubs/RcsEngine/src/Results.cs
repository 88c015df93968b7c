// Stand-in for the RCS engine's results (CI.Results.Checks, GALVENO.Services.Concrete.ServicePoint.Results): the
// results of each section extreme, as lists of checks with one result per combination. Not the real engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GALVENO.Services.Concrete.ServicePoint;
using GALVENO.Services.Concrete.ServicePoint.Results;

namespace CI.Results.Checks
{
  public enum CheckResult { NotIdentified, Success, Failed, LimitFailed, LimitSuccess, Inactive, Ignored }

  /// <summary>The results of one section extreme: check lists and single results.</summary>
  public partial interface IResultInSectionProvider : IEnumerable
  {
  }

  public class ResultInSection : IResultInSectionProvider
  {
    public ResultInSection()
    {
      Items = new List<object>();
    }

    public IList<object> Items { get; private set; }

    public IEnumerator GetEnumerator()
    {
      return Items.GetEnumerator();
    }
  }

  /// <summary>The results of the project by section extreme.</summary>
  public partial class ProjectResults
  {
    private readonly Dictionary<ISectionExtremeBase, ResultInSection> results = new Dictionary<ISectionExtremeBase, ResultInSection>();

    /// <summary>The results of the extreme; empty when it has none (or, with create, a new empty set that is kept).</summary>
    public IResultInSectionProvider GetResultsInSection(ISectionExtremeBase extreme, bool create)
    {
      ResultInSection result;
      if (!results.TryGetValue(extreme, out result))
      {
        result = new ResultInSection();
        if (create)
        {
          results.Add(extreme, result);
        }
      }

      return result;
    }

    public void Remove(ISectionExtremeBase extreme)
    {
      results.Remove(extreme);
    }

    public void Clear()
    {
      results.Clear();
    }
  }
}

namespace GALVENO.Services.Concrete.ServicePoint.Results
{
  using CI.Results.Checks;

  public partial interface IResOneCombiBase
  {
  }

  /// <summary>The result of one check for one combination.</summary>
  public abstract partial class ResOneCombiBase : IResOneCombiBase
  {
    protected ResOneCombiBase()
    {
      NonConformityInSection = new GALVENO.Services.NonConformity.NonConformityInSection();
    }

    public CI.Common.InternalForce Fd { get; set; }
    public GALVENO.Services.NonConformity.INonConformityInSection NonConformityInSection { get; set; }
    public CheckResult Result { get; set; }
    public double CheckValue { get; set; }
    public double LimitCheckValue { get; set; }
    public CalculationType Check { get; set; }
    public CI.Analysis.CombinationType CombiType { get; set; }
  }

  public partial interface IResListChecks
  {
    IList<IResOneCombiBase> CombiResults { get; }
    IResOneCombiBase ExtremeCombi { get; }
  }

  /// <summary>One check over the combinations of an extreme; the extreme combination is the one of the largest check value.</summary>
  public abstract partial class ResListChecks : IResListChecks
  {
    protected ResListChecks()
    {
      CombiResults = new List<IResOneCombiBase>();
    }

    public IList<IResOneCombiBase> CombiResults { get; private set; }

    public IResOneCombiBase ExtremeCombi
    {
      get { return CombiResults.OfType<ResOneCombiBase>().OrderByDescending(r => r.CheckValue).FirstOrDefault(); }
    }
  }

  /// <summary>The extreme points of a section's stress and strain result, by component kind.</summary>
  public partial class ResultExtremes
  {
    public ResultExtremes()
    {
      Points = new List<object>();
    }

    public IList<object> Points { get; private set; }

    public IEnumerable<T> SelectedEps<T>()
    {
      return Points.OfType<T>();
    }
  }

  /// <summary>The capacity of the section along its interaction diagram for one combination.</summary>
  public abstract partial class ResultDiagramCapacityOneCombi : ResOneCombiBase
  {
    public CI.Common.InternalForce Fu { get; set; }
    public CI.Common.InternalForce Fu1 { get; set; }
    public CI.Common.InternalForce Fu2 { get; set; }
    public GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags CheckMethod { get; set; }
  }
}

namespace GALVENO.Services.Concrete.ServicePoint.Results.Ec2
{
  public partial class ResULSDiagramCapacityOneCombiEC2 : ResultDiagramCapacityOneCombi
  {
  }

  public partial class ResULSDiagramCapacityEC2 : ResListChecks
  {
  }
}

namespace GALVENO.Services.Concrete.IntDiagram
{
  [System.Flags]
  public enum IntDiagCheckMethodFlags { Idea = 1, Norm = 2, Storm = 4, Fuji = 8, NonCirc = 16, NonCirc2 = 32, Daj = 64, Ijs = 128 }
}

namespace GALVENO.Services.NonConformity
{
  public enum NonConformitySeverity { Information, Notification, Warning, Error, CriticalError, FatalError }

  public partial interface INonConformity
  {
    System.Guid Purpose { get; }
    NonConformitySeverity Severity { get; }
  }

  public partial interface INonConformityInSection
  {
    IList<INonConformity> Items { get; }
  }

  public partial class NonConformityInSection : INonConformityInSection
  {
    public NonConformityInSection()
    {
      Items = new List<INonConformity>();
    }

    public IList<INonConformity> Items { get; private set; }
  }
}
