/*
 * Carries curves and direct data-server references together; both properties start as empty lists
 * rather than null and can be replaced.
 */
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System.Collections.Generic;

namespace DataModelConversion.ConversionUtils.NordevanData
{
    public class PointFixDataNordevanToTortetra
    {
        public IEnumerable<Curve> Curves { get; set; } = new List<Curve>();
        public IList<INordevanDataServerItem> DirectReferences { get; set; } = new List<INordevanDataServerItem>();
    }
}
