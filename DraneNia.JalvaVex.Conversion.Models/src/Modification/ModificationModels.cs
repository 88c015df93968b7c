using System.Collections.Generic;
using System.Linq;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DraneNia.JalvaVex.Conversion.Models.Modification
{
    /// <summary>
    /// The model an import's modification works on.
    /// </summary>
    public class NordevanModelModificatorImportContext
    {
        public NordevanModelModificatorImportContext(NordevanModel model)
        {
            Model = model;
        }

        public NordevanModel Model { get; }

        public bool IsCssTransformationOn { get; set; }
    }

    /// <summary>
    /// What an import's modification changed.
    /// </summary>
    public class NordevanModelModificatorResult
    {
        public NordevanModelModificatorResult(NordevanModelImproveResult improveResult)
        {
            ImproveResult = improveResult;
        }

        public NordevanModelImproveResult ImproveResult { get; }
    }

    /// <summary>
    /// The results of the import improvers that changed the model.
    /// </summary>
    public class NordevanModelImproveResult
    {
        public IList<NordevanModelImproveItemResult> Results { get; } = new List<NordevanModelImproveItemResult>();
    }

    /// <summary>
    /// The objects one import improver changed and those it adds to the model, with its message.
    /// </summary>
    public class NordevanModelImproveItemResult
    {
        public IList<INordevanObject> Improved { get; } = new List<INordevanObject>();

        public IList<INordevanObject> Added { get; } = new List<INordevanObject>();

        public string Message { get; set; } = string.Empty;

        public bool IsModelImproved => Improved.Any() || Added.Any();
    }
}
