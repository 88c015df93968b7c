/*
 * Turns one stirrup zone into a short text. ReadKeys makes a key for each shape, with the zone's
 * common diameter and spacing, a per-shape detailing flag and an open or closed flag. Read counts
 * equal keys in a dictionary, non-detailing first, and prints each as the leg count in brackets,
 * then Ø, diameter and spacing times 1000 in mm, joined by '|'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using JalteRex.EmdData.Inputs;
using XEP_GeometryUtils.Infrastructure;
using XEP_Prism.Interfaces;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_ShearReinfReader : IXEP_ShearReinfReader
    {
        private readonly IXEP_Resolver<IXEP_ShearReinfKey> m_resShearReinfReadKey;

        /// <summary>
        /// Marks open shapes inside the bracket, after the count and L.
        /// </summary>
        public const string c_openShapeSing = "~";

        public XEP_ShearReinfReader(IXEP_Resolver<IXEP_ShearReinfKey> resShearReinfReadKey)
        {
            m_resShearReinfReadKey = resShearReinfReadKey;
        }

        public string Read(IXEP_StirrupZoneIO zoneIO)
        {
            if (zoneIO == null || zoneIO.Shapes.Count == 0)
            {
                return "";
            }

            var readKeys = ReadKeys(zoneIO).OrderBy(item => item.Detailing);
            var readItemsDic = new Dictionary<IXEP_ShearReinfKey, long>();

            // Keys that compare equal share one count instead of adding new entries.
            foreach (var readKey in readKeys)
            {
                if (!readItemsDic.ContainsKey(readKey))
                {
                    readItemsDic.Add(readKey, 1);
                }
                else
                {
                    readItemsDic[readKey]++;
                }
            }
            var st = new StringBuilder();

            foreach (var kvPair in readItemsDic)
            {
                var detSufix = kvPair.Key.Detailing ? "ᵈ" : string.Empty;
                // A closed stirrup counts as two legs: three equal closed keys with Diameter 0.008
                // and Spacing 0.15 print [6L]Ø8/150mm, while three open ones print [3L~]Ø8/150mm.
                if (kvPair.Key.IsOpenShape)
                {
                    st.AppendFormat("[{0}L{1}]{2}{3:F0}/{4:F0}mm{5}", kvPair.Value, c_openShapeSing, "Ø",
                        kvPair.Key.Diameter*1000,
                        kvPair.Key.Spacing*1000, detSufix);
                }
                else
                {
                    st.AppendFormat("[{0}L]{1}{2:F0}/{3:F0}mm{4}", kvPair.Value*2, "Ø", kvPair.Key.Diameter*1000,
                        kvPair.Key.Spacing*1000, detSufix);
                }
                if (kvPair.Key != readItemsDic.Last().Key)
                {
                    st.Append("|");
                }
            }
            return st.ToString();
        }

        private ICollection<IXEP_ShearReinfKey> ReadKeys(IXEP_StirrupZoneIO zoneIO)
        {
            ICollection<IXEP_ShearReinfKey> allKeys = new List<IXEP_ShearReinfKey>();

            // Shapes and DetailingInfo are read by the same index, so a count mismatch yields no
            // keys and Read then returns an empty string.
            if (zoneIO.Shapes.Count() <= 0 || zoneIO.Shapes.Count != zoneIO.DetailingInfo.Count)
            {
                return allKeys;
            }

            for (var i = 0; i < zoneIO.Shapes.Count; i++)
            {
                var shearReinfKey = m_resShearReinfReadKey.Resolve();
                var shape = zoneIO.Shapes[i];
                // A shape counts as closed only when it has more than four points and IsEqual
                // finds its first and last points equal within 1e-06; every other shape, including
                // short ones, is open.
                if (shape.Count > 4 && shape.First().IsEqual(shape.Last(), 1e-06))
                {
                    shearReinfKey.IsOpenShape = false;
                }
                else
                {
                    shearReinfKey.IsOpenShape = true;
                }
                shearReinfKey.Detailing = zoneIO.DetailingInfo[i];
                shearReinfKey.Diameter = zoneIO.StirrupDiameter;
                shearReinfKey.Spacing = zoneIO.Spacing;
                allKeys.Add(shearReinfKey);
            }

            return allKeys;
        }
    }
}
