/*
 * Describes a load group by its group type, relation and load kind, each tied to a property guid.
 * Load cases point to it through LoadGroup, and it declares no DependsOn of its own.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass(guid: "F9D4AA72-49D5-11D4-A3CF-000000000000")]
    public class NordevanStructuralLoadGroup : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        #region Properties
        [NordevanProperty(guid: "49F9F892-83EC-11d4-B37D-000000000000")]
        public LoadGroupType LoadGroupType { get; set; }

        [NordevanProperty(guid: "49F9F891-83EC-11d4-B37D-000000000000")]
        public Relation Relation { get; set; }

        [NordevanProperty(guid: "49F9F896-83EC-11d4-B37D-000000000000")]
        public Load Load { get; set; }
        #endregion
    }
}
