/*
 * Runs as an AutoMapper action on an already mapped composite profile. When any polygon has
 * concrete material, every polygon with another material gets Overlap set to 254. Without concrete
 * polygons nothing changes, and the source and resolution context are never read.
 */
using System.Linq;
using AutoMapper;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;

namespace ModelExchanger.Tortetra.Conversion.Implementation.MappingAction.CrossSectionShapes
{
    public sealed class OverlapMappingAction : IMappingAction<CompositeProfileDefinition, NordevanCompositeProfileDefinition>
    {
        public void Process(CompositeProfileDefinition source, NordevanCompositeProfileDefinition destination, ResolutionContext context)
        {
            if (destination.PolygonDefinitions.Any(item => item.Material.Type == MaterialType.Concrete))
            {
                foreach (var polygon in destination.PolygonDefinitions.Where(polygon => polygon.Material.Type != MaterialType.Concrete))
                {
                    polygon.Overlap = 254;
                }
            }
        }
    }
}
