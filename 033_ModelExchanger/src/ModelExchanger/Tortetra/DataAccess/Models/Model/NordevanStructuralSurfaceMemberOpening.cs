/*
 * Describes an opening in a surface member. Member2D is the required geometry reference to that
 * member, Edges holds its boundary curves, and ParentId optionally links it to a parent. Edges has
 * no default and stays null until set.
 */
using System;
using System.Collections.Generic;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("EBA9B148-F564-4DB1-9E2D-F1937FFA4523")]
    [DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralPointConnectionAsInternalNode))]
    public class NordevanStructuralSurfaceMemberOpening : NordevanBaseElement, IHasEdges
    {
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        public IEnumerable<Curve> Edges { get; set; }

        public Guid? ParentId { get; set; }
    }
}
