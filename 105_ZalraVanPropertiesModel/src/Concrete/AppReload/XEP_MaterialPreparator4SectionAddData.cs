/*
 * Replaces each steel material that the materials file rejects with a base steel material and
 * reports the replacements. It walks four groups in turn: longitudinal layers, stirrups, free bars
 * and free stirrups. Each rejected item is changed in place on the layout passed in, and one line
 * is recorded per distinct substitution. The result is null when nothing changed; otherwise it is
 * a header followed by those lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.ResTrans;
using JalteRex.EmdFiles.Interface;


namespace ZalraVanProperties.Model.Concrete.AppReload
{
    public class XEP_MaterialPreparator4SectionAddData : IXEP_MaterialPreparator4SectionAddData
    {
        /// <summary>
        /// Keys are change descriptions. A repeated substitution, such as two bars with the same
        /// rejected material, therefore yields a single report line.
        /// </summary>
        private readonly IDictionary<string, StringBuilder> m_data;

        public XEP_MaterialPreparator4SectionAddData()
        {
            m_data = new Dictionary<string, StringBuilder>();
        }

        public string Run(IXEP_MaterialsEmdFile materialFileEmd, IXEP_ReinforcementLayout actLayout,
            string baseSteelMaterial)
        {
            // Cleared first so that a reused instance reports only the current layout. Because
            // this happens before the null check, a null argument also discards earlier data.
            m_data.Clear();
            XEP_Exceptions.CheckNull<ArgumentNullException>(actLayout, materialFileEmd, baseSteelMaterial);
            foreach (var barData in actLayout.LongData4Layout.Layers.Items.Values)
            {
                if (!materialFileEmd.IsMaterialIDOrNameValid(barData.Material))
                {
                    // With a rejected material A and a base material B, the key is the LONG_REINF
                    // label, a space, "A -> B" and a trailing space.
                    AddChange($"{Language.LONG_REINF} {barData.Material + " -> " + baseSteelMaterial} ",
                        string.Empty);
                    // The item is overwritten directly, so later steps of the reload see the base
                    // material.
                    barData.Material = baseSteelMaterial;
                }
            }

            foreach (IXEP_StirrupData stirrupData in actLayout.ShearData4Layout.Stirrups.Items.Values)
            {
                if (!materialFileEmd.IsMaterialIDOrNameValid(stirrupData.Material))
                {
                    AddChange($"{Language.STRIRRUPS} {stirrupData.Material + " -> " + baseSteelMaterial} ",
                        string.Empty);
                    stirrupData.Material = baseSteelMaterial;
                }
            }

            // Free bars use the same LONG_REINF label as layered bars. A free bar and a layer bar
            // with the same rejected material therefore merge into one report line.
            foreach (var freeBarsProp in actLayout.FreeBarsManager.Items.Values)
            {
                foreach (var freeBar in freeBarsProp.Items.Values)
                {
                    if (!materialFileEmd.IsMaterialIDOrNameValid(freeBar.Material))
                    {
                        AddChange($"{Language.LONG_REINF} {freeBar.Material + " -> " + baseSteelMaterial} ",
                            string.Empty);
                        freeBar.Material = baseSteelMaterial;
                    }
                }
            }

            // Free stirrups share the STRIRRUPS label with regular stirrups, so identical
            // substitutions in the two groups merge into one line.
            foreach (IXEP_FreeStirrupsProperties freeStirrupProp in actLayout.FreeStirrupsManager.Items.Values)
            {
                foreach (IXEP_FreeStirrupProperties freeStirrup in freeStirrupProp.Items.Values)
                {
                    if (!materialFileEmd.IsMaterialIDOrNameValid(freeStirrup.StirrupData.Material))
                    {
                        AddChange(
                            $"{Language.STRIRRUPS} {freeStirrup.StirrupData.Material + " -> " + baseSteelMaterial} ",
                            string.Empty);
                        freeStirrup.StirrupData.Material = baseSteelMaterial;
                    }
                }
            }

            return GetChanges();
        }

        /// <summary>
        /// A new key gets its own builder. A repeated key only appends to the builder it already
        /// has.
        /// </summary>
        private void AddChange(string key, string value)
        {
            if (!m_data.ContainsKey(key))
            {
                m_data.Add(key, new StringBuilder());
            }

            m_data[key].AppendLine(value);
        }

        private string GetChanges()
        {
            // Returns null, not an empty string, when no material was replaced. XEP_ReloadHelper
            // treats null or empty as meaning no change.
            if (m_data.Count() == 0)
            {
                return null;
            }

            // The output is the AUTO_REINF_CHANGE header line, then one line per distinct key, in
            // the dictionary's enumeration order.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(Language.AUTO_REINF_CHANGE);
            foreach (var kvp in m_data)
            {
                builder.AppendLine(kvp.Key);
            }

            return builder.ToString();
        }
    }
}
