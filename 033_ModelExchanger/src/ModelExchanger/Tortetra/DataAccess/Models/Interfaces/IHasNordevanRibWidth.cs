/*
 * Rib width contract that fixes the general rib width interfaces to double and adds an effective
 * width kind, a rib shape position, and force and check widths with their lengths.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface IHasNordevanRibWidth : IHasRibWidthGeneral<double>, IHasRibWidthLengthGeneral<double>
    {
        RibWidth EffectiveWidth { get; set; }

        RibShape Position { get; set; }

        double WidthForForces { get; set; }

        double WidthForCheck { get; set; }
        double WidthForForcesLength { get; set; }
        double WidthForCheckLength { get; set; }
    }
}
