/*
 * Defines the data classes for line loads in a Nordevan model: forces and moments on beams and
 * ribs, forces and moments on surface edges, free line loads, thermal loads on members and
 * generated surface loads. Each class gives its Nordevan class identifier and the types it depends
 * on; most also name the analysis type they resemble. Properties with NordevanProperty map to
 * stored values by identifier, and the reference attributes link to other objects. The rib
 * variants repeat the beam variant's class identifier and add a second one.
 */
using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Line force along a beam.
    /// </summary>
    [NordevanClass("BC16B3C6-F464-11D4-94D3-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember))]
    [Resembles(typeof(StructuralCurveAction<CurveStructuralReferenceOnBeam>))]
    public class NordevanStructuralCurveActionOnBeam : NordevanStructuralCurveActionBase, INordevanHasTwoLoadDirectionVectors
    {
        /// <summary>
        /// The beam the load lies on, a geometric reference, unlike the plain reference to LoadCase
        /// in the base class.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember ReferenceMember { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        /// <summary>
        /// LoadAngle starts as an empty string and the three angle objects are created up front, so
        /// none of them is null on a new instance.
        /// </summary>
        [NordevanProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;

        public LoadAngleExport LoadAngleExport1st { get; set; } = new LoadAngleExport();

        public LoadAngleExport LoadAngleExport2nd { get; set; } = new LoadAngleExport();

        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
    }

    /// <summary>
    /// Line force along a rib.
    /// </summary>
    [NordevanClass("BC16B3C6-F464-11D4-94D3-000000000000", "793310A2-AD5B-44B7-AC24-A48A030FB9FE")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMemberRib))]
    [Resembles(typeof(StructuralCurveAction<CurveStructuralReferenceOnRib>))]
    public class NordevanStructuralCurveActionOnRib : NordevanStructuralCurveActionBase, INordevanHasTwoLoadDirectionVectors
    {
        /// <summary>
        /// Same shape as the beam variant, but the member is a rib, and DependsOn names the rib
        /// class.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMemberRib ReferenceMember { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        /// <summary>
        /// The default here is again an empty string, as on the beam variant.
        /// </summary>
        [NordevanProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;

        public LoadAngleExport LoadAngleExport1st { get; set; } = new LoadAngleExport();

        public LoadAngleExport LoadAngleExport2nd { get; set; } = new LoadAngleExport();

        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
    }

    /// <summary>
    /// Line moment along a beam.
    /// </summary>
    [NordevanClass("80A77F84-F6A0-11D4-94D7-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember))]
    [Resembles(typeof(StructuralCurveMoment<CurveStructuralReferenceOnBeam>))]
    public class NordevanStructuralCurveActionMomentOnBeam : NordevanStructuralCurveActionBase
    {
        /// <summary>
        /// Moment variants keep the Direction identifier of the force variants but type it as
        /// MomentDirection, and they carry no load angles.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember ReferenceMember { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }
    }

    /// <summary>
    /// Line moment along a rib.
    /// </summary>
    [NordevanClass("80A77F84-F6A0-11D4-94D7-000000000000", "63240D2B-BB4B-4D51-8537-13C503E61E15")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMemberRib))]
    [Resembles(typeof(StructuralCurveMoment<CurveStructuralReferenceOnRib>))]
    public class NordevanStructuralCurveActionMomentOnRib : NordevanStructuralCurveActionBase
    {
        [NordevanGeomReference]
        public NordevanStructuralCurveMemberRib ReferenceMember { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }
    }

    /// <summary>
    /// Shared base of line loads on an edge of a surface, of its opening or of its region.
    /// </summary>
    public abstract class NordevanStructuralCurveActionOnSlabEdgeBase : NordevanStructuralCurveActionBase
    {
        /// <summary>
        /// The surface is a required geometric reference; Opening and Region are plain references,
        /// and InternalEdge is optional.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Surface { get; set; }

        [NordevanReference]
        public NordevanStructuralSurfaceMemberOpening Opening { get; set; }

        [NordevanReference]
        public NordevanStructuralSurfaceMemberRegion Region { get; set; }

        [NordevanGeomReferenceOptional]
        public NordevanStructuralCurveEdge InternalEdge { get; set; }

        /// <summary>
        /// Index of the edge of the surface, opening or region.
        /// </summary>
        [NordevanProperty("85F8CE07-AF66-4b70-8861-2B6DFD899DAE")]
        public int Edge { get; set; }
    }

    /// <summary>
    /// Line force on a surface edge.
    /// </summary>
    [NordevanClass("BC16B3C8-F464-11D4-94D3-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralSurfaceMemberOpening), typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralCurveEdge))]
    [Resembles(typeof(StructuralCurveActionAbstract<ActionDirection, ForcePerLength>))]
    public class NordevanStructuralCurveActionOnSlabEdge : NordevanStructuralCurveActionOnSlabEdgeBase
    {
        /// <summary>
        /// The analysis type this class resembles, and the analysis types that stand for it: one per kind of edge.
        /// </summary>
        public static Type AdmParentType { get; } = typeof(StructuralCurveActionAbstract<ActionDirection, ForcePerLength>);

        /// <summary>
        /// The three concrete analysis types, for a surface edge, an opening edge and a subregion
        /// edge, all map to this one class; the set is built once and shared by every use of the
        /// class.
        /// </summary>
        public static ISet<Type> AdmTypes { get; } = new HashSet<Type>
        {
            typeof(StructuralCurveAction<CurveStructuralReferenceOnEdge>),
            typeof(StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>),
            typeof(StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>)
        };

        /// <summary>
        /// The force variant types Direction as ActionDirection; the moment variant below uses
        /// MomentDirection under the same identifier.
        /// </summary>
        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }
    }

    /// <summary>
    /// Line moment on a surface edge.
    /// </summary>
    [NordevanClass("C8390D34-1C9A-4190-8EEC-1A1BC146D5DA")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralSurfaceMemberOpening), typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralCurveEdge))]
    [Resembles(typeof(StructuralCurveActionAbstract<MomentDirection, TorquePerLength>))]
    public class NordevanStructuralCurveActionMomentOnSlabEdge : NordevanStructuralCurveActionOnSlabEdgeBase
    {
        /// <summary>
        /// The analysis type this class resembles, and the analysis types that stand for it: one per kind of edge.
        /// </summary>
        public static Type AdmParentType { get; } = typeof(StructuralCurveActionAbstract<MomentDirection, TorquePerLength>);

        /// <summary>
        /// Mirrors the force class's set with StructuralCurveMoment in place of
        /// StructuralCurveAction, for the same three kinds of edge.
        /// </summary>
        public static ISet<Type> AdmTypes { get; } = new HashSet<Type>
        {
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnEdge>),
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>),
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>)
        };

        /// <summary>
        /// Same Direction identifier as the force edge class, typed as MomentDirection.
        /// </summary>
        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }
    }

    /// <summary>
    /// Free line load, placed by its own curves.
    /// </summary>
    [NordevanClass("F1A8072A-7476-4C66-AB95-27AEE497E75C")]
    [DependsOn(typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralCurveActionFree : NordevanStructuralActionFreeBase
    {
        /// <summary>
        /// Same identifiers as Value1, Value2 and Distribution in
        /// NordevanStructuralCurveActionBase, differing only in letter case. This class declares
        /// them itself because it derives from the free action base instead.
        /// </summary>
        [NordevanProperty("49F80183-A4E5-11D4-A43A-000000000000")]
        public double Value1 { get; set; }

        [NordevanProperty("49F80184-A4E5-11D4-A43A-000000000000")]
        public double Value2 { get; set; }

        [NordevanProperty("49F80185-A4E5-11D4-A43A-000000000000")]
        public CurveDistribution Distribution { get; set; }

        /// <summary>
        /// Neither direction vector, X/Y/Z nor X2/Y2/Z2, carries a property attribute; each
        /// component is zero until set.
        /// </summary>
        public double DirectionVectorX { get; set; }

        public double DirectionVectorY { get; set; }

        public double DirectionVectorZ { get; set; }

        public double DirectionVectorX2 { get; set; }

        public double DirectionVectorY2 { get; set; }

        public double DirectionVectorZ2 { get; set; }
    }

    /// <summary>
    /// Temperature load along a beam or rib.
    /// </summary>
    [NordevanClass("80A77F86-F6A0-11D4-94D7-000000000000")]
    [DependsOn(typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralCurveMemberRib), typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralCurveActionThermal : NordevanBaseElement, INordevanStructuralLoadElement, DataModelDataAccess.Interfaces.IHasNordevanCoordinateDefinition
    {
        /// <summary>
        /// Member is a required geometric reference and MemberRib an optional one, while DependsOn
        /// lists both member classes and the load case.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember Member { get; set; }

        [NordevanGeomReferenceOptional]
        public NordevanStructuralCurveMemberRib MemberRib { get; set; }

        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        [NordevanProperty("49F80185-A4E5-11D4-A43A-000000000000")]
        public TemperatureVariation Variation { get; set; }

        /// <summary>
        /// ForceAction has no property attribute, unlike the values around it.
        /// </summary>
        public CurveForceAction ForceAction { get; set; }

        /// <summary>
        /// DeltaT and TempL, TempR, TempT and TempB are each stored under their own identifier, and
        /// Variation chooses how they are used.
        /// </summary>
        [NordevanProperty("49F80183-A4E5-11D4-A43A-000000000000")]
        public double DeltaT { get; set; }

        [NordevanProperty("49F8018B-A4E5-11D4-A43A-000000000000")]
        public double TempL { get; set; }

        [NordevanProperty("49F80189-A4E5-11D4-A43A-000000000000")]
        public double TempR { get; set; }

        [NordevanProperty("49F8018A-A4E5-11D4-A43A-000000000000")]
        public double TempT { get; set; }

        [NordevanProperty("49F8018C-A4E5-11D4-A43A-000000000000")]
        public double TempB { get; set; }

        /// <summary>
        /// The placement values repeat those of NordevanStructuralCurveActionBase with the same
        /// identifiers, since this class does not derive from it.
        /// </summary>
        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; }

        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; }

        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double StartPoint { get; set; }

        [NordevanProperty("F68C16F0-8E6D-11d4-A419-000000000000")]
        public double EndPoint { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// Surface load generated over a whole 2D member (Q times Coeff1).
    /// </summary>
    [NordevanClass("78ECA9E6-4F0B-4038-AAC7-37509354FCDC")]
    [DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralGeneratedSurfaceAction : NordevanBaseElement, INordevanStructuralLoadElement
    {
        /// <summary>
        /// The 2D member the generated load covers; IsValid below needs it and LoadCase to be set.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [NordevanProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        /// <summary>
        /// For Type LinearUpwards or LinearDownwards, IsUniform is false and the value comes from
        /// Coeff1; for any other type, it comes from Q.
        /// </summary>
        [NordevanProperty("03254CCF-56E2-4d2d-9B6B-552539BCA3AE")]
        public double Q { get; set; }

        [NordevanProperty("F735B2B8-BA03-4652-A434-D1D608B856EA")]
        public double Coeff1 { get; set; }

        /// <summary>
        /// A linear action varies over the member (its value is Coeff1); any other type is uniform (its value is Q).
        /// </summary>
        public bool IsUniform => Type != ActionLoadType.LinearUpwards && Type != ActionLoadType.LinearDownwards;

        /// <summary>
        /// The action stands on a member and belongs to a load case.
        /// </summary>
        public bool IsValid => Member2D != null && LoadCase != null;

        /// <summary>
        /// This CoordinateSystem identifier differs from the one the action base classes use.
        /// Location below matches the free action base's identifier up to letter case.
        /// </summary>
        [NordevanProperty("A98C4369-F195-4992-ACBE-9119E1E6E0A3")]
        public CoordinateSystem CoordinateSystem { get; set; }

        [NordevanProperty("E2B671A4-2A15-41e5-84BD-5A2A5B827A40")]
        public Location Location { get; set; }
    }
}
