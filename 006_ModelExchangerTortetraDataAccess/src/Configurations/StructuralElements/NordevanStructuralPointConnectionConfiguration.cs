/*
 * Maps a structural point connection to and from TORTETRA by a class id and its X, Y and Z
 * coordinates, and declares no dependencies.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralPointConnectionConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralPointConnection>
    {
        /// <inheritdoc />
        public NordevanStructuralPointConnectionConfiguration()
            : base(new Guid("39A7F468-A0D4-4DFF-8E5C-5843E1807D13"))
        {
            // Each coordinate has its own property id, and the internal-node configuration
            // registers this same class id.
            Property(instance => instance.X).HasNordevanPropertyId(new Guid("C1DD759A-4291-481B-B819-92E3AA9E04B7"));
            Property(instance => instance.Y).HasNordevanPropertyId(new Guid("A84A15AC-FEC2-4C27-84B4-CFA676615934"));
            Property(instance => instance.Z).HasNordevanPropertyId(new Guid("1017EA1E-F76B-4D4B-8A4C-7E58FDED1B02"));
        }
    }
}
