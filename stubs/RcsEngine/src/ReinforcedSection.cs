// Stand-in for the RCS engine's reinforced section library (GALVENO.Services.Concrete.ReinforcedSection): a section
// with its longitudinal bars, stirrups, tendons and ducts. Not the real engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CI.DataModel;
using CI.Geometry2D;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;

namespace GALVENO.Services.Concrete.ReinforcedSection
{
  public enum MaterialDuct { Steel, PlastomerOrPE }

  public interface IReinfBarBase
  {
    int Id { get; set; }
    Point Position { get; }
    double Diameter { get; }
    IMaterial Material { get; }
  }

  public interface IReinfBarsGroupBase
  {
    IList<IReinfBarBase> Bars { get; }
  }

  public interface IReinforcedSectionObserver
  {
    void Changed();
  }

  public interface ITendonBar : IReinfBarBase
  {
    int NumStrands { get; }
    int PrestressingOrder { get; }
  }

  public class ReinfBar : ElementBase, IReinfBarBase
  {
    public Point Position { get; set; }
    public double Diameter { get; set; }
    public IMaterial Material { get; set; }
  }

  public class TendonBar : ReinfBar, ITendonBar
  {
    public int NumStrands { get; set; }
    public int PrestressingOrder { get; set; }
    public double DuctDiameter { get; set; }
  }

  public class TendonDuct : ElementBase
  {
    public Point Position { get; set; }
    public double Diameter { get; set; }
    public bool IsDebondingTube { get; set; }
    public MaterialDuct Material { get; set; }
  }

  public class ReinfBarsGroup : IReinfBarsGroupBase
  {
    public ReinfBarsGroup()
    {
      Bars = new List<IReinfBarBase>();
    }

    public IList<IReinfBarBase> Bars { get; private set; }
  }

  public class LongitudinalReinforcement
  {
    public LongitudinalReinforcement()
    {
      Groups = new List<IReinfBarsGroupBase>();
    }

    public IList<IReinfBarsGroupBase> Groups { get; private set; }
  }

  public class ShearReinforcement
  {
    public ShearReinforcement()
    {
      Stirrups = new List<OneStirrup>();
    }

    public IList<OneStirrup> Stirrups { get; private set; }
  }

  public interface IReinforcedSection : IModelItem
  {
    string Name { get; set; }
    ICrossSection CrossSection { get; set; }
    LongitudinalReinforcement LongReinf { get; }
    ShearReinforcement ShearReinf { get; }
    IList<IReinfBarsGroupBase> TendonLayers { get; }
    IList<TendonDuct> Ducts { get; }
    bool BarsInCollision(IReinfBarBase bar);
    void InvalidateStirrups();
  }

  public class ReinforcedSection : ElementBase, IReinforcedSection, IReinforcedSectionObserver
  {
    public ReinforcedSection()
    {
      LongReinf = new LongitudinalReinforcement();
      ShearReinf = new ShearReinforcement();
      TendonLayers = new List<IReinfBarsGroupBase>();
      Ducts = new List<TendonDuct>();
    }

    public ICrossSection CrossSection { get; set; }
    public LongitudinalReinforcement LongReinf { get; private set; }
    public ShearReinforcement ShearReinf { get; private set; }
    public IList<IReinfBarsGroupBase> TendonLayers { get; private set; }
    public IList<TendonDuct> Ducts { get; private set; }

    /// <summary>Whether another longitudinal bar or tendon overlaps the bar (centres closer than their mean diameter).</summary>
    public bool BarsInCollision(IReinfBarBase bar)
    {
      return LongReinf.Groups.Concat(TendonLayers).SelectMany(g => g.Bars)
        .Any(other => other != bar && (other.Position - bar.Position).Length < (other.Diameter + bar.Diameter) / 2);
    }

    /// <summary>Renumbers the stirrups after the list was changed directly.</summary>
    public void InvalidateStirrups()
    {
      int id = 1;
      foreach (var stirrup in ShearReinf.Stirrups.OrderBy(s => s.Id))
      {
        stirrup.Id = id++;
      }
    }

    public void Changed()
    {
      Modify();
    }
  }

  /// <summary>A layer of equally spaced bars from (y1, z1) to (y2, z2).</summary>
  public class ReinfCreatorBarsLayer
  {
    private readonly int count;
    private readonly double diameter;
    private readonly Point start;
    private readonly Point end;
    private readonly IMaterial material;
    private IReinforcedSection section;

    public ReinfCreatorBarsLayer(int count, double diameter, double y1, double z1, double y2, double z2, IMaterial material)
    {
      this.count = count;
      this.diameter = diameter;
      start = new Point(y1, z1);
      end = new Point(y2, z2);
      this.material = material;
    }

    public void SetReinfSectionAndComponent(IReinforcedSection section, int componentId, int stage, object anchorage, object anchorage2, object cover, object cover2, bool byCentre)
    {
      this.section = section;
    }

