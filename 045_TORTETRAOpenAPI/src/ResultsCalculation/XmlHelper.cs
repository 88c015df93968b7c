using System;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Values as the application's request files write them.
    /// </summary>
    internal static class XmlHelper
    {
        /// <summary>A GUID in braces, upper case: {72707FB6-A2F0-410F-B8AD-AD599AF8D71C}.</summary>
        public static string ToXMLFormat(Guid guid) => guid.ToString("B").ToUpperInvariant();
    }
}
