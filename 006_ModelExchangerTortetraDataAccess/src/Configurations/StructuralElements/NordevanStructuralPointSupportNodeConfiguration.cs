/*
 * Maps a point support node onto a Nordevan object type. A fixed type Guid goes to the base
 * constructor, and six related types are listed through DependsOn. The node is tied to the
 * analysis-model StructuralPointSupport through ResemblesOf, and its StructuralReference is marked
 * as a geometry reference. Each of the twelve translation and rotation Type and Stiffness
 * properties receives its own Nordevan property Guid. All settings are made in the parameterless
 * constructor, so each configuration instance applies them once.
 */
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using JetBrains.Annotations;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    /// <summary>
    /// UsedImplicitly tells JetBrains analysis tools that the class is used without direct
    /// references, so it is not reported as unused.
    /// </summary>
    [UsedImplicitly]
    public sealed class NordevanStructuralPointSupportNodeConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralPointSupportNode>
    {
        public NordevanStructuralPointSupportNodeConfiguration() : base(new System.Guid("1CBCA4DE-355B-40F7-A91D-8EFD26A6404D"))
        {
            DependsOn(typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralPointConnectionAsInternalNode));

            ResemblesOf(typeof(StructuralPointSupport));

            Property(instance => instance.StructuralReference)
                .SetIsNordevanGeometryReference();

            // Each of the three translation axes and three rotation axes maps a Type property and
            // a Stiffness property to separate Guids, so the support condition is carried per
            // degree of freedom.
            Property(instance => instance.TranslationXType)
                .HasNordevanPropertyId(new System.Guid("49F8018F-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.TranslationXStiffness)
                .HasNordevanPropertyId(new System.Guid("49F80190-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.TranslationYType)
                .HasNordevanPropertyId(new System.Guid("49F80192-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.TranslationYStiffness)
                .HasNordevanPropertyId(new System.Guid("49F80193-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.TranslationZType)
                .HasNordevanPropertyId(new System.Guid("49F80195-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.TranslationZStiffness)
                .HasNordevanPropertyId(new System.Guid("49F80196-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationXType)
                .HasNordevanPropertyId(new System.Guid("49F80198-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationXStiffness)
                .HasNordevanPropertyId(new System.Guid("49F80199-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationYType)
                .HasNordevanPropertyId(new System.Guid("49F8019B-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationYStiffness)
                .HasNordevanPropertyId(new System.Guid("49F8019C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationZType)
                .HasNordevanPropertyId(new System.Guid("49F8019E-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.RotationZStiffness)
                .HasNordevanPropertyId(new System.Guid("49F8019F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
