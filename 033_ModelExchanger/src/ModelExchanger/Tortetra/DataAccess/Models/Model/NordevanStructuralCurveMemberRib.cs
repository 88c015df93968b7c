/*
 * Holds the data of a rib: a curve member linked through Member2D to a surface member that may be
 * absent, with a connection type, a shape position, and left, right and overall widths. Each width
 * comes in four forms: for forces and for checks, each as a value and as a length variant, all
 * stored as plain doubles. Most properties carry a NordevanProperty identifier. EccentricityEz
 * carries none and is kept as a UnitsNet Length.
 */
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("ECB5D684-7357-11D4-9F6C-00104BC3B443", "7A8DFCE7-6B96-4E69-9DD1-7FA07B0E70AB")]
    [DependsOn(typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralSurfaceMember))]
    public class NordevanStructuralCurveMemberRib : NordevanStructuralCurveMemberBase, IHasNordevanRibWidth, IHasRibWidthGeneral<double>, IHasRibWidthLengthGeneral<double>
    {
        /// <summary>
        /// The geometry reference attribute is given false here, and the type is nullable, so a rib
        /// can hold no surface member.
        /// </summary>
        [NordevanGeomReferenceAttribute(false)]
        public NordevanStructuralSurfaceMember? Member2D { get; set; }

        [NordevanProperty("6002DBF3-63C1-4333-BBE5-A7503C053790")]
        public TypeOfConnection TypeOfConnection { get; set; }

        [NordevanProperty("D590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D")]
        public RibShape Position { get; set; }

        /// <summary>
        /// The left-side block of four widths is mirrored by the right-side block and then by the
        /// overall block below, in the same order.
        /// </summary>
        [NordevanProperty("900EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthLeftForForces { get; set; }

        [NordevanProperty("DDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthLeftForCheck { get; set; }

        [NordevanProperty("612AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthLeftForForcesLength { get; set; }

        [NordevanProperty("10D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthLeftForCheckLength { get; set; }

        [NordevanProperty("A00EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthRightForForces { get; set; }

        [NordevanProperty("EDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthRightForCheck { get; set; }

        [NordevanProperty("712AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthRightForForcesLength { get; set; }

        [NordevanProperty("20D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthRightForCheckLength { get; set; }

        /// <summary>
        /// Uses the same property identifier as WidthLeftForForces, and the next three overall
        /// widths also share identifiers with their left-side counterparts, so keep the pairs in
        /// step when either changes.
        /// </summary>
        [NordevanProperty("900EC63C-EC31-4030-80FE-12F4DAE0D409")]
        public double WidthForForces { get; set; }

        [NordevanProperty("DDA1A686-3E7F-4dab-A515-5182097D8C14")]
        public double WidthForCheck { get; set; }

        [NordevanProperty("612AB424-CB97-4f33-BDA8-42139D8D0788")]
        public double WidthForForcesLength { get; set; }

        [NordevanProperty("10D7F77F-25A8-447a-8ACB-CCB9D45035F4")]
        public double WidthForCheckLength { get; set; }

        /// <summary>
        /// Defaults to OneAndHalf, and Alignment below defaults to Middle, when nothing else is
        /// assigned.
        /// </summary>
        [NordevanProperty("E590E9DE-6EB7-4fdd-899F-5DD2D3C83C3D")]
        public RibWidth EffectiveWidth { get; set; } = RibWidth.OneAndHalf;

        [NordevanProperty("52FA6512-04F3-4d91-B380-0D4EF0FB41F3")]
        public RibAlignment Alignment { get; set; } = RibAlignment.Middle;

        /// <summary>
        /// Unlike the widths, this is a UnitsNet Length that starts at zero and has no
        /// NordevanProperty identifier.
        /// </summary>
        public Length EccentricityEz { get; set; } = UnitsNet.Length.Zero;
    }
}