    /// <summary>Adds the layer's bars to the section as one group.</summary>
    public void CreateReinforcement(object group, bool merge)
    {
      var newGroup = new ReinfBarsGroup();
      int nextId = section.LongReinf.Groups.SelectMany(g => g.Bars).Select(b => b.Id).DefaultIfEmpty(0).Max() + 1;
      for (int i = 0; i < count; i++)
      {
        double t = count == 1 ? 0 : (double)i / (count - 1);
        newGroup.Bars.Add(new ReinfBar
        {
          Id = nextId++,
          Diameter = diameter,
          Material = material,
          Position = new Point(start.X + t * (end.X - start.X), start.Y + t * (end.Y - start.Y)),
        });
      }

      section.LongReinf.Groups.Add(newGroup);
    }
  }

  public class InputVertexPolyLine
  {
    private readonly List<IReinforcedSectionObserver> observers = new List<IReinforcedSectionObserver>();

    public InputVertexPolyLine(IPolyLine2D polyLine)
    {
      PolyLine = polyLine;
    }

    public IPolyLine2D PolyLine { get; private set; }

    public void AddVertexEvent(IReinforcedSectionObserver observer)
    {
      observers.Add(observer);
    }
  }

  /// <summary>A stirrup of the section: its bar, spacing and shape, and what it is checked for.</summary>
  public class OneStirrup
  {
    public OneStirrup(double diameter, IMatReinforcement material, double mandrelRadius, bool isClosed, bool shearCheck, bool torsionCheck, double distance, IReinforcedSectionObserver observer)
    {
      Diameter = diameter;
      Material = material;
      MandrelRadius = mandrelRadius;
      IsClosed = isClosed;
      ShearCheck = shearCheck;
      TorsionCheck = torsionCheck;
      Distance = distance;
      InpVertexes = new List<InputVertexPolyLine>();
    }

    public int Id { get; set; }
    public double Diameter { get; private set; }
    public IMatReinforcement Material { get; private set; }
    public double MandrelRadius { get; private set; }
    public bool IsClosed { get; private set; }
    public bool ShearCheck { get; private set; }
    public bool TorsionCheck { get; private set; }
    public double Distance { get; private set; }
    public IList<InputVertexPolyLine> InpVertexes { get; private set; }
  }

  /// <summary>Adds tendons and ducts to reinforced sections.</summary>
  public class TendonsCssCreator
  {
    private readonly Dictionary<IReinforcedSection, ITendonBar> lastAdded = new Dictionary<IReinforcedSection, ITendonBar>();

    public TendonsCssCreator(IContainerStorage containerStorage)
    {
    }

    public void AddTendon(double y, double z, IMatPrestressSteel material, int numStrands, int prestressingOrder, IReinforcedSection section, int stage, int anchorage, int anchorage2, int id)
    {
      AddTendonAndDuct(y, z, 0, material, MaterialDuct.Steel, numStrands, prestressingOrder, section, stage, anchorage, anchorage2, id);
    }

    /// <summary>One tendon of numStrands strands at (y, z); its bar diameter is that of their total area.</summary>
    public void AddTendonAndDuct(double y, double z, double ductDiameter, IMatPrestressSteel material, MaterialDuct materialDuct, int numStrands, int prestressingOrder, IReinforcedSection section, int stage, int anchorage, int anchorage2, int id)
    {
      double area = material == null ? 0 : material.Area * numStrands;
      var tendon = new TendonBar
      {
        Id = id,
        Position = new Point(y, z),
        Diameter = Math.Sqrt(4 * area / Math.PI),
        Material = material,
        NumStrands = numStrands,
        PrestressingOrder = prestressingOrder,
        DuctDiameter = ductDiameter,
      };
      var layer = new ReinfBarsGroup();
      layer.Bars.Add(tendon);
      section.TendonLayers.Add(layer);
      if (ductDiameter > 0)
      {
        AddTendonDuct(y, z, ductDiameter, false, materialDuct, section, id);
      }

      lastAdded[section] = tendon;
    }

    public ITendonBar GetLastAddedTendon(IReinforcedSection section)
    {
      ITendonBar tendon;
      lastAdded.TryGetValue(section, out tendon);
      return tendon;
    }

    public void AddTendonDuct(double y, double z, double diameter, bool isDebondingTube, MaterialDuct materialDuct, IReinforcedSection section, int id)
    {
      section.Ducts.Add(new TendonDuct { Id = id, Position = new Point(y, z), Diameter = diameter, IsDebondingTube = isDebondingTube, Material = materialDuct });
    }
  }
}

namespace GALVENO.Services.Setup
{
  public enum NationalAnnexCode { Austria, CzechRepublic, France, UnitedKingdom, Germany, Netherlands, Norway7, Turkey, Other }
}

namespace CI.ProjectData
{
  public class ProjectDataEc
  {
    public GALVENO.Services.Setup.NationalAnnexCode AnnexCode { get; set; }
    public bool FatigueCheck { get; set; }
    public bool FatigueAnnexNN { get; set; }
  }

  public class ProjectData
  {
    public string ProjectName { get; set; }
    public string ProjectNo { get; set; }
    public string Description { get; set; }
    public string Author { get; set; }
    public DateTime DateOfCreate { get; set; }
    public object CodeDependentData { get; set; }
  }
}
