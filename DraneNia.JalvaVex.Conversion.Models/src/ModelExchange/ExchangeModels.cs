using DataModelDataAccess;
using DraneNia.JalvaVex.Conversion.Models.Modification;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.JalvaVex.Conversion.Models.ModelExchange
{
    /// <summary>
    /// A Nordevan model to export to the analysis model, with the side file of its unsupported attributes and the
    /// export's settings.
    /// </summary>
    public class ExchangeNordevanToCoreContext
    {
        public ExchangeNordevanToCoreContext(NordevanModel model)
        {
            Model = model;
        }

        public NordevanModel Model { get; }

        public string NotSupportedJsonFileFullPath { get; set; }

        public LocalCoordinateSystem LocalCoordinateSystem { get; set; }

        public bool IsAreaCalculationOn { get; set; }

        public bool IsLengthCalculationOn { get; set; }
    }

    /// <summary>
    /// The analysis model exported from a Nordevan model, with the exchange that made the Nordevan model.
    /// </summary>
    public class ExchangeNordevanToCoreResult : ExchangeCoreResult
    {
        public ExchangeResult NordevanExchange { get; set; }

        public ExchangeNordevanToCoreInfo Info { get; set; }
    }

    /// <summary>
    /// What an export to the analysis model tells its user.
    /// </summary>
    public class ExchangeNordevanToCoreInfo
    {
        public bool IsOk { get; set; }

        public string Message { get; set; }

        public string Excluded { get; set; }

        public string ExchangeInformation { get; set; }

        public string ModelInfo { get; set; }
    }

    /// <summary>
    /// An analysis model to import as a Nordevan model, with the side file of its unsupported attributes and the
    /// import's settings.
    /// </summary>
    public class ExchangeCoreToNordevanContext
    {
        public ExchangeCoreToNordevanContext(AnalysisModel model)
        {
            Model = model;
        }

        public AnalysisModel Model { get; }

        public string NotSupportedJsonFileFullPath { get; set; }

        public bool IsModelModificationsOn { get; set; } = true;

        public bool IsCssTransformationOn { get; set; }
    }

    /// <summary>
    /// The Nordevan model imported from an analysis model, with what its modification changed.
    /// </summary>
    public class ExchangeCoreToNordevanResult : ExchangeResult
    {
        public NordevanModel Model { get; set; }

        public NordevanModelModificatorResult Modification { get; set; }
    }
}
