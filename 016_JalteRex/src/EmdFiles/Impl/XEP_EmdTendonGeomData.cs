/*
 * Holds tendon data read from one emd element: duct diameter, counts, material references, bar
 * type and two child data objects. The constructor sets defaults and creates the
 * prestress-load-case and stage-removing child objects once. CreateFromEmdElement then copies the
 * attributes and refills those two children from the PrestressLC and StageRemoving sub-elements.
 * The reverse direction, building or checking an element, throws NotSupportedException.
 */
using System;
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdFiles.Impl
{
    internal class XEP_EmdTendonGeomData : IXEP_EmdTendonGeomData, IXEP_EmdElemConvertor
    {
        public XEP_EmdTendonGeomData()
        {
            D = 0;
            NumElemnsInTendon = 0;
            NumTendonsInGroup = 0;
            // DuctMaterial is not set here, so it keeps the int default 0 until
            // CreateFromEmdElement runs.
            RefMaterial = string.Empty;

            TendonType = XEP_eTendonBarType.Posttensioned;
            PrestressLcData = XEP_EmdFactory.CreateEmdPrestressLcData();
            StageRemovingData = XEP_EmdFactory.CreateEmdStageRemovingData();
        }

        //IXEP_EmdElemConvertor
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // D takes its value from the DuctDiam attribute, while the other properties read
            // attributes of their own names.
            this.D = elem.GetAttribute("DuctDiam").GetDoubleValue();
            this.NumElemnsInTendon = elem.GetAttribute("NumElemnsInTendon").GetIntValue();
            this.NumTendonsInGroup = elem.GetAttribute("NumTendonsInGroup").GetIntValue();
            this.RefMaterial = elem.GetAttribute("@Material").Value;
            this.DuctMaterial = elem.GetAttribute("DuctMaterial").GetIntValue();

            XEP_eTendonBarType tendonType=XEP_eTendonBarType.Posttensioned;
            // The TendonType attribute text is matched against the XEP_eTendonBarType member
            // names.
            Enum.TryParse<XEP_eTendonBarType>(elem.GetAttribute("TendonType").Value, out tendonType);
            this.TendonType = tendonType;

            // The child objects made in the constructor are reused, so both branches refill them:
            // a missing PrestressLC or StageRemoving element calls CreateFrom with an empty string
            // instead of leaving the old contents in place.
            var prestressLcElem = XEP_BaseEmdFile.GetElement(elem, new string[] { "PrestressLC" });
            if(prestressLcElem != null)
            {
                PrestressLcData.CreateFromEmdElement(prestressLcElem);
            }
            else
            {
                PrestressLcData.CreateFrom(string.Empty);
            }

            var stageRemovingElem = XEP_BaseEmdFile.GetElement(elem, new string[] { "StageRemoving" });
            if (stageRemovingElem != null)
            {
                StageRemovingData.CreateFromEmdElement(stageRemovingElem);
            }
            else
            {
                StageRemovingData.CreateFrom(string.Empty);
            }
        }

        public double D { get; set; }
        public int NumElemnsInTendon { get; set; }
        public int NumTendonsInGroup { get; set; }
        public string RefMaterial { get; set; }
        public int DuctMaterial { get; set; }
        public XEP_eTendonBarType TendonType { get; set; }

        public IXEP_EmdPrestressLcData PrestressLcData { get; set; }
        public IXEP_EmdStageRemovingData StageRemovingData { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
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
