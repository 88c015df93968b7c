/*
 * Links a surface member, and optionally one of its regions, to a subsoil, with an optional parent
 * id. Member2D is a required geometry reference, while Member2DRegion is marked optional and is
 * nullable.
 */
using System;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("1F4C3BA2-9235-4C0B-A940-4C72C9B59C30")]
    [DependsOn(typeof(NordevanStructuralSurfaceMember),typeof(NordevanStructuralSurfaceMemberRegion))]
    public class NordevanStructuralSurfaceConnection : NordevanBaseElement
    {
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        [NordevanGeomReferenceOptional]
        public NordevanStructuralSurfaceMemberRegion? Member2DRegion { get; set; }

		[NordevanReference("7C7589C8-C90C-11d4-A46A-00C06C542707")]
        public NordevanSubsoil Subsoil { get; set; }

        /// <summary>
        /// Nullable, so null means no parent id has been set.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
