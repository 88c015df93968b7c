/*
 * Describes a structural cross-section: its material reference, shape parameters, profile
 * identifiers, an optional composite definition and sectional properties. DependsOn names
 * NordevanStructuralMaterial, the type of its Material reference. GeneralCssDefinitionName has no
 * storage of its own and passes through to Definition.Name. CreateDataCopy uses reflection to
 * clone the other public properties onto a new instance with a fresh Id and a name supplied by the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor.Attributes;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
    [NordevanClass(guid: "2127A9B3-36BD-11D4-B337-00104BC3B531")]
    [DependsOn(typeof(NordevanStructuralMaterial))]
    public sealed class NordevanStructuralCrossSection : NordevanBaseElement
    {
        #region Public properties
        [NordevanReference(guid: "77705284-EEB9-11D4-B450-00104BC3B531")]
        public NordevanStructuralMaterial Material { get; set; }

        [NordevanProperty]
        public IEnumerable<double> Parameters { get; set; } = new List<double>();

        [NordevanProperty]
        public CrossSectionType CrossSectionType { get; set; }

        [NordevanProperty]
        public string Profile { get; set; } = string.Empty;
        
        [NordevanProperty]
        public ProfileLibraryId? Shape { get; set; }

        [NordevanProperty(guid: "7ACE87D1-E095-11D4-AE45-000000000000")]
        public FormCode? FormCode { get; set; }

        [NordevanProperty("C81787D5-910F-459e-AA80-56BA4A15FAD5")]
        public string DescriptionId { get; set; } = string.Empty;

        public NordevanCompositeProfileDefinition Definition { get; set; }

        public NordevanCrossSectionalProperties CrossSectionalProperties { get; set; }

        public string StructuralName { get; set; }
        
        /// <summary>
        /// While Definition is null, this reads null and ignores writes. Otherwise it reads and
        /// writes the Name of the Definition object, so a rename shows on every cross-section
        /// holding that same Definition.
        /// </summary>
        public string GeneralCssDefinitionName
        {
            get => Definition?.Name;
            set
            {
                if (Definition != null)
                {
                    Definition.Name = value;
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Return shallow copy of profile with a new id and the given name
        /// </summary>
        /// <returns></returns>
        public NordevanStructuralCrossSection CreateDataCopy(string name)
        {
            // The class is sealed, so GetType() always yields this type's properties, which match
            // those of the new instance. The filter works on name strings, so renaming one of
            // these four properties silently pulls it into the copy. GeneralCssDefinitionName is
            // skipped because it only forwards to Definition.Name. Id and Name are set below, and
            // NordevanId keeps the value a new instance starts with.
            var allProperties = GetType().GetProperties()
                .Where(property => property.Name != "GeneralCssDefinitionName" && property.Name != "Id"
                && property.Name != "NordevanId" && property.Name != "Name");

            var newItem = new NordevanStructuralCrossSection();
            foreach (var property in allProperties)
            {
                // Values are assigned by reference, so the copy shares Material, Definition and
                // the Parameters collection with the original. Changing one of those objects in
                // place shows in both.
                property.SetValue(newItem, property.GetValue(this));
            }

            newItem.Id = Guid.NewGuid();
            // The name check runs only after the copy loop has already read and written every
            // property.
            newItem.Name = Guard.IsNotNullOrWhiteSpace(name, nameof(name));
            return newItem;
        }
        #endregion
    }
}
