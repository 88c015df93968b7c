/*
 * Builds an HTML table of extreme linear stresses over a reinforced cross-section. The constructor
 * picks the max- and min-normal-stress results, joins their concrete points to section components
 * by Id, and keeps the single highest and the single lowest concrete point. It then adds the
 * extreme reinforcement (bar and layer) points and tendon points gathered across every result, and
 * writes one row per kept point. LinearPointStresStrainVM carries each point's component name,
 * load label, coordinates, "max"/"min" tag and stress into its row. StressEpsilonComparer compares
 * such points by stress within a tolerance.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;
using System;
using System.Linq;

namespace MelnoVex.Document.Checks
{
  /// <summary>
  /// Strain/stress comparer with precision.
  /// </summary>
  public class StressEpsilonComparer : IEqualityComparer<LinearPointStresStrainVM>
  {
    private readonly double _epsilon;

    /// <summary>
    /// The tolerance defaults to 1e-10, and both Equals and GetHashCode use it.
    /// </summary>
    public StressEpsilonComparer(double epsilon = 1e-10)
    {
      _epsilon = epsilon;
    }

    public bool Equals(LinearPointStresStrainVM? x, LinearPointStresStrainVM? y)
    {
      // The same reference counts as equal, including the case where both are null.
      if (ReferenceEquals(x, y))
      {
        return true;
      }
      if (x is null || y is null)
      {
        return false;
      }
      // Only Stress is compared; component, envelope and point are ignored. With epsilon 0.1,
      // stresses 5.00 and 5.05 are equal, while 5.00 and 5.10 are not.
      return Math.Abs(x.Stress - y.Stress) < _epsilon;
    }

    public int GetHashCode(LinearPointStresStrainVM obj)
    {
      if (obj is null)
      {
        return 0;
      }

      // Buckets the stress into steps of epsilon. With epsilon 0.1, a stress of 5.04 gives 50.4,
      // rounded to 50, while 5.06 gives 50.6, rounded to 51.
      return ((long)Math.Round(obj.Stress / _epsilon)).GetHashCode();
    }
  }

  public class LinearPointStresStrainVM
  {
    /// <summary>
    /// Stays empty until StringPoint is set. The setter stores the value with a "V" prefix, so
    /// setting "1" reads back as "V1".
    /// </summary>
    private string stringPoint = string.Empty;
    public LinearPointStresStrainVM()
    {

    }
    /// <summary>
    /// Y_Coordination takes the point's Y and Z_Coordination takes its X. baseItemVM must be
    /// non-null, since its PresentationNameWithName is read.
    /// </summary>
    public LinearPointStresStrainVM(Results.StrainStressResultVM strainStressResultVM, BaseItemVM baseItemVM, VALTETIAString envelope, string extreme)
    {
      Component = baseItemVM.PresentationNameWithName;
      Envelope = envelope;
      Extreme = extreme;
      Y_Coordination = strainStressResultVM.Point.Y;
      Z_Coordination = strainStressResultVM.Point.X;
      Stress = strainStressResultVM.Stress;
      Point = strainStressResultVM.Point;
    }
    public VALTETIAString Component { get; private set; }
    public VALTETIAString Envelope { get; private set; }
    public string StringPoint { get { return stringPoint; } set { stringPoint = "V" + value; } }
    public double Y_Coordination { get; private set; }
    public double Z_Coordination { get; private set; }
    public string Extreme { get; private set; }
    public double Stress { get; private set; }
    public Point2D Point { get; private set; }
  }

  public class LinearStrainStressTable : MelnoVex.HtmlTable
  {
    public LinearStrainStressTable(MelnoVex.Document.DocumentSettings documentSettings, Variables variables,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM,
      LinearStressResultVM linearStressResultVM,
      VALTETIAString title
      )
      : base(documentSettings, variables, title)
    {
      // Find returns the first result of each type, so any further results with the same type id
      // are not used for the concrete rows.
      LinearStressOneResultVM? maxResult = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Normal);
      LinearStressOneResultVM? minResult = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Normal);
      if (maxResult == null || minResult == null)
      { //tres anormalni, ale mozne, ze by se nenasel vysledek min/max
        return;
      }

      // Only concrete points take part, and only those whose Id matches a component Id. Each match
      // is labelled with "combination extreme" text and tagged "max". The join is lazy and runs
      // when the extreme is taken below.
      IEnumerable<LinearPointStresStrainVM> maxStression = reinforcedCrossSectionVM.Components.Join(maxResult.StressResult.StrainStressPoints.Where(c => c is MelnoVex.Results.StrainStressResultConcreteVM), comp => comp.Id, ssp => ssp.Id, (comp, ssp)
        => new LinearPointStresStrainVM(ssp, comp, maxResult.InternalForces.CombiName + " " + maxResult.InternalForces.ExtremeName, "max"));
      IEnumerable<LinearPointStresStrainVM> minStressions = reinforcedCrossSectionVM.Components.Join(minResult.StressResult.StrainStressPoints.Where(c => c is MelnoVex.Results.StrainStressResultConcreteVM), comp => comp.Id, ssp => ssp.Id, (comp, ssp)
        => new LinearPointStresStrainVM(ssp, comp, minResult.InternalForces.CombiName + " " + minResult.InternalForces.ExtremeName, "min"));
      List<LinearPointStresStrainVM> stresStrainVMs = new List<LinearPointStresStrainVM>();
      // Takes the highest-stress concrete point of the max result and the lowest of the min
      // result, with 0.1 passed to the helpers as their precision.
      LinearPointStresStrainVM maxStressionMaxExtreme = maxStression.MaxByWithPrecision(x => x.Stress, 0.1);
      LinearPointStresStrainVM minStressionMinExtreme = minStressions.MinByWithPrecision(x => x.Stress, 0.1);
      maxStressionMaxExtreme.StringPoint = "1";
      // The max point is labelled V1. The min point reuses V1 if it lies at the same location,
      // otherwise it gets V2.
      minStressionMinExtreme.StringPoint = minStressionMinExtreme.Point.IsEqual(maxStressionMaxExtreme.Point) ? "1" : "2";
      stresStrainVMs.Add(maxStressionMaxExtreme);
      stresStrainVMs.Add(minStressionMinExtreme);
      // Reinforcement rows follow the two concrete rows, and tendon rows come last. This list
      // order becomes the table's row order.
      foreach (LinearPointStresStrainVM? pointStresStrainVM in GetLinearPointStressStrainReinf(linearStressResultVM.AllLinearStressResults, reinforcedCrossSectionVM, 0.1))
      {
        stresStrainVMs.Add(pointStresStrainVM);
      }
      foreach (LinearPointStresStrainVM? pointStresStrainVM in GetLinearPointStressStrainTendon(linearStressResultVM.AllLinearStressResults, reinforcedCrossSectionVM, 0.1))
      {
        stresStrainVMs.Add(pointStresStrainVM);
      }

      foreach (LinearPointStresStrainVM pointStresStrainVM in stresStrainVMs)
      {
        // Each row has seven cells. The point label goes in untranslated with
        // EPresentedStrings.Value, and the "max"/"min" tag is also untranslated.
        Cells cells = new Cells(new List<IDocumentValue>() {
          new DocumentStringValue(variables.Variable(EnumVariable.Component), pointStresStrainVM.Component),
          new DocumentStringValue(variables.Variable(EnumVariable.EnvelType), pointStresStrainVM.Envelope),
          new DocumentStringValue(variables.Variable(EnumVariable.Point), (VALTETIAString)new VALTETIAStringDoesNotTranslate( pointStresStrainVM.StringPoint), EPresentedStrings.Value),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), pointStresStrainVM.Y_Coordination),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z), pointStresStrainVM.Z_Coordination),
          new DocumentStringValue(variables.Variable(EnumVariable.Extreme), (VALTETIAString)new VALTETIAStringDoesNotTranslate(pointStresStrainVM.Extreme)),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Stress), pointStresStrainVM.Stress)});
        AddRow(new Row(cells));

      }
    }

    /// <summary>
    /// Returns an empty list when there are no tendon points and a single "max" entry when exactly
    /// one exists. Otherwise it returns a "max" entry plus a "min" entry when the stresses differ.
    /// Unlike the concrete rows, points come from every result in allLinearStressResults, not only
    /// the max and min ones.
    /// </summary>
    List<LinearPointStresStrainVM> GetLinearPointStressStrainTendon(List<LinearStressOneResultVM> allLinearStressResults,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM, double epsilon)
    {
      List<LinearPointStresStrainVM> listValues = new();
      List<Type> types = new()
      {typeof(MelnoVex.Results.StrainStressResultTendonVM)};
      var stressStrainResults = GetComponentStressStrainResult(allLinearStressResults, types);
      if (stressStrainResults.Any())
      {
        if (stressStrainResults.Count == 1)
        {
          // The lone point is found by Id and OwnerId and is tagged "max", even though it is also
          // the minimum.
          BaseItemVM baseItemVM =
            reinforcedCrossSectionVM.GetTendonVM(((MelnoVex.Results.StrainStressResultTendonVM)stressStrainResults[0].Item1).Id,
              ((MelnoVex.Results.StrainStressResultTendonVM)stressStrainResults[0].Item1).OwnerId);
          listValues.Add(new LinearPointStresStrainVM(stressStrainResults[0].Item1, baseItemVM, stressStrainResults[0].Item2, "max"));
          return listValues;
        }
        var minStress = stressStrainResults.MinByWithPrecision(x => x.Item1.Stress, epsilon);
        var maxStress = stressStrainResults.MaxByWithPrecision(x => x.Item1.Stress, epsilon);
        BaseItemVM minBaseItemVM = reinforcedCrossSectionVM.GetTendonVM(((MelnoVex.Results.StrainStressResultTendonVM)minStress.Item1).Id, ((MelnoVex.Results.StrainStressResultTendonVM)minStress.Item1).OwnerId);
        BaseItemVM maxBasesItemVM = reinforcedCrossSectionVM.GetTendonVM(((MelnoVex.Results.StrainStressResultTendonVM)maxStress.Item1).Id, ((MelnoVex.Results.StrainStressResultTendonVM)maxStress.Item1).OwnerId);
        listValues.Add(new LinearPointStresStrainVM(maxStress.Item1, maxBasesItemVM, maxStress.Item2, "max"));
        // When Precision.IsEqual reports both stresses equal within 0.001, the min entry is left
        // out, so one value is not listed twice.
        if (!Precision.IsEqual(maxStress.Item1.Stress, minStress.Item1.Stress, 0.001))
        {
          listValues.Add(new LinearPointStresStrainVM(minStress.Item1, minBaseItemVM, minStress.Item2, "min"));
        }
        return listValues;
      }
      return listValues;
    }

    /// <summary>
    /// Uses the same selection as the tendon method, but over bar and layer points together, so the
    /// max and min may come from different kinds of reinforcement. Each item is looked up through
    /// GeStressStrainReinf.
    /// </summary>
    List<LinearPointStresStrainVM> GetLinearPointStressStrainReinf(List<LinearStressOneResultVM> allLinearStressResults,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM, double epsilon)
    {
      List<LinearPointStresStrainVM> listValues = new();
      List<Type> types = new()
      {typeof(MelnoVex.Results.StrainStressResultReinforcemenBarVM), typeof(MelnoVex.Results.StrainStressResultReinforcemenLayerVM)};
      var stressStrainResults = GetComponentStressStrainResult(allLinearStressResults, types);
      if (stressStrainResults.Any())
      {
        if (stressStrainResults.Count == 1)
        {
          // On a list of exactly one entry, FirstOrDefault returns that entry.
          listValues.Add(GeStressStrainReinf(stressStrainResults.FirstOrDefault(), reinforcedCrossSectionVM, "max"));
          return listValues;
        }
        var minStress = stressStrainResults.MinByWithPrecision(x => x.Item1.Stress, epsilon);
        var maxStress = stressStrainResults.MaxByWithPrecision(x => x.Item1.Stress, epsilon);
        listValues.Add(GeStressStrainReinf(maxStress, reinforcedCrossSectionVM, "max"));
        if (!Precision.IsEqual(maxStress.Item1.Stress, minStress.Item1.Stress, 0.001))
        {
          listValues.Add(GeStressStrainReinf(minStress, reinforcedCrossSectionVM, "min"));
        }
        return listValues;
      }
      return listValues;
    }

    /// <summary>
    /// Used for both extremes; minmax becomes the row's tag. The bar or layer is matched by Id and
    /// OwnerId. If the point is neither kind, or no item matches, baseItemVM stays null and is
    /// passed to the constructor unchanged.
    /// </summary>
    private LinearPointStresStrainVM GeStressStrainReinf(Tuple<StrainStressResultVM, VALTETIAString> maxStress, ReinforcedCrossSectionVM reinforcedCrossSectionVM, string minmax)
    {
      BaseItemVM? baseItemVM = null;
      if (maxStress.Item1 is StrainStressResultReinforcemenBarVM)
      {
        baseItemVM = reinforcedCrossSectionVM.ReinforcementBars.FirstOrDefault(c => c.Id == maxStress.Item1.Id
                                                                                    && c.OwnerId == ((StrainStressResultReinforcemenBarVM)maxStress.Item1).OwnerId);
      }
      else if (maxStress.Item1 is StrainStressResultReinforcemenLayerVM)
      {
        baseItemVM = reinforcedCrossSectionVM.ReinforcementLayers.FirstOrDefault(c => c.Id == maxStress.Item1.Id
                                                                                      && c.OwnerId == ((StrainStressResultReinforcemenLayerVM)maxStress.Item1).OwnerId);
      }
      return new LinearPointStresStrainVM(maxStress.Item1, baseItemVM, maxStress.Item2, minmax);
    }

    /// <summary>
    /// Flattens every point of every result whose run-time type is one of types, pairing each point
    /// with its result's "CombiName ExtremeName" label. IsInstanceOfType also accepts derived
    /// types. Entries keep result order, then point order, and the list is empty when nothing
    /// matches.
    /// </summary>
    private List<Tuple<StrainStressResultVM, VALTETIAString>> GetComponentStressStrainResult(List<LinearStressOneResultVM> allLinearStressResults,
      List<Type> types)
    {
      List<Tuple<StrainStressResultVM, VALTETIAString>> stressStrainVMs = new List<Tuple<StrainStressResultVM, VALTETIAString>>();
      foreach (LinearStressOneResultVM linearStressOneResultVM in allLinearStressResults)
      {
        foreach (StrainStressResultVM strainStressPoint in linearStressOneResultVM.StressResult.StrainStressPoints)
        {
          if (types.Any(type => type.IsInstanceOfType(strainStressPoint)))
          {
            stressStrainVMs.Add(Tuple.Create<StrainStressResultVM, VALTETIAString>(strainStressPoint, linearStressOneResultVM.InternalForces.CombiName + " " + linearStressOneResultVM.InternalForces.ExtremeName));
          }
        }
      }
      return stressStrainVMs;
    }
  }
}
