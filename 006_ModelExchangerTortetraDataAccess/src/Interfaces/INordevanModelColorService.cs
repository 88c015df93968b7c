using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Implementation.Colors;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces
{
    /// <summary>
    /// Gives the coloured elements of a model their colours.
    /// </summary>
    public interface INordevanModelColorService
    {
        NordevanModelColorData PrepareColors(NordevanModel nordevanModel);

        void SetColorsToModel(NordevanModel nordevanModel, NordevanModelColorData colorsData);

        void CreateColors(NordevanModel nordevanModel);
    }
}
