/*
 * Produces the leading whitespace for a nesting level at two spaces per level: level 3 gives six
 * spaces, and level 0 or any negative level gives an empty string.
 */
using JalteRex.General.Interface;

namespace JalteRex.General.Impl
{
    internal class XEP_EmdIntendationGetter : IXEP_EmdIntendationGetter
    {
        public const string c_oneIntendt = "  ";

        public XEP_EmdIntendationGetter()
        {
            IntendationLevel = 0;
        }

        public int IntendationLevel { get; set; }

        public string GetIntendation()
        {
            string intendt = string.Empty;

            for (int i = 0; i < IntendationLevel; i++)
            {
                intendt += c_oneIntendt;
            }

            return intendt;
        }
    }
}
