/*
 * Turns a list of points into fibre records and writes them out as one element named "Fibres",
 * with one child per fibre in input order. CreateFrom fills the list and CreateEmdElement reads
 * it, so calling CreateEmdElement before any CreateFrom yields an empty "Fibres" element.
 */
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.General;
using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdFibresData: IXEP_EmdFibresData
    {
        public XEP_EmdFibresData()
        {
            this.Fibres = new List<IXEP_EmdFibreData>();
        }

        private List<IXEP_EmdFibreData> Fibres
        {
            set;
            get;
        }

        public void CreateFrom(List<Point> fibres)
        {
            // Clearing first makes each call replace the earlier fibres rather than append to
            // them.
            this.Fibres.Clear();

            foreach (var fibre in fibres)
            {
                IXEP_EmdFibreData emdFibre = XEP_EmdFactory.CreateEmdFibreData();
                emdFibre.CreateFrom(fibre);
                this.Fibres.Add(emdFibre);
            }
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = "Fibres";

            foreach (var fibre in this.Fibres)
            {
                element.Elements.Add(fibre.CreateEmdElement());
            }

            return element;
        }
    }
}
