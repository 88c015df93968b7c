/*
 * Passes rigid arms through to Tortetra unchanged and marks the fixer as node-dependent.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace DataModelConversion
{
    public class RigidArmFixerToTortetra : CFixerToTortetra
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // Makes no checks or changes; every element is accepted.
            return true;
        }

        public override bool IsNodeDependencyFixer() => true;
    }
}
