/*
 * Holds one content-constants object and one criterion-constants object, each created with the
 * service and returned on every later read.
 */
using DraneNia.Bimcloud.Business.Models.Setting;

namespace DraneNia.Bimcloud.Business.Implementation.Setting
{
    internal sealed class BimcloudConstantsService : IBimcloudConstantsService
    {
        public BimcloudConstants.BimcloudContent Content { get; } = new BimcloudConstants.BimcloudContent();
        public BimcloudConstants.Criterion Criterion { get; } = new BimcloudConstants.Criterion();
    }
}
