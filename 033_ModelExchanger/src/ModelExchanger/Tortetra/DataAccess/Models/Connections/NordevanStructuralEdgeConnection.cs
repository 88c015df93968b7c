/*
 * Sealed line connection on an edge of a surface member, an opening or a region, picked by the
 * Edge index that fulfils IHasNordevanEdgeIndex. The coordinate, translation and rotation members
 * come from NordevanStructuralLineConnectionBase, and ParentId is an optional parent Guid.
 */
using System;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    [NordevanClass("24449635-FE8C-46B5-8C97-9E0CA33F0E70")]
    [DependsOn(typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralSurfaceMemberOpening))]
    // NordevanStructuralEdgeConnection
    public sealed class NordevanStructuralEdgeConnection : NordevanStructuralLineConnectionBase, IHasNordevanEdgeIndex, IHasNordevanCoordinateDefinition, IHasNordevanRotation, IHasNordevanTranslation
    {
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralSurfaceMemberOpening Member2DOpening { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralSurfaceMemberRegion Member2DRegion { get; set; }

        /// <summary>
        /// Edge is the only member here with its own property id attribute; the three geometry
        /// references carry reference attributes instead.
        /// </summary>
        [NordevanProperty("85F8CE07-AF66-4b70-8861-2B6DFD899DAE")]
        public int Edge { get; set; }

        public Guid? ParentId { get; set; }
    }
}
