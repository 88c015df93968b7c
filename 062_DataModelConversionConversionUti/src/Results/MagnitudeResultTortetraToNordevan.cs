/*
 * Pairs a NordevanResultBase with an INordevanMagnitude in one settable holder, with no behaviour
 * beyond the two properties.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using UnitsNet;
using INordevanMagnitude = ModelExchanger.Tortetra.DataAccess.Models.Results.INordevanMagnitude;

namespace DataModelConversion.ConversionUtils.Results
{
	public class MagnitudeResultTortetraToNordevan
	{
		public NordevanResultBase Result { get; set; }
		public INordevanMagnitude Magnitude { get; set; }
	}
}
