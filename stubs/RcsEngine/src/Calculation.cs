// Stand-in for the RCS engine's calculation (GALVENO.Services.Concrete.ServicePoint.Calculations and the CI calculation
// control): it checks the ultimate capacity of each section extreme on the section's axial force - bending interaction
// diagram (EN 1992-1-1 parabola-rectangle concrete, elastic-plastic steel, bending about y). Not the real engine: no
// other check is computed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CI.Analysis;
using CI.Common;
using CI.Concrete.SingleCheckProject;
using CI.Geometry2D;
using CI.Results.Checks;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;

namespace CI.ServiceTypes.CalculationControl
{
  public enum CalculationStatus { NotStarted, Running, ItemCalculated, Finished }

  public delegate void CalculationChangedHandler(object sender, CalculationStatus statusWhenOccured, ICalculationStatus status, object calculatedItem);

  public partial interface ICalculationStatus
  {
    int Total { get; set; }
    int Done { get; }
    event CalculationChangedHandler CalculationChanged;
    void ItemCalculated(object item);
  }
}

namespace CI.Common.CalculationControl
{
  using CI.ServiceTypes.CalculationControl;

  /// <summary>Progress of a run: how many items there are and how many are done.</summary>
  public partial class CalulationStatusImpl : ICalculationStatus
  {
    public int Total { get; set; }
    public int Done { get; private set; }
    public object Tag { get; set; }

    public event CalculationChangedHandler CalculationChanged;

    public void Reset()
    {
      Done = 0;
      Total = 0;
    }

    public void ItemCalculated(object item)
    {
      Done++;
      CalculationChanged?.Invoke(this, Done == Total ? CalculationStatus.Finished : CalculationStatus.ItemCalculated, this, item);
    }
  }
}

namespace GALVENO.Services.Concrete.SectionModel
{
  /// <summary>Section models by reinforced section, so that extremes of one section share one model.</summary>
  public partial class ReinforcedSectModelCache
  {
    private readonly Dictionary<IReinforcedSection, ReinforcedSectModel> models = new Dictionary<IReinforcedSection, ReinforcedSectModel>();

    public ReinforcedSectModel Get(IReinforcedSection section, Func<IReinforcedSection, ReinforcedSectModel> create)
    {
      ReinforcedSectModel model;
      if (!models.TryGetValue(section, out model))
      {
        model = create(section);
        models.Add(section, model);
      }

      return model;
    }

    public void Clear()
    {
      models.Clear();
    }
  }

  public partial interface IReinforcedSectModelFactory
  {
    ReinforcedSectModel GetModel(IReinforcedSection section);
  }

  public partial class ReinforcedSectModelFactory : IReinforcedSectModelFactory
  {
    private readonly Ec2.ModelCreatorFactoryECEN creatorFactory;
    private readonly ReinforcedSectModelCache cache;

    public ReinforcedSectModelFactory(Ec2.ModelCreatorFactoryECEN creatorFactory, ReinforcedSectModelCache cache)
    {
      this.creatorFactory = creatorFactory;
      this.cache = cache;
    }

    public ReinforcedSectModel GetModel(IReinforcedSection section)
    {
      return cache.Get(section, creatorFactory.Create);
    }
  }

  /// <summary>The calculation model of a reinforced section: concrete regions and bars with their design strengths.</summary>
  public partial class ReinforcedSectModel
  {
    public const double EpsC2 = -0.002;
    public const double EpsCu2 = -0.0035;
    public const double EpsUd = 0.01;

    public ReinforcedSectModel()
    {
      Regions = new List<Tuple<IRegion2D, double>>();
      Bars = new List<Tuple<Point, double, double, double>>();
    }

    /// <summary>Concrete regions with fcd.</summary>
    public IList<Tuple<IRegion2D, double>> Regions { get; private set; }

    /// <summary>Bars: position, area, E and fyd.</summary>
    public IList<Tuple<Point, double, double, double>> Bars { get; private set; }

    public double Top
    {
      get { return Vertices().Select(p => p.Y).Concat(Bars.Select(b => b.Item1.Y)).Max(); }
    }

    public double Bottom
    {
      get { return Vertices().Select(p => p.Y).Concat(Bars.Select(b => b.Item1.Y)).Min(); }
    }

