/*
 * Abstract base for a layer of bars that share one material reference, one diameter and one
 * position. The bar list is created empty in the constructor, so subclasses and callers can add
 * bars at once.
 */
using System.Collections.Generic;
using XEP_DrawFramework.Shared.Infrastructure;
using JalteRex.EmdData.Inputs;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public abstract class XEP_BarsLayer
    {
        List<IXEP_BarIO> m_bars;

        public List<IXEP_BarIO> Bars
        {
            get { return m_bars; }
            set { m_bars = value; }
        }

        public string RefMaterial { get; set; }
        public double CommonDiameter { get; set; }
        public XEP_eLayerPosition Position { get; set; }

        public XEP_BarsLayer()
        {
            m_bars = new List<IXEP_BarIO>();
        }
    }
}
