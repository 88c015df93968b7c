/*
 * Gives read-only access to two groups of constants, content values and criterion values.
 */
using DraneNia.Bimcloud.Business.Models.Setting;

namespace DraneNia.Bimcloud.Business.Implementation.Setting
{
    internal interface IBimcloudConstantsService
    {
        BimcloudConstants.BimcloudContent Content { get; }

        BimcloudConstants.Criterion Criterion { get; }
    }
}
