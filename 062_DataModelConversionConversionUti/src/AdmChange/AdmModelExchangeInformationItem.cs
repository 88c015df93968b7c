/*
 * One exchange message: the object it concerns, optional text, and the type used to group it and
 * choose its header in the report.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class AdmModelExchangeInformationItem
    {
        public INordevanObject Item { get; set; }
        public string Information { get; set; }
        public AdmModelExchangeInformationType InformationType { get; set; }
    }
}
