/*
 * Maps the link between a structural surface edge and its 2D member to and from TORTETRA. It
 * registers a fixed class id, maps Member2D as a geometry reference and maps the edge geometry
 * fields. It also maps a type and a stiffness for each of the three translations and the three
 * rotations, each under its own property id.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanRelConnectsSurfaceEdgeConfiguration : NordevanObjectCommonConfiguration<NordevanRelConnectsSurfaceEdge>
    {
        /// <inheritdoc />
        public NordevanRelConnectsSurfaceEdgeConfiguration()
            : base(new Guid("73A30999-84BB-4326-AB5B-59E401F1EEBA"))
        {
            // The connection points at a surface member through Member2D, so the surface member
            // type is declared as a dependency of this configuration.
            DependsOn(typeof(NordevanStructuralSurfaceMember));

            // Member2D is mapped as a geometry reference, not by a property id like the scalar
            // fields below.
            Property(instance => instance.Member2D).SetIsNordevanGeometryReference();

            // Each of these ids is the only key tying the model property to its TORTETRA property,
            // so an id must not be changed or reused for another field.
            Property(instance => instance.Edge).HasNordevanPropertyId(new Guid("85F8CE07-AF66-4b70-8861-2B6DFD899DAE"));
            Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Origin).HasNordevanPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            Property(instance => instance.StartPoint).HasNordevanPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
            Property(instance => instance.EndPoint).HasNordevanPropertyId(new Guid("F68C16F0-8E6D-11d4-A419-000000000000"));

            // Each translation axis has a Type and a Stiffness property with separate ids, and the
            // rotation block below repeats the same X, Y, Z layout.
            Property(instance => instance.TranslationXType).HasNordevanPropertyId(new Guid("9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.TranslationXStiffness).HasNordevanPropertyId(new Guid("9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.TranslationYType).HasNordevanPropertyId(new Guid("9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.TranslationYStiffness).HasNordevanPropertyId(new Guid("9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.TranslationZType).HasNordevanPropertyId(new Guid("9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.TranslationZStiffness).HasNordevanPropertyId(new Guid("9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E"));

            Property(instance => instance.RotationXType).HasNordevanPropertyId(new Guid("9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.RotationXStiffness).HasNordevanPropertyId(new Guid("9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.RotationYType).HasNordevanPropertyId(new Guid("9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.RotationYStiffness).HasNordevanPropertyId(new Guid("9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.RotationZType).HasNordevanPropertyId(new Guid("9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E"));
            Property(instance => instance.RotationZStiffness).HasNordevanPropertyId(new Guid("9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E"));

            // ParentId stays on the model but is kept out of export.
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
