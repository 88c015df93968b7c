/*
 * Colours a model in two passes. PrepareColors walks the dependency model, asks
 * NordevanElementColorDataService for the colour data of each object whose type carries
 * NordevanModelColorAttribute, and groups that data by key. SetColorsToModel then turns each key
 * into a colour through NordevanRandomColorCreator.Create2DColor and writes it to every grouped
 * element that implements IHasColor. CreateColors runs both passes in that order.
 */
using System.Reflection;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    /// <summary>
    /// Specific color service.
    /// </summary>
    public class NordevanModelColorService : INordevanModelColorService
    {
        private readonly NordevanElementColorDataService _colorDataService;
        private readonly NordevanRandomColorCreator _colorCreator;

        public NordevanModelColorService(NordevanElementColorDataService colorDataService, NordevanRandomColorCreator colorCreator)
        {
            _colorDataService = Guard.IsNotNull(colorDataService, nameof(colorDataService));
            _colorCreator = Guard.IsNotNull(colorCreator, nameof(colorCreator));
        }

        /// <summary>
        /// Only types that carry NordevanModelColorAttribute take part; objects of every other type are
        /// never coloured.
        /// </summary>
        public NordevanModelColorData PrepareColors(NordevanModel nordevanModel)
        {
            NordevanModelColorData result = new NordevanModelColorData();

            if(nordevanModel == null)
            {
                return result;
            }

            // Each entry pairs a type with its objects; an entry with a null type is skipped
            // before the attribute lookup.
            foreach(var item in nordevanModel.DependencyModel.Model)
            {
                if(item.Key == null)
                {
                    continue;
                }

                var att = item.Key.GetCustomAttribute<NordevanModelColorAttribute>();
                if (att == null)
                {
                    continue;
                }

                foreach(var itemValue in item.Value)
                {
                    // Data that comes back not valid is discarded inside AddColorData, so objects
                    // without a double colour value leave no trace in the result.
                    result.AddColorData(_colorDataService.FindColorData(itemValue));
                }
            }

            return result;
        }

        public void SetColorsToModel(NordevanModel nordevanModel, NordevanModelColorData colorsData)
        {
            if(colorsData == null || nordevanModel == null)
            {
                return;
            }

            foreach(var item in colorsData.Data)
            {
                // The colour is computed once per key and shared by every element in that group.
                var color = _colorCreator.Create2DColor(item.Key);

                foreach(var itemElement in item.Value)
                {
                    // Elements that do not implement IHasColor keep their current colour, and no
                    // error is raised.
                    if(itemElement.Element is AnalysisDataModel.Interfaces.IHasColor element == false)
                    {
                        continue;
                    }

                    element.Color = color.ToUint();
                }
            }
        }

        /// <summary>
        /// PrepareColors must run first because SetColorsToModel only reads the grouped data it
        /// produces.
        /// </summary>
        public void CreateColors(NordevanModel nordevanModel)
        {
            NordevanModelColorData colorsData = PrepareColors(nordevanModel);
            SetColorsToModel(nordevanModel, colorsData);
        }
    }
}