    private IEnumerable<Point> Vertices()
    {
      return Regions.SelectMany(r => ((PolyLine2D)r.Item1.Outline).Vertices);
    }

    /// <summary>Axial force (tension positive) and moment My (tension at the bottom positive) of the strain plane eps(z) = eps0 + kappa z.</summary>
    public InternalForce Integrate(double eps0, double kappa, int strips = 200)
    {
      double n = 0, m = 0;
      foreach (var region in Regions)
      {
        var loops = new List<IPolyLine2D> { region.Item1.Outline };
        loops.AddRange(region.Item1.Openings);
        var edges = loops.SelectMany(l => Edges((PolyLine2D)l)).ToList();
        double top = edges.Max(e => Math.Max(e.Item1.Y, e.Item2.Y)), bottom = edges.Min(e => Math.Min(e.Item1.Y, e.Item2.Y));
        double h = (top - bottom) / strips;
        for (int i = 0; i < strips; i++)
        {
          double z = bottom + (i + 0.5) * h;
          double stress = ConcreteStress(eps0 + kappa * z, region.Item2);
          if (stress == 0)
          {
            continue;
          }

          double force = stress * Width(edges, z) * h;
          n += force;
          m -= force * z;
        }
      }

      foreach (var bar in Bars)
      {
        double eps = eps0 + kappa * bar.Item1.Y;
        double stress = Math.Max(-bar.Item4, Math.Min(bar.Item4, bar.Item3 * eps));
        // the concrete the bar displaces is taken off
        var region = Regions.FirstOrDefault();
        double displaced = region == null ? 0 : ConcreteStress(eps, region.Item2);
        n += (stress - displaced) * bar.Item2;
        m -= (stress - displaced) * bar.Item2 * bar.Item1.Y;
      }

      return new InternalForce { N = n, My = m };
    }

    private static double ConcreteStress(double eps, double fcd)
    {
      if (eps >= 0)
      {
        return 0;
      }

      if (eps <= EpsC2)
      {
        return -fcd;
      }

      double r = 1 - eps / EpsC2;
      return -fcd * (1 - r * r);
    }

    private static IEnumerable<Tuple<Point, Point>> Edges(PolyLine2D loop)
    {
      var points = loop.Vertices.ToList();
      for (int i = 0; i + 1 < points.Count; i++)
      {
        yield return Tuple.Create(points[i], points[i + 1]);
      }
    }

    /// <summary>Width of the regions at the level z: the even-odd sum of the edge crossings.</summary>
    private static double Width(IList<Tuple<Point, Point>> edges, double z)
    {
      var xs = new List<double>();
      foreach (var e in edges)
      {
        double z1 = e.Item1.Y, z2 = e.Item2.Y;
        if ((z1 <= z && z < z2) || (z2 <= z && z < z1))
        {
          xs.Add(e.Item1.X + (z - z1) / (z2 - z1) * (e.Item2.X - e.Item1.X));
        }
      }

      xs.Sort();
      double width = 0;
      for (int i = 0; i + 1 < xs.Count; i += 2)
      {
        width += xs[i + 1] - xs[i];
      }

      return width;
    }

    /// <summary>The interaction diagram (N, My) of the ultimate strain planes, as a closed polygon.</summary>
    public IList<Point> InteractionDiagram(int steps = 60)
    {
      double top = Top, bottom = Bottom, h = top - bottom;
      var points = new List<Point>();
      // pivots: ultimate concrete strain at one face, ultimate steel strain at the other
      foreach (var face in new[] { 1, -1 })
      {
        double zc = face == 1 ? top : bottom, zt = face == 1 ? bottom : top;
        for (int i = 0; i <= steps; i++)
        {
          double epsT = EpsUd - (EpsUd - EpsCu2) * i / steps;
          points.Add(Plane(zc, EpsCu2, zt, epsT));
        }

        for (int i = 0; i <= steps; i++)
        {
          double epsC = EpsUd - (EpsUd - EpsCu2) * i / steps;
          points.Add(Plane(zc, epsC, zt, EpsUd));
        }
      }

      points.Add(Plane(top, EpsC2, bottom, EpsC2));
      points.Add(Plane(top, EpsUd, bottom, EpsUd));
      // ordered by angle about their mean, the points make the closed diagram
      double cn = points.Average(p => p.X), cm = points.Average(p => p.Y);
      double sn = points.Max(p => Math.Abs(p.X - cn)) + 1e-9, sm = points.Max(p => Math.Abs(p.Y - cm)) + 1e-9;
      return points.OrderBy(p => Math.Atan2((p.Y - cm) / sm, (p.X - cn) / sn)).ToList();
    }

