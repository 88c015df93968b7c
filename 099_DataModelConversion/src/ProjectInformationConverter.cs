using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    /// <summary>
    /// Empty class with no members.
    /// </summary>
    public partial class ProjectInformationConverter
    {

    }
}
