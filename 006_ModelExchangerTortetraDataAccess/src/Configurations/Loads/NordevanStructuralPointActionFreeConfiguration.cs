/*
 * Maps the free point action, which builds on the no-curve action base rather than the point
 * action base. It declares the load case dependency itself and maps the X, Y and Z coordinates and
 * Value to fixed property ids.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralPointActionFreeConfiguration : NordevanStructuralActionBaseNoCurveConfiguration<NordevanStructuralPointActionFree>
    {
        public NordevanStructuralPointActionFreeConfiguration()
            : base(new Guid("e03984fc-b420-4c03-8d2f-72ea2fab147d"))
        {
            DependsOn(typeof(NordevanStructuralLoadCase));

            Property(instance => instance.X).HasNordevanPropertyId(new Guid("C1DD759A-4291-481b-B819-92E3AA9E04B7"));
            Property(instance => instance.Y).HasNordevanPropertyId(new Guid("A84A15AC-FEC2-4c27-84B4-CFA676615934"));
            Property(instance => instance.Z).HasNordevanPropertyId(new Guid("07B9CEDF-76BA-49f1-BEA4-66595982516A"));
            // This is the same id used for Value on beam point actions and for DeltaT on thermal
            // curve actions.
            Property(instance => instance.Value).HasNordevanPropertyId(new Guid("49F80183-A4E5-11d4-A43A-000000000000"));
        }
    }
}