    private Point Plane(double z1, double eps1, double z2, double eps2)
    {
      double kappa = (eps1 - eps2) / (z1 - z2);
      var force = Integrate(eps1 - kappa * z1, kappa);
      return new Point(force.N, force.My);
    }
  }
}

namespace GALVENO.Services.Concrete.SectionModel.Ec2
{
  /// <summary>Makes section models with the EN 1992 design strengths: fcd = fck / 1.5, fyd = fyk / 1.15, fpd = 0.9 fpk / 1.15.</summary>
  public partial class ModelCreatorFactoryECEN
  {
    public const double GammaC = 1.5;
    public const double GammaS = 1.15;

    public ModelCreatorFactoryECEN(GALVENO.Services.Setup.ICalculationSetup setup)
    {
      Setup = setup;
    }

    public GALVENO.Services.Setup.ICalculationSetup Setup { get; private set; }

    public ReinforcedSectModel Create(IReinforcedSection section)
    {
      var model = new ReinforcedSectModel();
      foreach (var component in section.CrossSection.Components.Items.Where(c => c.Geometry != null))
      {
        var concrete = component.Material as IMatConcrete;
        model.Regions.Add(Tuple.Create(component.Geometry, concrete == null ? 0 : concrete.Fck / GammaC));
      }

      foreach (var bar in section.LongReinf.Groups.Concat(section.TendonLayers).SelectMany(g => g.Bars))
      {
        double area = Math.PI * bar.Diameter * bar.Diameter / 4;
        double e = bar.Material == null || bar.Material.E == 0 ? 200e9 : bar.Material.E;
        double fyd = bar.Material is IMatReinforcement reinforcement ? reinforcement.Fyk / GammaS
          : bar.Material is IMatPrestressSteel prestress ? 0.9 * prestress.Fpk / GammaS : 0;
        model.Bars.Add(Tuple.Create(bar.Position, area, e, fyd));
      }

      return model;
    }
  }
}

namespace CI.Concrete.Calculations
{
  using GALVENO.Services.Concrete.SectionModel;

  /// <summary>What a run needs: the setup, the project data and the section models.</summary>
  public partial class CalculatorManager
  {
    public CalculatorManager(GALVENO.Services.Setup.ICalculationSetup setup, CI.ProjectData.ProjectDataConcreteEc2 projectDataConcrete, CI.ProjectData.ProjectData projectData, IReinforcedSectModelFactory modelFactory)
    {
      Setup = setup;
      ProjectDataConcrete = projectDataConcrete;
      ProjectData = projectData;
      ModelFactory = modelFactory;
    }

    public GALVENO.Services.Setup.ICalculationSetup Setup { get; private set; }
    public CI.ProjectData.ProjectDataConcreteEc2 ProjectDataConcrete { get; private set; }
    public CI.ProjectData.ProjectData ProjectData { get; private set; }
    public IReinforcedSectModelFactory ModelFactory { get; private set; }
  }
}

namespace GALVENO.Services.Concrete
{
  using CI.Concrete.Calculations;
  using CI.ServiceTypes.CalculationControl;

  public partial interface IConcSectionCalcService
  {
    Task Run(ICalculationStatus status, CalculatorManager calculatorManager, SectionSelection selection, ProjectResults results);
  }
}

namespace GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2
{
  using CI.Concrete.Calculations;
  using CI.ServiceTypes.CalculationControl;

  /// <summary>Runs the ultimate capacity check of every extreme of the selected sections, one result per ultimate combination.</summary>
  public partial class CalculationControllerEc2 : GALVENO.Services.Concrete.IConcSectionCalcService
  {
    public Task Run(ICalculationStatus status, CalculatorManager calculatorManager, SectionSelection selection, ProjectResults results)
    {
      return Task.Run(() =>
      {
        foreach (SectionBase section in selection.Sections.OfType<SectionBase>())
        {
          var model = section.ReinfSection == null ? null : calculatorManager.ModelFactory.GetModel(section.ReinfSection);
          foreach (SectionExtreme extreme in section.SectionExtremes)
          {
            var inSection = (ResultInSection)results.GetResultsInSection(extreme, true);
            if (model != null && model.Regions.Count > 0)
            {
              var capacity = CapacityCheck(model, extreme);
              if (capacity.CombiResults.Count > 0)
              {
                inSection.Items.Add(capacity);
              }
            }

            status.ItemCalculated(extreme);
          }
        }
      });
    }

