/*
 * Builds display strings for a single IXEP_SDFResult: a combination label from its result context
 * and a check name from the check settings. Both return an empty string instead of throwing when
 * the converter or settings are null or the result has no ID or context; the result itself must
 * not be null.
 */
using System;
using System.Windows.Data;
using PrideLor.Extensions;

using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Extensions
{
    public static class XEP_SdfResultExtensions
    {
        /// <summary>
        /// Formats "CO&lt;CombiID&gt; [&lt;text&gt;]", where text is what the converter yields for
        /// CombiType; e.g. CombiID 3 gives "CO3 [...]". The prefix is written as a literal here,
        /// the same text XEP_GeneralNames.c_combinationPrefix holds.
        /// </summary>
        public static string GetCombiName(this IXEP_SDFResult myresults, IValueConverter conventer)
        {
            string result = String.Empty;

            if (conventer == null || myresults.ResID == null || myresults.ResID.Context == null)
            {
                return result;
            }

            result = string.Format("{0} [{1}]"
                                         , "CO" + myresults.ResID.Context.CombiID.ToString()
                                         , conventer.ConvertEasy<string>(myresults.ResID.Context.CombiType));
            return result;
        }

        /// <summary>
        /// Looks up the template stored for the context's ClcID and returns its UserCheckName.
        /// </summary>
        public static string GetCheckName(this IXEP_SDFResult myresults, Sdf.IXEP_SDFCalcCheckSettings setting)
        {
            string result = String.Empty;
            if (myresults.ResID == null || myresults.ResID.Context == null || setting == null)
            {
                return result;
            }

            result = setting.GetTemplate(myresults.ResID.Context.ClcID).UserCheckName;
            return result;
        }
    }
}
