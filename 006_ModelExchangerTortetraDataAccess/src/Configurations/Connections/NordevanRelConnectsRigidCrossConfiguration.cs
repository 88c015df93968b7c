/*
 * Maps the rigid-cross connection model onto Nordevan. It hands a fixed type Guid to the common
 * configuration base. The constructor then names the one type it depends on and attaches a
 * Nordevan property Guid to each mapped member. The fourteen mappings cover a type, a hinge type,
 * and a type plus a value for translation and rotation on each of the X, Y and Z axes.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    /// <inheritdoc />
    public sealed class NordevanRelConnectsRigidCrossConfiguration : NordevanObjectCommonConfiguration<NordevanRelConnectsRigidCross>
    {
        ///<inheritdoc/>
        public NordevanRelConnectsRigidCrossConfiguration() : base(new System.Guid("0CE7AF12-7A9D-4DEC-B8D9-C81562C2DF9F"))
        {
            // Only the curve member type is listed as a dependency here, whereas the rigid link
            // and rigid member configurations list several structural types.
            DependsOn(typeof(NordevanStructuralCurveMember));

            // Each Guid is parsed from a string when the constructor runs, so a malformed string
            // throws a FormatException at that point. A well-formed but wrong Guid compiles and
            // binds the member to a different Nordevan property.
            Property(instance => instance.Type).HasNordevanPropertyId(new System.Guid("0BFB273B-7466-47f9-9B3D-4E7864EF4814"));
            Property(instance => instance.HingeType).HasNordevanPropertyId(new System.Guid("84D2B6F8-1A88-44b5-B829-3A61DC49435C"));
            Property(instance => instance.TranslationTypeX).HasNordevanPropertyId(new System.Guid("641705AC-053D-47f7-ABEE-B64D81D76994"));
            Property(instance => instance.TranslationTypeY).HasNordevanPropertyId(new System.Guid("F4F9CA00-B203-45b0-9309-54383DCA4117"));
            Property(instance => instance.TranslationTypeZ).HasNordevanPropertyId(new System.Guid("1D4FBD5C-8DF0-467c-AF4A-9F5536C20E9A"));
            Property(instance => instance.TranslationX).HasNordevanPropertyId(new System.Guid("A0C2EE3D-ECC5-4e17-85D5-3184F436FE78"));
            Property(instance => instance.TranslationY).HasNordevanPropertyId(new System.Guid("96A35A65-C02A-4058-9E4F-87C16D638414"));
            Property(instance => instance.TranslationZ).HasNordevanPropertyId(new System.Guid("6E3ABC10-4321-4925-B48E-A49A59D78B03"));
            Property(instance => instance.RotationTypeX).HasNordevanPropertyId(new System.Guid("A603E7B6-2897-4ce1-88A6-8AFA3C4ACD79"));
            Property(instance => instance.RotationTypeY).HasNordevanPropertyId(new System.Guid("690BC077-C6F5-4f0b-8B9C-6081EF8C5165"));
            Property(instance => instance.RotationTypeZ).HasNordevanPropertyId(new System.Guid("55A5C062-DD5A-4144-BAE3-91920B8E36FB"));
            Property(instance => instance.RotationX).HasNordevanPropertyId(new System.Guid("C0EB11B7-1695-46fd-A208-632FB2955FB0"));
            Property(instance => instance.RotationY).HasNordevanPropertyId(new System.Guid("C30E3EDE-6238-4ef9-91FE-D3ADE65F5D44"));
            Property(instance => instance.RotationZ).HasNordevanPropertyId(new System.Guid("0EC592E5-F556-41eb-886D-8DCE3FA260D7"));
            // ParentId is the one member here excluded from export, while every axis member above
            // carries a property Guid.
            Property(p => p.ParentId).ShouldExportToNordevan(false);
        }
    }
}
