/*
 * Stores a surface-member region as plain properties with no logic. The attributes tag which
 * properties map to property identifiers and which link to other elements, and name the types this
 * one depends on.
 */
using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using GarveNor.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Part of a surface member with its own thickness and material, bounded by Edges.
    /// </summary>
    [NordevanClass("574D0077-2B60-47EB-AF81-F06E54C7BB1A")]
    [DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralPointConnectionAsInternalNode))]
    public class NordevanStructuralSurfaceMemberRegion : NordevanBaseElement, IHasEdges
    {
        /// <summary>
        /// Tagged as a geometry reference, whereas Material carries a plain reference attribute.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        [NordevanReference]
        public NordevanStructuralMaterial Material { get; set; }

        [NordevanProperty("82644AB6-D9DD-4636-B771-C6ED05FA9171")]
        public double Thickness { get; set; }

        [NordevanProperty("54DE517C-F821-4fda-9D7C-4E552CA89126")]
        public Member2DAlignment Alignment { get; set; }

        [NordevanProperty("92FAA4D4-FE27-49ea-9D21-91A7EC47E12E")]
        public double EccentricityEz { get; set; }

        /// <summary>
        /// Edges and ParentId carry no mapping attribute, unlike the properties above; Edges is the
        /// IHasEdges member.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; }

        public Guid? ParentId { get; set; }
    }
}
