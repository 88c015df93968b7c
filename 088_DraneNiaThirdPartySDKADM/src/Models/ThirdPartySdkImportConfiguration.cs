/*
 * Holds no settings; constructed only inside this assembly for the configuration's Import
 * property.
 */
using DraneNia.ThirdParty.SDK.ADM.Implementation;

namespace DraneNia.ThirdParty.SDK.ADM.Models
{
    public sealed class ThirdPartySdkImportConfiguration
    {
        internal ThirdPartySdkImportConfiguration()
        {
        }
    }
}
