/*
 * Adds validity settings for action types constrained to NordevanStructuralActionBaseNoCurve.
 * Validity, ValidityFrom and ValidityTo are bound to their own property Guids after the base
 * constructor has registered load case, direction, type and coordinate system.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralActionBaseNoCurveConfiguration<TAction> : NordevanStructuralActionBaseConfiguration<TAction> where TAction : NordevanStructuralActionBaseNoCurve
    {
        public NordevanStructuralActionBaseNoCurveConfiguration(Guid classId) : base(classId)
        {
            Property(instance => instance.Validity).HasNordevanPropertyId(new Guid("0FB44074-7F6B-41A0-9CE3-EB7779861490"));
            Property(instance => instance.ValidityFrom).HasNordevanPropertyId(new Guid("E1554D75-61DC-4cfd-96AB-3C84E7BE8B6A"));
            Property(instance => instance.ValidityTo).HasNordevanPropertyId(new Guid("65F1B835-6639-403d-9D19-4CC7A519C8C1"));
        }
    }
}
