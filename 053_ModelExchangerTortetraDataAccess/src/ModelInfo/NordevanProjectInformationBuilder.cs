/*
 * Builds a NordevanProjectInformation test object with fixed text values, plus the Id and Name
 * supplied by the base builder, whose prefix here is PI. It has no With methods, so the models it
 * builds differ only in what the base builder provides.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Information;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.ModelInfo
{
    public class NordevanProjectInformationBuilder : BuilderBase<NordevanProjectInformation, NordevanProjectInformationBuilder>
    {
        protected override string NamePrefix => "PI";

        protected override NordevanProjectInformation CreateModel()
        {
            var result = new NordevanProjectInformation
            {
                Id = Id,
                Name = Name,
                Description = "NordevanProjectInformation",
                ProjectNumber = "NordevanProjectInformation",
                ProjectType = "NordevanProjectInformation",
                ProjectKind = "NordevanProjectInformation",
                BuildingType = "NordevanProjectInformation",
                Status = "NordevanProjectInformation",
                Location = "NordevanModelInformation"
            };

            return result;
        }
    }
}
