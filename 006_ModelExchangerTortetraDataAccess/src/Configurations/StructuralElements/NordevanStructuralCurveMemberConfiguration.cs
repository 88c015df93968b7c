/*
 * Maps a structural curve member to and from TORTETRA on top of the shared curve-member base. It
 * adds the local coordinate system, system line, eccentricities and CAD model eccentricities.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralCurveMemberConfiguration : NordevanStructuralCurveMemberBaseConfiguration<NordevanStructuralCurveMember>
    {
        /// <inheritdoc />
        public NordevanStructuralCurveMemberConfiguration()
        {
            // This constructor passes no class id because the parameterless base constructor runs
            // first. The base supplies the id and maps CrossSection, Type, Behaviour, Layer,
            // BucklingLength, Length and ParentId. The varying-member configuration listed here
            // depends on the cross-section type in turn.
            DependsOn(
                typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralCrossSection),
                typeof(NordevanStructuralCurveMemberVarying));

            // LCSType, LCSRotation and the three LCSVect values make up the local coordinate
            // system group, each stored under its own property id.
            Property(instance => instance.LCSType).HasNordevanPropertyId(new Guid("7ACE87D2-E095-11d4-AE45-000000000000"));
            Property(instance => instance.LCSRotation).HasNordevanPropertyId(new Guid("53958BB1-3582-4467-8007-B06C5A047327"));
            Property(instance => instance.LCSVectX).HasNordevanPropertyId(new Guid("582C3E5E-5C1E-4b67-A602-BEABCA765A8F"));
            Property(instance => instance.LCSVectY).HasNordevanPropertyId(new Guid("538CCED0-4E15-4427-B1F5-96A9220C5749"));
            Property(instance => instance.LCSVectZ).HasNordevanPropertyId(new Guid("C32BD883-A424-4a52-AC7D-7779CDF59FB3"));
            Property(instance => instance.SystemLine).HasNordevanPropertyId(new Guid("BAE6D940-E0C7-11d4-AE46-000000000000"));
            Property(instance => instance.EccentricityEy).HasNordevanPropertyId(new Guid("C2AE14E1-776A-4efa-9ED6-E1299E8BF864"));
            Property(instance => instance.EccentricityEz).HasNordevanPropertyId(new Guid("4BC86268-EB4C-4880-AD61-7247F7B4CBD8"));

            // The CAD model eccentricities are a type plus Y and Z offsets at the beginning and at
            // the end. They are mapped separately from EccentricityEy and EccentricityEz above.
            Property(instance => instance.CadModelEccType).HasNordevanPropertyId(new Guid("26300198-4767-42bc-B924-63A14428892A"));
            Property(instance => instance.CadModelEccBegY).HasNordevanPropertyId(new Guid("394BB92D-1BD8-4380-9E13-70EB7AC12591"));
            Property(instance => instance.CadModelEccBegZ).HasNordevanPropertyId(new Guid("03B444AD-BEF4-4f78-851B-E8A21173DE08"));
            Property(instance => instance.CadModelEccEndY).HasNordevanPropertyId(new Guid("02DDB0C7-BF88-4aeb-8198-89212F544CF0"));
            Property(instance => instance.CadModelEccEndZ).HasNordevanPropertyId(new Guid("157BBE71-3073-45eb-94CF-A40DBA1D8299"));
        }
    }
}
