namespace DataModelConversion.ConversionUtils.Extensions
{
    using System;

    using DraneNia.JalvaVex.Conversion.Contracts.Extensions;
    using DraneNia.JalvaVex.Conversion.Integration.Tortetra;

    /// <summary>
    /// The NordevanObject extension class
    /// </summary>
    public static class NordevanObjectExtensions
    {
        public static string GetNordevanTypeName(this Type typeForJob)
        {
            var extension = JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanObjectExtensions>();
            return extension.GetNordevanTypeName(typeForJob);
        }

        /// <summary>
        /// Get Layer name from Nordevan type Name
        /// </summary>
        /// <param name="type">type to get name for</param>
        /// <returns>name or null</returns>
        public static string GetNordevanTypeLayerName(Type type)
        {
            // Null or whitespace names from the service give null here.
            string tName = GetNordevanTypeName(type);
            if (string.IsNullOrWhiteSpace(tName))
            {
                return null;
            }

            // Only a leading "Nordevan" is removed, so "NordevanBeam" becomes "Beam" and other names pass
            // through unchanged.
            if (tName.StartsWith("Nordevan"))
            {
                tName = tName.Substring("Nordevan".Length);
            }

            return tName;
        }
    }
}
