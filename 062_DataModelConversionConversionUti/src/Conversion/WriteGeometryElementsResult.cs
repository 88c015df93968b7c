using DataModelConversion.ConversionUtils.NordevanData;
namespace DataModelConversion.ConversionUtils.Conversion
{

	/// <summary>
	/// Result of conversion process toward to Tortetra
	/// </summary>
    public class WriteGeometryElementsResult
    {
        /// <summary>
        /// Starts non-null so callers can fill point fix data without creating it.
        /// </summary>
        public PointFixDataNordevanToTortetra PointFixData { get; set; } = new PointFixDataNordevanToTortetra();
    }
}
