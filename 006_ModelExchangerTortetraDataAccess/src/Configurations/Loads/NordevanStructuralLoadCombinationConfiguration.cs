/*
 * Registers the load combination class id and its single dependency on load cases, and maps no
 * properties of its own.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralLoadCombinationConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralLoadCombination>
    {
        public NordevanStructuralLoadCombinationConfiguration()
            : base(new Guid("c0fbf7e1-4a71-11d4-ab86-00c06c452330"))
        {
            DependsOn(typeof(NordevanStructuralLoadCase));
        }
    }
}
