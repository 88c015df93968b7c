/*
 * Builds a selectable list of eESAUnit values paired with localized descriptions, sorted by
 * description. It takes every value of the enum and drops four of them first.
 */
using System.Linq;
using Equations4;

namespace WpfControls
{
    public class NORDEVANUnitsWithDesc:System.Collections.Generic.List<NORDEVANUnitWithDesc>
    {
        public NORDEVANUnitsWithDesc()
        {
            System.Collections.Generic.List<eESAUnit> l_NORDEVANUnits = new System.Collections.Generic.List<eESAUnit>(System.Linq.Enumerable.Cast<eESAUnit>(System.Enum.GetValues(typeof(eESAUnit))));

            // These four members never appear in the list.
            l_NORDEVANUnits.Remove(eESAUnit.DefaultValue);
            l_NORDEVANUnits.Remove(eESAUnit.CurrentGeometry);
            l_NORDEVANUnits.Remove(eESAUnit.Custom);
            l_NORDEVANUnits.Remove(eESAUnit.SumLong);

            this.AddRange(from U in l_NORDEVANUnits
                          select new NORDEVANUnitWithDesc(U) into UnitWithDesc
                          orderby UnitWithDesc.Desc
                          select UnitWithDesc); 
        }
    }

    public class NORDEVANUnitWithDesc
    {
        public string Desc { get; set; }
        public eESAUnit Unit { get; set; }
        public NORDEVANUnitWithDesc(eESAUnit _Unit)
        {
            Unit = _Unit;
            // The enum member's name is the resource key, and a missing key leaves Desc null.
            Desc = HeaderEditor.eESAUnitDescriptions.ResourceManager.GetString(_Unit.ToString());
        }
    }
}
