/*
 * Holds the mappings shared by point actions. A derived configuration passes its class id, which
 * is forwarded to the common object configuration. The derived class inherits the load case
 * dependency, the LoadCase reference and the Type and CoordinateSystem ids set here before adding
 * its own mappings.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralPointActionBaseConfiguration<TAction> : NordevanObjectCommonConfiguration<TAction>
        where TAction : NordevanStructuralPointActionBase
    {
        public NordevanStructuralPointActionBaseConfiguration(Guid classId)
            : base(classId)
        {
            DependsOn(typeof(NordevanStructuralLoadCase));

            Property(instance => instance.LoadCase).SetIsNordevanReference();
            Property(instance => instance.Type).HasNordevanPropertyId(new Guid("49F8017C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.CoordinateSystem).HasNordevanPropertyId(new Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
        }
    }
}
