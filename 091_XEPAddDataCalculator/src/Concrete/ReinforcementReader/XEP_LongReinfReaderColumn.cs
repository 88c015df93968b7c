/*
 * Turns a column's longitudinal bars into a short text that ignores bar position. Each bar becomes
 * a key of diameter and detailing flag, AddToStorage groups the keys with counts, and each entry
 * prints as c_columnSign, count, Ø and diameter times 1000, joined by '|'.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_LongReinfReaderColumn : XEP_LongReinfReaderBase<IXEP_LongReinfReadKeyColumn>,
        IXEP_LongReinfReaderColumn
    {
        public XEP_LongReinfReaderColumn(IXEP_Resolver<IXEP_LongReinfReadKeyColumn> resLongReinfReadKey)
            : base(resLongReinfReadKey)
        {
        }

        public string Read(ICollection<IXEP_BarIO> barsIO)
        {
            if (CheckEmpty(barsIO))
            {
                return "";
            }

            // Non-detailing keys come before detailing ones, and within each group larger
            // diameters come first.
            var allBars = barsIO.Select(item => Read(item)).OrderBy(readItem => readItem.Detailing)
                .ThenByDescending(item => item.Diameter);

            var readBarsDic = new Dictionary<IXEP_LongReinfReadKeyColumn, long>();
            AddToStorage(allBars, readBarsDic);

            var st = new StringBuilder();

            foreach (var kvPair in readBarsDic)
            {
                var detSufix = kvPair.Key.Detailing ? "ᵈ" : string.Empty;
                // For example, six non-detailing bars with Diameter 0.02 print as c_columnSign
                // followed by 6Ø20.
                st.AppendFormat("{0}{1}{2}{3:F0}{4}", c_columnSign, kvPair.Value, "Ø", kvPair.Key.Diameter*1000, detSufix);
                if (kvPair.Key != readBarsDic.Last().Key)
                {
                    st.Append("|");
                }
            }
            return st.ToString();
        }

        protected override IXEP_LongReinfReadKeyColumn Read(IXEP_BarIO barIO)
        {
            var readKey = m_resLongReinfReadKey.Resolve();
            // Only detailing and diameter are set, so any other key properties keep whatever
            // Resolve gave them.
            readKey.Detailing = barIO.IsDetailing == 1;
            readKey.Diameter = barIO.D;
            return readKey;
        }
    }
}
