/*
 * Describes a surface member with its thickness, material, type, behaviour, alignment,
 * eccentricities, layer, color and local coordinate system settings, plus its edges, internal
 * nodes and optional parent id. The constructor sets a zero thickness so that ThicknessForColor
 * can read Thickness.ThicknessFirst straight away. The second local axis vector and LCSTypeDefault
 * pass false to their property attributes.
 */
using System;
using System.Collections.Generic;
using GarveNor;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;
using UnitsNet.Units;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// NordevanModelColor works with ThicknessForColor below, which is marked as the dependency.
    /// </summary>
    [NordevanClass("8708ED31-8E66-11D4-AD94-F6F5DE2BE344")]
    [DependsOn(typeof(NordevanStructuralPointConnection), typeof(NordevanStructuralMaterial))]
    [NordevanModelColor]
    public class NordevanStructuralSurfaceMember : NordevanBaseElement, IHasLCSAdjustment<Member2DLCSType>, IHasColor, INordevanIHasInternalNodes, IHasLayer
    {
        /// <summary>
        /// Starts as an empty array, so callers can enumerate it before any nodes are assigned.
        /// </summary>
        public IReadOnlyList<NordevanStructuralPointConnection> InternalNodes { get; set; } = Array.Empty<NordevanStructuralPointConnection>();

        /// <summary>
        /// Creates a MemberThickness of zero meters, so a new object has a non-null Thickness and
        /// ThicknessForColor reads 0.
        /// </summary>
        public NordevanStructuralSurfaceMember()
        {
            Thickness = new MemberThickness<NordevanStructuralPointConnection>(Length.FromMeters(0d));
        }

        /// <summary>
        /// Reads ThicknessFirst in meters, so a 250 mm thickness gives 0.25. It throws a
        /// NullReferenceException if Thickness has been set to null, so Thickness must stay
        /// non-null.
        /// </summary>
        [NordevanModelColorDoubleDependency]
        public double ThicknessForColor => Thickness.ThicknessFirst.Meters;

        public MemberThickness<NordevanStructuralPointConnection> Thickness { get; set; }

        [NordevanReference("77705284-EEB9-11D4-B450-00104BC3B531")]
        public NordevanStructuralMaterial Material { get; set; }

        [NordevanProperty("9E0940DF-9062-456A-AF36-7F16AD031295")]
        public Member2DType Type { get; set; }

        [NordevanProperty("323F8707-F52C-409a-BFAF-7A6EB0715295")]
        public Member2DBehaviour Behaviour { get; set; }

        [NordevanProperty("35E4A750-E358-11D4-AE4C-000000000000")]
        public string Layer { get; set; }

        [NordevanProperty("54DE517C-F821-4fda-9D7C-4E552CA89126")]
        public Member2DAlignment Alignment { get; set; }

        /// <summary>
        /// A plain double here, unlike the rib's EccentricityEz, which is a Length.
        /// </summary>
        [NordevanProperty("92FAA4D4-FE27-49EA-9D21-91A7EC47E12E")]
        public double EccentricityEz { get; set; }

        [NordevanProperty("10E009FB-0AEA-4a4c-B2D0-EAAE455350EB")]
        public double CadModelEccZ { get; set; }

        /// <summary>
        /// Nullable and without a property identifier, so a missing color is kept distinct from 0.
        /// </summary>
        public uint? Color { get; set; }

        [NordevanProperty("EA31B9FE-329C-4DE7-9B0E-397A97799B7C")]
        public int Shape { get; set; }

        [NordevanProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F")]
        public Member2DLCSType LCSType { get; set; }
 
        [NordevanProperty("CF40AB76-1538-4aaa-9E12-A5590CCE6921")]
        public double SlabLocalAxis { get; set; }

        [NordevanProperty("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE")]
        public double LCSRotation { get; set; }

        [NordevanProperty("B2A52058-32CC-490e-A29E-814A2EEB376F")]
        public double LCSVectX { get; set; }

        [NordevanProperty("97A685A1-5C11-44e2-BA33-AE193439F393")]
        public double LCSVectY { get; set; }

        [NordevanProperty("6BF4038A-2BF8-4d47-A85B-6A038F5ED063")]
        public double LCSVectZ { get; set; }

        [NordevanProperty("7D9B9DAE-B5D4-4967-A97C-C4AEB99A6FF3", false)]  
        public double LCSVectX2 { get; set; }

        [NordevanProperty("D5BA4C28-BB43-4e66-A167-056D6274F850", false)]
        public double LCSVectY2 { get; set; }

        [NordevanProperty("7CDD7DC0-B660-4464-9655-D5D8A318CDC5", false)]
        public double LCSVectZ2 { get; set; }

        /// <summary>
        /// Shares its identifier with LCSType but is a double and passes false to the attribute.
        /// </summary>
        [NordevanProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", false)]
        public double LCSTypeDefault { get; set; }

        /// <summary>
        /// Has no default, so it stays null until assigned, unlike InternalNodes.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; }

        public Guid? ParentId { get; set; }
    }
}
