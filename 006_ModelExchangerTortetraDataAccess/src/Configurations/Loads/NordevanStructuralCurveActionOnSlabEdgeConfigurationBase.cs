/*
 * Supplies the shared mapping for curve actions placed on a slab edge, for any item type deriving
 * from NordevanStructuralCurveActionOnSlabEdgeBase. A derived configuration passes its own class
 * id, which is forwarded unchanged to the curve action base. The derived class then adds its own
 * mappings on top of the four dependencies, four references and Edge property id set here.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralCurveActionOnSlabEdgeConfigurationBase<TItem> : NordevanStructuralCurveActionBaseConfiguration<TItem>
        where TItem : NordevanStructuralCurveActionOnSlabEdgeBase
    {
        protected NordevanStructuralCurveActionOnSlabEdgeConfigurationBase(Guid classId)
            : base(classId)
        {
            DependsOn(
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralCurveEdge));

            Property(instance => instance.Surface).SetIsNordevanGeometryReference();
            Property(instance => instance.Opening).SetIsNordevanReference();
            Property(instance => instance.Region).SetIsNordevanReference();
            // InternalEdge is the only optional geometry reference here: Surface is a required
            // geometry reference, while Opening and Region are plain references.
            Property(instance => instance.InternalEdge).SetIsNordevanGeometryOptionalReference();
            Property(instance => instance.Edge).HasNordevanPropertyId(new Guid("85F8CE07-AF66-4b70-8861-2B6DFD899DAE"));
        }
    }
}
