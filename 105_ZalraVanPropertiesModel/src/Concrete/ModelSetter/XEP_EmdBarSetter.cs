/*
 * Converts the reinforcement bars of a layout into bar records and writes them to the
 * reinforcement file of the directory passed to the base constructor. Run empties the shared list,
 * adds the free bars and then the bars of the standard layout, and sets the file's bars from the
 * whole list. Each record gets its diameter, the area of a circle of that diameter, a position, a
 * detailing flag and a material reference. The reference falls back to the base material eRsteel
 * when the bar's or layer's material has none.
 */
namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    using System.Linq;

    using System;
    using System.Collections.Generic;

    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.FreeBars;
    using ZalraVanProperties.Model.Abstract.ModelSetter;

    using PrideLor.Utility;

    using JalteRex.EmdData.Inputs;
    using JalteRex.EmdDirectory.Interface;
    using JalteRex.Infrastructure;


    public class XEP_EmdBarSetter : XEP_EmdItemSetterBase, IXEP_EmdBarSetter
    {
        /// <summary>
        /// Collects records across both fill steps of one Run. It is cleared at the start of Run,
        /// so a repeated Run does not carry bars over.
        /// </summary>
        private readonly List<IXEP_BarIO> m_barList;
        public XEP_EmdBarSetter(IXEP_EmdDirectory emdDir) : base(emdDir)
        {
            m_barList = new List<IXEP_BarIO>();
        }

        public void Run(IXEP_ReinforcementLayout activeLayout)
        {
            m_barList.Clear();
            this.Fill4FreeLayout(activeLayout);
            this.Fill4StandardLayout(activeLayout);
            m_emdDir.ReinforcementFile.SetBars(m_barList);
        }
        
        protected override void Fill4FreeLayout(IXEP_ReinforcementLayout activelayout)
        {
            this.FillFreeBars(activelayout);
        }
        /// <summary>
        /// Returns false and adds no bars when the base checks fail or LongData4Layout is null.
        /// With data but no layers it adds nothing yet still returns true. Run ignores the result.
        /// </summary>
        protected override bool Fill4StandardLayout(IXEP_ReinforcementLayout activelayout)
        {
            if (!this.CheckConditions4StandardLayout(activelayout) || activelayout.LongData4Layout == null)
            {
                return false;
            }
            if (activelayout.LongData4Layout.Layers.Items.Count() > 0)
            {
                FillBars(activelayout);
            }
            return true;
        }
        private void FillFreeBars(IXEP_ReinforcementLayout activelayout)
        {
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var freeBars in activelayout.FreeBarsManager.Items.Values)
            {
                foreach (var bar in freeBars.Items.Values)
                {
                    var barIO = XEP_EmdFactory.CreateBarIO();
                    barIO.D = bar.BarDiameter;
                    // This is the area of a circle of diameter D: for D = 0.02 it gives π·0.0004/4
                    // ≈ 3.14e-4, in the unit of D squared.
                    barIO.Area = Math.PI * barIO.D * barIO.D / 4;
                    // The bar's Y and Z positions become the record's X and Y.
                    barIO.X = bar.PositionY;
                    barIO.Y = bar.PositionZ;
                    barIO.IsDetailing = bar.Detailing ? (byte)1 : (byte)0;
                    barIO.IsActive = 1;
                    string materialRef = m_emdDir.MaterialEmdFile.GetMaterialRef(bar.Material);
                    if (string.IsNullOrEmpty(materialRef))
                        materialRef = m_emdDir.MaterialEmdFile.GetBaseMaterial("eRsteel");

                    barIO.RefMaterial = materialRef;
                    this.m_barList.Add(barIO);
                }
            }
        }

        private void FillBars(IXEP_ReinforcementLayout activelayout)
        {
            // Position list k is paired with the layer whose ID is k, so layer IDs must cover 0 to
            // layerCount-1.
            var layerCount = activelayout.ReinfPositions.BarsPositions.Items.Count();
            // ReSharper disable once LoopCanBeConvertedToQuery
            for (int layerID = 0; layerID < layerCount; layerID++)
            {
                foreach (var barPosition in activelayout.ReinfPositions.BarsPositions.Items[layerID])
                {
                    // First() throws InvalidOperationException when no layer has this ID. The
                    // lookup runs again for every bar of the same position list and returns the
                    // same layer each time.
                    var layer = activelayout.LongData4Layout.Layers.Items.Values.Where(l => l.ID == layerID).First();

                    var barIO = XEP_EmdFactory.CreateBarIO();
                    barIO.D = layer.BarDiameter;
                    barIO.Area = Math.PI * barIO.D * barIO.D / 4;
                    barIO.X = barPosition.X;
                    barIO.Y = barPosition.Y;
                    barIO.IsDetailing = layer.Detailing ? (byte)1 : (byte)0;
                    barIO.IsActive = 1;

                    string materialRef = m_emdDir.MaterialEmdFile.GetMaterialRef(layer.Material);
                    if (string.IsNullOrEmpty(materialRef))
                        materialRef = m_emdDir.MaterialEmdFile.GetBaseMaterial("eRsteel");

                    barIO.RefMaterial = materialRef;
                    this.m_barList.Add(barIO);
                }
            }
        }
    }
}
