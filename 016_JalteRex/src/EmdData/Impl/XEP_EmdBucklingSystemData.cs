/*
 * Holds buckling settings per axis (propYY, propZZ) and deflection settings per axis (propDefY,
 * propDefZ) as lists of the property classes declared next to its interface. None of the three
 * element-conversion methods is implemented: each one throws NotSupportedException with the shared
 * resource message.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    class XEP_EmdBucklingSystemData : IXEP_EmdBucklingSystemData
    {
        /// <summary>
        /// No constructor creates these lists, so all four stay null until a caller assigns them.
        /// </summary>
        public List<oneDirectionProperties> propYY { get; set; }
        public List<oneDirectionProperties> propZZ { get; set; }

        public List<deflectionDirectionProperties> propDefY { get; set; }
        public List<deflectionDirectionProperties> propDefZ { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        /// <summary>
        /// As with CreateFromEmdElement, no element is built and the call throws.
        /// </summary>
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
