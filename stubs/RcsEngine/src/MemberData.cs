// Stand-in for the RCS engine's member data (GALVENO.Services.MemberData): the time axis, column and beam data of a
// concrete check member and the detailing checks. Not the real engine.
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GALVENO.Services.MemberData.Concrete
{
  /// <summary>One time of the member's time axis.</summary>
  public partial class TimePoint
  {
    public string Name { get; set; }
    public double Time { get; set; }
    public string Description { get; set; }
    public bool Stage { get; set; }
    public double Age { get; set; }
    public bool Prestressing { get; set; }
    public bool LastConstructionStage { get; set; }
    public bool AllowCheckInAgeLess3Days { get; set; }
    public bool Fix2DRotation { get; set; }
  }

  public partial class TimeAxis
  {
    /// <summary>Adds a time and keeps the axis ordered by time.</summary>
    public void AddTime(string name, double time, string description, bool stage, double age, bool prestressing, bool lastConstructionStage, bool allowCheckInAgeLess3Days, bool fix2DRotation)
    {
      Times.Add(new TimePoint
      {
        Name = name, Time = time, Description = description, Stage = stage, Age = age, Prestressing = prestressing,
        LastConstructionStage = lastConstructionStage, AllowCheckInAgeLess3Days = allowCheckInAgeLess3Days, Fix2DRotation = fix2DRotation,
      });
      Times.Sort((a, b) => a.Time.CompareTo(b.Time));
    }
  }

  /// <summary>Concrete data of a member: one time axis per variant, created on first use.</summary>
  public partial class ConcreteMemberData
  {
    private readonly Dictionary<int, TimeAxis> timeAxes = new Dictionary<int, TimeAxis>();

    public object GetTimeAxis(int index)
    {
      TimeAxis axis;
      if (!timeAxes.TryGetValue(index, out axis))
      {
        axis = new TimeAxis();
        timeAxes.Add(index, axis);
      }

      return axis;
    }
  }

  /// <summary>A point of the effective torsion outline given by a stirrup vertex.</summary>
  public partial class ReinfSectPointStirrupVert
  {
    public ReinfSectPointStirrupVert(int stirrupId, int vertexIndex)
    {
      StirrupId = stirrupId;
      VertexIndex = vertexIndex;
    }

    public int StirrupId { get; private set; }
    public int VertexIndex { get; private set; }
  }

  /// <summary>A point of the effective torsion outline given by its coordinates.</summary>
  public partial class ReinfSectPointYZ
  {
    public ReinfSectPointYZ(Point point)
    {
      Point = point;
    }

    public Point Point { get; private set; }
  }
}

namespace GALVENO.Services.MemberData.Concrete.Ec2
{
  /// <summary>Column and beam data by variant, created on first use (beam data only when asked to create it).</summary>
  public partial class ConcreteMemberDataEc2
  {
    private readonly Dictionary<int, ColumnDataEc2> columnData = new Dictionary<int, ColumnDataEc2>();
    private readonly Dictionary<int, BeamDataEc2> beamData = new Dictionary<int, BeamDataEc2>();

    public object GetColumnData(int index)
    {
      ColumnDataEc2 data;
      if (!columnData.TryGetValue(index, out data))
      {
        data = new ColumnDataEc2();
        columnData.Add(index, data);
      }

      return data;
    }

    public object GetBeamData(int index, bool create)
    {
      BeamDataEc2 data;
      if (!beamData.TryGetValue(index, out data) && (create || index == 0))
      {
        data = new BeamDataEc2();
        beamData.Add(index, data);
      }

      return data;
    }
  }
}

namespace GALVENO.Services.Concrete.ServicePoint.Results.Ec2
{
  /// <summary>Each detailing check passes when its ratio to the limit is at most 1.</summary>
  public partial class ResULSDetailingOneCombiEC2
  {
    public bool CheckMinLongReinfPercentageCheckValue() => CalcMinLongReinfPercentageCheckValue <= 1;
    public bool CheckMaxLongReinfPercentageCheckValue() => CalcMaxLongReinfPercentageCheckValue <= 1;
    public bool CheckMinLongReinfDistanceCheckValue() => CalcMinLongReinfDistanceCheckValue <= 1;
    public bool CheckMaxLongReinfDistanceCheckValue() => CalcMaxLongReinfDistanceCheckValue <= 1;
    public bool CheckMinLongReinfDiameterCheckValue() => CalcMinLongReinfDiameterCheckValue <= 1;
    public bool CheckMinLongReinfNumberCheckValue() => CalcMinLongReinfNumberCheckValue <= 1;
    public bool CheckMinShearReinfPercentageCheckValue() => CalcMinShearReinfPercentageCheckValue <= 1;
    public bool CheckMaxShearReinfPercentageCheckValue() => CalcMaxShearReinfPercentageCheckValue <= 1;
    public bool CheckMaxShearReinfDistanceCheckValue() => CalcMaxShearReinfDistanceCheckValue <= 1;
    public bool CheckMaxShearReinfTransDistanceCheckValue() => CalcMaxShearReinfTransDistanceCheckValue <= 1;
    public bool CheckMinShearReinfDiameterCheckValue() => CalcMinShearReinfDiameterCheckValue <= 1;
    public bool CheckMinShearReinfMandrelDiameterCheckValue() => CalcMinShearReinfMandrelDiameterCheckValue <= 1;
    public bool CheckMinTendonDistanceCheckValue() => CalcMinTendonDistanceCheckValue <= 1;
    public bool CheckMinDuctDistanceCheckValue() => CalcMinDuctDistanceCheckValue <= 1;
    public bool CheckMaxBentUpReinfDistCheckValue() => CalcMaxBentUpReinfDistCheckValue <= 1;
  }
}
