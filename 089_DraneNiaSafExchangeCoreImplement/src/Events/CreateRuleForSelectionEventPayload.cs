/*
 * Carries a mapping rule in an application event; the constructor rejects a null rule through
 * IsNotNull, and Rule cannot change afterwards.
 */
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;

namespace DraneNia.SafExchange.Core.Implementation.Events
{
    public class CreateRuleForSelectionEventPayload : ApplicationPayload
    {
        public CreateRuleForSelectionEventPayload(MappingRule rule)
        {
            Rule = rule.IsNotNull(nameof(rule));
        }

        public MappingRule Rule { get; }
    }
}
