/*
 * Maps proxy elements to a Nordevan object type. It depends on point connections and structural
 * materials, links Material as a Nordevan reference and gives Layer a property Guid.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralProxyElementConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralProxyElement>
    {
        public NordevanStructuralProxyElementConfiguration() : base(new System.Guid("3EE7311A-A178-4039-9C6C-0AD1ACBA64EC"))
        {
            DependsOn(typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralMaterial));

            Property(instance => instance.Material)
                .SetIsNordevanReference();

            // Layer uses the same property Guid as Layer in the surface member and surface action
            // distribution configurations.
            Property(instance => instance.Layer)
                .HasNordevanPropertyId(new System.Guid("35E4A750-E358-11D4-AE4C-000000000000"));
        }
    }
}
