/*
 * Sets up a two-way AutoMapper map between the analysis-model StructuralPointConnection and
 * NordevanStructuralPointConnection, with members matched by AutoMapper's name conventions.
 */
using AutoMapper;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using GarveNor.Extensions;

namespace Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    /// <summary>
    /// Creates AutoMapper mapping between structural point connection and nordevan structural point connection
    /// </summary>
    public class NordevanStructuralPointConnectionProfile : Profile
    {
        public NordevanStructuralPointConnectionProfile()
        {
            // AddDestinationItemToDictionary is applied once before and once after ReverseMap,
            // because calls on the forward expression do not configure the reverse map.
            CreateMap<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralPointConnection, NordevanStructuralPointConnection>()
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .AddDestinationItemToDictionary();
        }
    }
}
