/*
 * Load with two magnitudes, each with its own export angle setting, sharing one direction, one
 * angle string and one import angle setting.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface INordevanHasTwoLoadDirectionVectors
    {
        ActionDirection Direction { get; set; }

        string LoadAngle { get; set; }
        LoadAngleExport LoadAngleExport1st { get; set; }
        LoadAngleExport LoadAngleExport2nd { get; set; }
        LoadAngleImport LoadAngleImport { get; set; }

        double Value1 { get; set; }

        double Value2 { get; set; }
    }
}
