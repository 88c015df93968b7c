/*
 * Configures the free curve action under its own class Guid. It inherits load case, direction,
 * type, coordinate system, validity and location from the free action chain, and adds magnitude
 * and distribution bindings.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionFreeConfiguration : NordevanStructuralActionFreeBaseConfiguration<NordevanStructuralCurveActionFree>
    {
        public NordevanStructuralCurveActionFreeConfiguration() : base(new Guid("F1A8072A-7476-4C66-AB95-27AEE497E75C"))
        {
            DependsOn(typeof(NordevanStructuralLoadCase));

            // These are the Guids the curve action base uses for the same properties; only the
            // letter case differs, and Guid parsing ignores case.
            Property(instance => instance.Value1).HasNordevanPropertyId(new Guid("49F80183-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.Value2).HasNordevanPropertyId(new Guid("49F80184-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.Distribution)
                .HasNordevanPropertyId(new Guid("49F80185-A4E5-11D4-A43A-000000000000"));
        }
    }
}
