/*
 * Maps surface members to a Nordevan object type that depends on point connections and structural
 * materials. It turns on the Nordevan model colour and marks ThicknessForColor as the double that
 * colour depends on. ParentId is kept out of the export and Material is linked as a reference.
 * Property Guids go to type, behaviour, layer, alignment, both eccentricities, shape and the local
 * coordinate system. LCSVectX2 to LCSVectZ2 and LCSTypeDefault carry SetIsWriteToTortetra(false),
 * and LCSTypeDefault shares the LCSType Guid.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanStructuralSurfaceMemberConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralSurfaceMember>
    {
        public NordevanStructuralSurfaceMemberConfiguration()
            : base(new System.Guid("8708ED31-8E66-11D4-AD94-F6F5DE2BE344"))
        {
            DependsOn(typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralMaterial));

            // Model colour is switched on here and paired with ThicknessForColor below, the only
            // property in this class flagged as a colour double dependency.
            SetHasNordevanModelColor(true);

            Property(instance => instance.ParentId)
                .ShouldExportToNordevan(false);
            Property(instance => instance.ThicknessForColor)
                .SetIsNordevanModelColorDoubleDependency();

            Property(instance => instance.Material)
                .SetIsNordevanReference();

            Property(instance => instance.Type)
                .HasNordevanPropertyId(new System.Guid("9E0940DF-9062-456A-AF36-7F16AD031295"));
            Property(instance => instance.Behaviour)
                .HasNordevanPropertyId(new System.Guid("323F8707-F52C-409a-BFAF-7A6EB0715295"));
            Property(instance => instance.Layer)
                .HasNordevanPropertyId(new System.Guid("35E4A750-E358-11D4-AE4C-000000000000"));
            Property(instance => instance.Alignment)
                .HasNordevanPropertyId(new System.Guid("54DE517C-F821-4fda-9D7C-4E552CA89126"));
            // EccentricityEz and CadModelEccZ are separate properties with distinct Guids; the
            // region configuration reuses the EccentricityEz and Alignment Guids.
            Property(instance => instance.EccentricityEz)
                .HasNordevanPropertyId(new System.Guid("92FAA4D4-FE27-49EA-9D21-91A7EC47E12E"));
            Property(instance => instance.CadModelEccZ)
                .HasNordevanPropertyId(new System.Guid("10E009FB-0AEA-4a4c-B2D0-EAAE455350EB"));

            Property(instance => instance.Shape)
                .HasNordevanPropertyId(new System.Guid("EA31B9FE-329C-4DE7-9B0E-397A97799B7C"));

            Property(instance => instance.LCSType)
                .HasNordevanPropertyId(new System.Guid("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F"));
            Property(instance => instance.SlabLocalAxis)
                .HasNordevanPropertyId(new System.Guid("CF40AB76-1538-4aaa-9E12-A5590CCE6921"));
            Property(instance => instance.LCSRotation)
                .HasNordevanPropertyId(new System.Guid("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE"));
            Property(instance => instance.LCSVectX)
                .HasNordevanPropertyId(new System.Guid("B2A52058-32CC-490e-A29E-814A2EEB376F"));
            Property(instance => instance.LCSVectY)
                .HasNordevanPropertyId(new System.Guid("97A685A1-5C11-44e2-BA33-AE193439F393"));
            Property(instance => instance.LCSVectZ)
                .HasNordevanPropertyId(new System.Guid("6BF4038A-2BF8-4d47-A85B-6A038F5ED063"));
            // The X2, Y2 and Z2 vectors have their own Guids and are all excluded from writing to
            // Tortetra, unlike LCSVectX, LCSVectY and LCSVectZ above.
            Property(instance => instance.LCSVectX2)
                .HasNordevanPropertyId(new System.Guid("7D9B9DAE-B5D4-4967-A97C-C4AEB99A6FF3"))
                .SetIsWriteToTortetra(false);
            Property(instance => instance.LCSVectY2)
                .HasNordevanPropertyId(new System.Guid("D5BA4C28-BB43-4e66-A167-056D6274F850"))
                .SetIsWriteToTortetra(false);
            Property(instance => instance.LCSVectZ2)
                .HasNordevanPropertyId(new System.Guid("7CDD7DC0-B660-4464-9655-D5D8A318CDC5"))
                .SetIsWriteToTortetra(false);
            // This follows the same pairing as in the surface action distribution configuration:
            // one Guid serves two properties, and only this one is excluded from writing to
            // Tortetra.
            Property(instance => instance.LCSTypeDefault)
                .HasNordevanPropertyId(new System.Guid("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F")) //the same id as in a previews property as this is hack
                .SetIsWriteToTortetra(false);
        }
    }
}
