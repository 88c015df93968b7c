using ModelExchanger.AnalysisDataModel.Interfaces;
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Subtypes.Load;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Loads
{
    /// <summary>
    /// A surface load on a surface member, one of its regions, or a load distribution.
    /// </summary>
    public class StructuralSurfaceAction : StructuralAnalysisObjectBase, ILoadAnalysisObject
    {
        public StructuralLoadCase LoadCase { get; set; }

        public StructuralSurfaceMember Member2DReference { get; set; }

        public StructuralSurfaceMemberRegion Member2DRegionReference { get; set; }

        public StructuralSurfaceActionDistribution Member2DDistributionReference { get; set; }

        public ActionDirection Direction { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public Location Location { get; set; }

        public double Value { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// A surface load over the area its own edges bound, on no member.
    /// </summary>
    public class StructuralSurfaceActionFree : StructuralAnalysisObjectBase, ILoadAnalysisObject
    {
        public StructuralLoadCase LoadCase { get; set; }

        public IReadOnlyList<Curve<Coordinate>> Edges { get; set; }

        public ActionDirection Direction { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public Location Location { get; set; }

        public IStructuralSurfaceActionFreeLoad LoadDefinition { get; set; }
    }

    /// <summary>
    /// A temperature load on a surface member or one of its regions.
    /// </summary>
    public class StructuralSurfaceActionThermal : StructuralAnalysisObjectBase, ILoadAnalysisObject
    {
        public StructuralLoadCase LoadCase { get; set; }

        public StructuralSurfaceMember Member2D { get; set; }

        public StructuralSurfaceMemberRegion Member2DRegion { get; set; }

        public TemperatureVariation Variation { get; set; }

        public Temperature Value1 { get; set; }

        public Temperature? Value2 { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// An area bounded by its edges that hands surface loads on to beams, edges or nodes.
    /// </summary>
    public class StructuralSurfaceActionDistribution : StructuralAnalysisObjectBase
    {
        public IReadOnlyList<Curve<StructuralPointConnection>> Edges { get; set; }

        public SurfaceActionDistributionType Type { get; set; }

        public SurfaceActionDistributionTo DistributionTo { get; set; }

        public IReadOnlyList<StructuralCurveMember> Members1D { get; set; }

        public LCSAdjustment<Member2DLCSType> LCSAdjustment { get; set; }
    }
}
