/*
 * String constants: a key named for an application-start exception and the combination name
 * prefix.
 */
namespace XEP_SectionCheckInterfaces.Infrastructure
{
    public static class XEP_GeneralNames
    {
        public const string c_aplicationStartException = @"AplicationStartException";

        /// <summary>
        /// Contains combination name prefix.
        /// </summary>
        public const string c_combinationPrefix = "CO";
    }
}