    private static ResULSDiagramCapacityEC2 CapacityCheck(GALVENO.Services.Concrete.SectionModel.ReinforcedSectModel model, SectionExtreme extreme)
    {
      var result = new ResULSDiagramCapacityEC2();
      var diagram = model.InteractionDiagram();
      foreach (var combiType in new[] { CombinationType.Uls_Fundamental, CombinationType.Uls_Accidental })
      {
        var loads = extreme.Loads.Where(l => l.CombiType == combiType && (l.LoadType == LoadType.Undefined || l.LoadType == LoadType.Main_Permanent || l.LoadType == LoadType.Variable)).ToList();
        if (!extreme.Uses(combiType) || loads.Count == 0)
        {
          continue;
        }

        var fd = new InternalForce();
        foreach (var force in loads.Select(l => l.LoadImpulse).OfType<InternalForce>())
        {
          fd.N += force.N;
          fd.Qy += force.Qy;
          fd.Qz += force.Qz;
          fd.Mx += force.Mx;
          fd.My += force.My;
          fd.Mz += force.Mz;
        }

        var one = new ResULSDiagramCapacityOneCombiEC2
        {
          Fd = fd,
          CombiType = combiType == CombinationType.Uls_Fundamental ? CombinationType.General_ULS_Eurocode : CombinationType.AccidentalCombination_Eurocode,
          CheckMethod = GALVENO.Services.Concrete.IntDiagram.IntDiagCheckMethodFlags.Norm,
          LimitCheckValue = 1.0,
          Check = CalculationType.Positive,
        };
        // Fu on the ray from the origin through (NEd, MEd); Fu1 and Fu2 at MEd on the compression and tension side
        var fu = Intersections(diagram, new Point(0, 0), new Point(fd.N, fd.My)).Where(t => t.Item1 > 0).OrderBy(t => t.Item1).FirstOrDefault();
        var atMoment = Intersections(diagram, new Point(0, fd.My), new Point(1, fd.My)).OrderBy(t => t.Item2.X).ToList();
        one.Fu = fu == null ? new InternalForce { N = double.NaN, My = double.NaN } : new InternalForce { N = fu.Item2.X, My = fu.Item2.Y };
        one.Fu1 = atMoment.Count == 0 ? new InternalForce { N = double.NaN, My = fd.My } : new InternalForce { N = atMoment.First().Item2.X, My = fd.My };
        one.Fu2 = atMoment.Count == 0 ? new InternalForce { N = double.NaN, My = fd.My } : new InternalForce { N = atMoment.Last().Item2.X, My = fd.My };
        // no force has no utilisation; a force the diagram does not reach along its ray is beyond any capacity
        one.CheckValue = fd.N == 0 && fd.My == 0 ? 0 : fu == null ? double.PositiveInfinity : 1.0 / fu.Item1;
        one.Result = one.CheckValue <= one.LimitCheckValue ? CheckResult.Success : CheckResult.Failed;
        result.CombiResults.Add(one);
      }

      return result;
    }

    /// <summary>Where the line p + t (q - p) crosses the edges of the closed polygon: the parameter t and the point.</summary>
    private static IEnumerable<Tuple<double, Point>> Intersections(IList<Point> polygon, Point p, Point q)
    {
      var d = q - p;
      for (int i = 0; i < polygon.Count; i++)
      {
        Point a = polygon[i], b = polygon[(i + 1) % polygon.Count];
        var e = b - a;
        double den = d.X * e.Y - d.Y * e.X;
        if (Math.Abs(den) < 1e-30)
        {
          continue;
        }

        var w = a - p;
        double t = (w.X * e.Y - w.Y * e.X) / den;
        double s = (w.X * d.Y - w.Y * d.X) / den;
        if (s >= 0 && s <= 1)
        {
          yield return Tuple.Create(t, p + t * d);
        }
      }
    }
  }
}
