/*
 * Base configuration for structural action types. The constructor passes the class Guid to the
 * common configuration, then binds Direction, Type and CoordinateSystem to fixed property Guids.
 * Derived configurations run these steps before their own.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralActionBaseConfiguration<TAction> : NordevanObjectCommonConfiguration<TAction>
        where TAction : NordevanStructuralActionBase
    {
        public NordevanStructuralActionBaseConfiguration(Guid classId) : base(classId)
        {
            // LoadCase gets no property Guid; it is flagged as a reference to another object
            // instead.
            Property(instance => instance.LoadCase).SetIsNordevanReference();
            Property(instance => instance.Direction)
                .HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Type)
                .HasNordevanPropertyId(new Guid("49F8017C-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.CoordinateSystem)
                .HasNordevanPropertyId(new Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
        }
    }
}
