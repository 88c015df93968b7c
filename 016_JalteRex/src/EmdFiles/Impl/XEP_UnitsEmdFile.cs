/*
 * Builds a name-keyed map of unit display settings, one UnitInfo per direct child of the Units
 * root. A fresh dictionary is made on every call and comes back empty when there is no root.
 */
using System.Collections.Generic;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
    internal class XEP_UnitsEmdFile : XEP_BaseEmdFile, IXEP_UnitsEmdFile
    {
        public XEP_UnitsEmdFile() : base("Units") { }

        public IReadOnlyDictionary<string, UnitInfo> GetUnitMappings()
        {
            var unitMappings = new Dictionary<string, UnitInfo>();

            if (DocumentRoot == null)
                return unitMappings;

            // Only immediate children of the root are visited, and a later child with the same
            // name replaces an earlier one.
            foreach (IXEP_EmdElement unitElem in DocumentRoot.Elements)
            {
                string unitKey = unitElem.Name;
                if (string.IsNullOrEmpty(unitKey))
                    continue;

                IXEP_EmdAttribute displayUnitAttr = unitElem.GetAttribute("DisplayUnit");
                IXEP_EmdAttribute conversionAttr = unitElem.GetAttribute("ConversionFactor");
                IXEP_EmdAttribute decimalsAttr = unitElem.GetAttribute("DecimalPlaces");

                // Missing attributes fall back to an empty display unit, a factor of 1.0 and 0
                // decimals. For example, a child with only DisplayUnit gives UnitInfo(that unit,
                // 1.0, 0).
                string displayUnit = displayUnitAttr?.Value ?? string.Empty;
                double conversionFactor = conversionAttr?.GetDoubleValue() ?? 1.0;
                int decimalPlaces = decimalsAttr?.GetIntValue() ?? 0;

                unitMappings[unitKey] = new UnitInfo(displayUnit, conversionFactor, decimalPlaces);
            }

            return unitMappings;
        }

    }
}
