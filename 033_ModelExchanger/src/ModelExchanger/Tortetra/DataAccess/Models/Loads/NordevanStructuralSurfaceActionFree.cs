/*
 * Describes a surface load at free coordinates, with its shape held in LoadDefinition over
 * NordevanCoordinate points. It extends NordevanStructuralActionFreeBase and reports Slab2D from
 * CreationType.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet.Units;
using UnitsNet;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Shared.Models.Enums;
using ModelExchanger.Shared.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass("3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8")]
    [DependsOn(typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralSurfaceActionFree : NordevanStructuralActionFreeBase
    {

        public NordevanStructuralSurfaceActionFree()
        {
            // Each new instance starts with a uniform load of pressure magnitude 1, so
            // LoadDefinition is non-null until a caller replaces it.
            LoadDefinition = new StructuralSurfaceActionFreeLoadSharedUniform<NordevanCoordinate>(new Pressure(1, (PressureUnit)32));
        }

        #region Properties
        /// <summary>
        /// Read-only and computed from LoadDefinition. When LoadDefinition is null, it falls back
        /// to the enum's default value.
        /// </summary>
        [NordevanProperty("77B38320-D8EF-444A-B97D-64EE94ACCD39")]
        public SurfaceDistribution Distribution { get => LoadDefinition?.Distribution ?? default; }
        public StructuralSurfaceActionFreeLoadShared<NordevanCoordinate> LoadDefinition { get; set; }
        #endregion

        public override AutoCreation CreationType() => AutoCreation.Slab2D;
    }
}
