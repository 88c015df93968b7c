/*
 * Base configuration for curve actions on members. It builds directly on the common configuration,
 * not on the action base chain, so it registers load case, Type and CoordinateSystem itself with
 * the same Guids the action base uses. It then binds magnitudes, distribution, coordinate
 * definition, origin, end points, location and eccentricities to fixed property Guids. The beam
 * and rib configurations add the referenced member and direction after this constructor has run.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralCurveActionBaseConfiguration<TCurveAction> : NordevanObjectCommonConfiguration<TCurveAction> where TCurveAction : NordevanStructuralCurveActionBase
    {
        protected NordevanStructuralCurveActionBaseConfiguration(Guid classId) : base(classId)
        {
            // Declares the load case type as a dependency, matching the reference flag set on
            // LoadCase below.
            DependsOn(typeof(NordevanStructuralLoadCase));
            Property(instance => instance.LoadCase).SetIsNordevanReference();
            Property(instance => instance.Type).HasNordevanPropertyId(new Guid("49F8017C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Distribution).HasNordevanPropertyId(new Guid("49F80185-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Value1).HasNordevanPropertyId(new Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Value2).HasNordevanPropertyId(new Guid("49F80184-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.CoordinateSystem).HasNordevanPropertyId(new Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
            Property(instance => instance.Location).HasNordevanPropertyId(new Guid("F68C16F1-8E6D-11d4-A419-000000000000"));
            Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Origin).HasNordevanPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            Property(instance => instance.StartPoint).HasNordevanPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
            Property(instance => instance.EndPoint).HasNordevanPropertyId(new Guid("F68C16F0-8E6D-11d4-A419-000000000000"));
            Property(instance => instance.EccentricityEy).HasNordevanPropertyId(new Guid("F68C16E3-8E6D-11d4-A419-000000000000"));
            Property(instance => instance.EccentricityEz).HasNordevanPropertyId(new Guid("F68C16E4-8E6D-11d4-A419-000000000000"));

            // ParentId stays on the model but is marked not to be exported.
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
