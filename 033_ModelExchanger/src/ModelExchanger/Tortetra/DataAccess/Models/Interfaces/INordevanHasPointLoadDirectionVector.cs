/*
 * Point load with one magnitude: an action direction, a load angle as a string, and separate
 * export and import angle settings.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface INordevanHasPointLoadDirectionVector
    {
        ActionDirection Direction { get; set; }

        string LoadAngle { get; set; }
        LoadAngleExport LoadAngleExport { get; set; }
        LoadAngleImport LoadAngleImport { get; set; }

        double Value { get; set; }
    }
}
