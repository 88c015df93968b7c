/*
 * An empty payload whose type alone signals that the cross-section mapping changed.
 */
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.SafExchange.Core.Implementation.Events
{
    public class CrossSectionMappingPayload : ApplicationPayload
    {
    }
}
