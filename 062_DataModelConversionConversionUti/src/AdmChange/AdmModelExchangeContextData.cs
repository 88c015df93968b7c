using DataModelConversion.ConversionUtils.Utils;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Adm change context data - same for export and import
    /// </summary>
    public class AdmModelExchangeContextData
    {
        public bool IsValid()
        {
            // The cache starts non-null but is settable, so setting it to null makes the data
            // invalid.
            return this.ReflectionCache != null;
        }

        public ReflectionCache ReflectionCache { get; set; } = new ReflectionCache();
    }
}
