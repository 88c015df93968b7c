/*
 * Extends the no-curve chain with a Location binding for free actions. Through the protected
 * constructor, subclasses inherit the load case, direction, type, coordinate system and validity
 * bindings plus this one.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public abstract class NordevanStructuralActionFreeBaseConfiguration<TAction> : NordevanStructuralActionBaseNoCurveConfiguration<TAction> where TAction : NordevanStructuralActionFreeBase
    {
        protected NordevanStructuralActionFreeBaseConfiguration(Guid classId) : base(classId)
        {
            Property(instance => instance.Location).HasNordevanPropertyId(new Guid("E2B671A4-2A15-41E5-84BD-5A2A5B827A40"));
        }
    }
}
