using ModelExchanger.AnalysisDataModel.Enums;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// The widths of the plate that act together with a rib, left and right, for forces and for checks.
    /// </summary>
    public interface IHasRibWidthGeneral<T>
    {
        T WidthLeftForForces { get; set; }

        T WidthLeftForCheck { get; set; }

        T WidthRightForForces { get; set; }

        T WidthRightForCheck { get; set; }
    }

    /// <summary>
    /// The same widths given as multiples of the member length.
    /// </summary>
    public interface IHasRibWidthLengthGeneral<T>
    {
        T WidthLeftForForcesLength { get; set; }

        T WidthLeftForCheckLength { get; set; }

        T WidthRightForForcesLength { get; set; }

        T WidthRightForCheckLength { get; set; }
    }

    /// <summary>
    /// The acting widths of a rib of the analysis model.
    /// </summary>
    public interface IHasRibWidth : IHasRibWidthGeneral<double?>, IHasRibWidthLengthGeneral<Length?>
    {
        RibWidth EffectiveWidth { get; set; }

        RibShape Position { get; set; }
    }
}
