/*
 * String constants for the EMD text format. They cover the element open and close tokens, the
 * attribute start and value separator, a fake root name and a no-name attribute name. They also
 * cover the reference and link tags, a reference substitution prefix, and the quote that starts a
 * string value.
 */
namespace JalteRex.Infrastructure
{
    public static class XEP_EmdFileConstants
    {
        public const string c_fakeRootElementName = "Root";
        public const string c_elementStart        = "(:";
        public const string c_elementEnd          = " )";
        public const string c_atributStart        = ":";
        public const string c_atributValue        = " ";
        public const string c_noNameAttribut      = "NoNameAttribut";

        public const string c_refAttributeEmdTag = "@";
        public const string c_linkAttributeEmdTag = "&";

        public const string c_refAttributEmdSubstitutionTag = "Ref_";
        public const string c_attributeValueStringStart = "\"";

    }
}
