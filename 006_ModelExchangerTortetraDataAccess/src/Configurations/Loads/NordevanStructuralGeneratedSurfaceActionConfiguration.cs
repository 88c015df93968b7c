/*
 * Maps the generated surface action to its Nordevan class. The constructor forwards a fixed class
 * id to the common configuration and declares the surface member and load case types as
 * dependencies. It marks Member2D as a geometry reference and maps the remaining six properties to
 * fixed property ids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
	public sealed class NordevanStructuralGeneratedSurfaceActionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralGeneratedSurfaceAction>
    {
        public NordevanStructuralGeneratedSurfaceActionConfiguration()
            : base(new Guid("78ECA9E6-4F0B-4038-AAC7-37509354FCDC"))
        {
            DependsOn(
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralLoadCase));

            Property(instance => instance.Member2D).SetIsNordevanGeometryReference();
            // Direction and Type reuse the ids given to Direction in the slab edge configuration
            // and to Type in the point action base, since Guid parsing ignores the 11d4 and 11D4
            // casing.
            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Type).HasNordevanPropertyId(new Guid("49F8017C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Q).HasNordevanPropertyId(new Guid("03254CCF-56E2-4d2d-9B6B-552539BCA3AE"));
            Property(instance => instance.Coeff1).HasNordevanPropertyId(new Guid("F735B2B8-BA03-4652-A434-D1D608B856EA"));
            Property(instance => instance.CoordinateSystem).HasNordevanPropertyId(new Guid("A98C4369-F195-4992-ACBE-9119E1E6E0A3"));
            Property(instance => instance.Location).HasNordevanPropertyId(new Guid("E2B671A4-2A15-41e5-84BD-5A2A5B827A40"));
        }
    }
}
