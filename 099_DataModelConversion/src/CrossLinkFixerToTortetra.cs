/*
 * Cross-link fixer for the Tortetra direction whose source-element step leaves the element
 * untouched and always returns true.
 */
using DataModelConversion.ConversionUtils;
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using DraneNia.JalvaVex.Conversion.Contracts;
using GarveNor.CodeContracts;

namespace DataModelConversion
{
    public class CrossLinkFixerToTortetra : CFixerToTortetra
    {
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            return true;
        }
    }
}
