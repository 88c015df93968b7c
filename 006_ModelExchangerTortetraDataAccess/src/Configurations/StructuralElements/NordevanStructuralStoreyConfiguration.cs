/*
 * Maps storeys to a Nordevan object type by the type Guid alone; the constructor sets no
 * dependencies or property settings, so everything comes from the base configuration.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralStoreyConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralStorey>
    {
        public NordevanStructuralStoreyConfiguration() : base(new System.Guid("071CA49E-0D4A-4ae1-8F6F-C0A97E89D576"))
        {

        }
    }
}
