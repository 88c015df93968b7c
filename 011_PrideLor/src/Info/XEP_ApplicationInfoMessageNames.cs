/*
 * Names of application messages accepted for callback registration by XEP_AplicationInfo; the
 * array holds the single deactivate name.
 */
namespace PrideLor.Info
{
    public static class XEP_ApplicationInfoMessageNames
    {
        public const string c_onApplicationDeActivate = "XEP_APPLICATION_DEACTIVATE";

        public static string[] s_ApplicationMessageNames = new string[] { c_onApplicationDeActivate };
    }
}
