using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    public class PointSupportPointFixerToTortetra : CFixerToTortetra
    {
        /// <summary>
        /// This fixer only reports that it depends on nodes.
        /// </summary>
        public override bool IsNodeDependencyFixer() => true;
    }
}
