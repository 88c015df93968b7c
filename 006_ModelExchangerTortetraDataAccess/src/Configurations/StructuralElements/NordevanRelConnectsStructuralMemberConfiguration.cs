/*
 * Maps the connection relation model to a Nordevan class Guid, and maps each of its properties to
 * a Nordevan property Guid, on top of the Name mapping the common base already registers. Each
 * Property call goes through the base Property method, which returns the already registered entry
 * when an equal one exists, so chained flags all land on the one configuration kept per property.
 * Translation and rotation along X, Y and Z are each mapped as a Type and Stiffness pair.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    /// <summary>
    /// The class Guid passed to the base in the constructor becomes NordevanClassId. No alternate
    /// class id, Resembles type or model color flag is set, so those keep their defaults.
    /// </summary>
    public sealed class NordevanRelConnectsStructuralMemberConfiguration : NordevanObjectCommonConfiguration<NordevanRelConnectsStructuralMember>
    {
        /// <summary>
        /// Member gets only the geometry reference flag and no property id, so its
        /// NordevanPropertyId stays null. ParentId keeps its default IsWriteToTortetra and only
        /// opts out of the overall export calculation.
        /// </summary>
        public NordevanRelConnectsStructuralMemberConfiguration() : base(new Guid("{56DE8D92-C9D3-11d4-A46B-00C06C542707}"))
        {
            // The configuration declares a dependency on NordevanStructuralCurveMember, so the member
            // this relation points to has its own configuration to refer to.
            DependsOn(typeof(NordevanStructuralCurveMember));

            //StructuralCurveMemberGuid
            Property(instance => instance.Member).SetIsNordevanGeometryReference();

            //Position
            Property(instance => instance.Position).HasNordevanPropertyId(new Guid("{9F02C1E2-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //TranslationXType
            Property(instance => instance.TranslationXType).HasNordevanPropertyId(new Guid("{9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //TranslationXStiffness
            Property(instance => instance.TranslationXStiffness).HasNordevanPropertyId(new Guid("{9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //TranslationYType
            Property(instance => instance.TranslationYType).HasNordevanPropertyId(new Guid("{9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //TranslationYStiffness
            Property(instance => instance.TranslationYStiffness).HasNordevanPropertyId(new Guid("{9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //TranslationZType
            Property(instance => instance.TranslationZType).HasNordevanPropertyId(new Guid("{9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //TranslationZStiffness
            Property(instance => instance.TranslationZStiffness).HasNordevanPropertyId(new Guid("{9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            
            //RotationXType
            Property(instance => instance.RotationXType).HasNordevanPropertyId(new Guid("{9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //RotationXStiffness
            Property(instance => instance.RotationXStiffness).HasNordevanPropertyId(new Guid("{9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //RotationYType
            Property(instance => instance.RotationYType).HasNordevanPropertyId(new Guid("{9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //RotationYStiffness
            Property(instance => instance.RotationYStiffness).HasNordevanPropertyId(new Guid("{9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //RotationZType
            Property(instance => instance.RotationZType).HasNordevanPropertyId(new Guid("{9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E}"));
            //RotationZStiffness
            Property(instance => instance.RotationZStiffness).HasNordevanPropertyId(new Guid("{9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E}"));

            //not exported
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
