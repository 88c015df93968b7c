/*
 * Line connection placed on a curve member, which may also refer to a rib, with an optional parent
 * Guid. The coordinate, translation and rotation members that its interfaces require come from
 * NordevanStructuralLineConnectionBase; it adds only these references.
 */
using System;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    // NordevanStructuralLinearConnection
    [NordevanClass("61FC64DE-5B75-4074-BF61-DA1AAA0A194C")]
    [DependsOn(typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralCurveMemberRib))]
    public class NordevanStructuralCurveConnection : NordevanStructuralLineConnectionBase, IHasNordevanCoordinateDefinition, IHasNordevanRotation, IHasNordevanTranslation
    {
        [NordevanGeomReference]
        public NordevanStructuralCurveMember Member { get; set; }

        [NordevanGeomReferenceOptional]
        public NordevanStructuralCurveMemberRib MemberRib { get; set; }

        public Guid? ParentId { get; set; }
    }
}
