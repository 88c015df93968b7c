/*
 * Holds a solid element with its material, a layer name, an optional color and a Solid3D geometry.
 * Only Material and Layer carry Nordevan identifiers. Color and Geometry carry none.
 */
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("3EE7311A-A178-4039-9C6C-0AD1ACBA64EC")]
    [DependsOn(typeof(NordevanStructuralPointConnection), typeof(NordevanStructuralMaterial))]
    public sealed class NordevanStructuralProxyElement : NordevanBaseElement, IHasColor, IHasLayer
    {
        [NordevanReference("77705284-EEB9-11D4-B450-00104BC3B531")]
        public NordevanStructuralMaterial Material { get; set; }

        [NordevanProperty("35E4A750-E358-11D4-AE4C-000000000000")]
        public string Layer { get; set; }

        /// <summary>
        /// Nullable, so a missing color is kept distinct from the value 0.
        /// </summary>
        public uint? Color { get; set; }

        public NordevanSolid3D Geometry { get; set; }
    }
}
