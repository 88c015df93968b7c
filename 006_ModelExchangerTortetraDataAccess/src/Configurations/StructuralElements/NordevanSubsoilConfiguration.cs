/*
 * Maps subsoil objects to a Nordevan object type with no dependencies. Each of its five
 * properties, C1X, C1Y, Stiffness, C2X and C2Y, gets its own property Guid.
 */
using JetBrains.Annotations;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    [UsedImplicitly]
    public sealed class NordevanSubsoilConfiguration : NordevanObjectCommonConfiguration<NordevanSubsoil>
    {
        public NordevanSubsoilConfiguration()
            : base(new System.Guid("8867A6F2-D7E4-11D4-A47F-00C06C542707"))
        {
            // The five Guids differ only in the last digit of the first group, running from DA0 to
            // DA4 in declaration order, with Stiffness between the C1 and C2 pairs.
            Property(instance => instance.C1X)
                .HasNordevanPropertyId(new System.Guid("C68B6DA0-C12F-4d2e-9E37-52400D7561F8"));
            Property(instance => instance.C1Y)
                .HasNordevanPropertyId(new System.Guid("C68B6DA1-C12F-4d2e-9E37-52400D7561F8"));
            Property(instance => instance.Stiffness)
                .HasNordevanPropertyId(new System.Guid("C68B6DA2-C12F-4d2e-9E37-52400D7561F8"));
            Property(instance => instance.C2X)
                .HasNordevanPropertyId(new System.Guid("C68B6DA3-C12F-4d2e-9E37-52400D7561F8"));
            Property(instance => instance.C2Y)
                .HasNordevanPropertyId(new System.Guid("C68B6DA4-C12F-4d2e-9E37-52400D7561F8"));

        }
    }
}
