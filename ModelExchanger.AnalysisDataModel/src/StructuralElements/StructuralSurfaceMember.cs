/*
 * Holds the data of a surface member and of the openings, regions and internal edges that refer
 * back to it through Member2D, each bounded by curves of StructuralPointConnection nodes. The area
 * calculation reads Edges and writes Area; the other properties hold whatever is set on them.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// A slab or wall bounded by its edges.
    /// </summary>
    public class StructuralSurfaceMember : StructuralAnalysisObjectBase, IHasColor, IHasInternalNodes
    {
        /// <summary>
        /// The area calculation joins these edges into one outline and drops each edge's last point
        /// as the first point of the next. The edges must therefore follow on from each other, end
        /// to start, and close the loop. A line keeps its points, and an arc with three or more
        /// nodes is sampled in 64 parts. When Edges is null or empty, Area is left as it is.
        /// </summary>
        public IReadOnlyList<Curve<StructuralPointConnection>> Edges { get; set; }

        /// <summary>
        /// Starts as an empty array, so a member without internal nodes reads as empty rather than
        /// null.
        /// </summary>
        public IReadOnlyList<StructuralPointConnection> InternalNodes { get; set; } = new StructuralPointConnection[0];

        public StructuralMaterial Material { get; set; }

        public MemberThickness<StructuralPointConnection> Thickness { get; set; }

        public Member2DType Type { get; set; }

        public Member2DBehaviour Behaviour { get; set; }

        public string Layer { get; set; }

        public Member2DAlignment Alignment { get; set; }

        public Length AnalysisEccentricityZ { get; set; }

        public Length StructuralEccentricityZ { get; set; }

        public LCSAdjustment<Member2DLCSType> LCSAdjustment { get; set; }

        public uint? Color { get; set; }

        /// <summary>
        /// The area of the member, once calculated (IAreaCalculationService).
        /// </summary>
        public Area? Area { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// An opening cut from a surface member.
    /// </summary>
    public class StructuralSurfaceMemberOpening : StructuralAnalysisObjectBase
    {
        public StructuralSurfaceMember Member2D { get; set; }

        public IReadOnlyList<Curve<StructuralPointConnection>> Edges { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// A part of a surface member with its own thickness and material.
    /// </summary>
    public class StructuralSurfaceMemberRegion : StructuralAnalysisObjectBase
    {
        public StructuralSurfaceMember Member2D { get; set; }

        public StructuralMaterial Material { get; set; }

        public IReadOnlyList<Curve<StructuralPointConnection>> Edges { get; set; }

        public Length Thickness { get; set; }

        public Member2DAlignment Alignment { get; set; }

        public Length EccentricityEz { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// An internal edge of a surface member.
    /// </summary>
    public class StructuralCurveEdge : StructuralAnalysisObjectBase
    {
        public StructuralSurfaceMember Member2D { get; set; }

        public IReadOnlyList<Curve<StructuralPointConnection>> Segments { get; set; }

        public Guid? ParentId { get; set; }
    }
}
