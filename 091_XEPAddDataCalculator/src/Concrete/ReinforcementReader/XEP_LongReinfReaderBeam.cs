/*
 * Turns a beam's longitudinal bars into a short text. Each bar becomes a key, and keys above and
 * below the axis are sorted separately. AddToStorage fills a dictionary of keys with counts, and
 * each entry is printed as side sign, count, Ø and diameter times 1000, joined by '|'.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using PrideLor.Math;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_LongReinfReaderBeam : XEP_LongReinfReaderBase<IXEP_LongReinfReadKeyBeam>,
        IXEP_LongReinfReaderBeam
    {
        public XEP_LongReinfReaderBeam(IXEP_Resolver<IXEP_LongReinfReadKeyBeam> resLongReinfReadKey)
            : base(resLongReinfReadKey)
        {
        }

        public string Read(ICollection<IXEP_BarIO> barsIO)
        {
            if (CheckEmpty(barsIO))
            {
                return "";
            }

            // The projection is deferred, so the upper and lower queries each run Read again on
            // every bar, resolving fresh key objects.
            var readBars = barsIO.Select(item => Read(item));
            // Upper bars go into storage first, ordered from the highest position down, then
            // larger diameter first, then non-detailing before detailing because false sorts
            // before true.
            var upperBars =
                readBars.Where(item => item.AboveZero).OrderByDescending(readItem => readItem.VerticalPos)
                    .ThenByDescending(readItem => readItem.Diameter).ThenBy(readItem => readItem.Detailing);
            var lowerBars =
                readBars.Where(item => !item.AboveZero).OrderByDescending(readItem => readItem.VerticalPos)
                    .ThenByDescending(readItem => readItem.Diameter).ThenBy(readItem => readItem.Detailing);

            var readBarsDic = new Dictionary<IXEP_LongReinfReadKeyBeam, long>();
            AddToStorage(upperBars, readBarsDic);
            AddToStorage(lowerBars, readBarsDic);

            var st = new StringBuilder();

            foreach (var kvPair in readBarsDic)
            {
                var preFix = kvPair.Key.AboveZero ? c_axisPlusSign : c_axisMinusSign;
                var detSufix = kvPair.Key.Detailing ? "ᵈ" : string.Empty;
                // For example, a key above the axis counted 4 times with Diameter 0.016 and
                // Detailing set prints c_axisPlusSign followed by 4Ø16ᵈ.
                st.AppendFormat("{0}{1}{2}{3:F0}{4}", preFix, kvPair.Value, "Ø", kvPair.Key.Diameter*1000, detSufix);
                // Last enumerates the dictionary and != compares key references, so only the final
                // entry gets no separator.
                if (kvPair.Key != readBarsDic.Last().Key)
                {
                    st.Append("|");
                }
            }
            return st.ToString();
        }

        protected override IXEP_LongReinfReadKeyBeam Read(IXEP_BarIO barIO)
        {
            var readKey = m_resLongReinfReadKey.Resolve();
            // A bar exactly at Y = 0 counts as above the axis.
            readKey.AboveZero = XEP_MathUtils.IsGreaterOrEqual(barIO.Y, 0, 1e-06);
            readKey.Detailing = barIO.IsDetailing == 1;
            readKey.Material = barIO.RefMaterial;
            readKey.Diameter = barIO.D;
            readKey.VerticalPos = barIO.Y;
            return readKey;
        }
    }
}
