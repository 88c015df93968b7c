using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace ModelExchanger.AnalysisDataModel.Models
{
    /// <summary>
    /// Typed views on the objects of an analysis model.
    /// </summary>
    public class StructuralAnalysisModel
    {
        private readonly AnalysisModel model;

        internal StructuralAnalysisModel(AnalysisModel model)
        {
            this.model = model;
        }

        internal AnalysisModel Model => model;

        /// <summary>
        /// The subsoils of the surface supports, each once.
        /// </summary>
        public IEnumerable<Subsoil> SubSoils => model.OfType<StructuralSurfaceConnection>().Select(connection => connection.Subsoil).Where(subsoil => subsoil != null).Distinct();
    }
}
