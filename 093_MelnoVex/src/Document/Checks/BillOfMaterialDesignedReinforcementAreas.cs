/*
 * Builds the bill-of-material tables for designed flexural and shear reinforcement. Each table
 * inner-joins the cross-section's layers or stirrups with the design results on Id equal to
 * LayerId, and wraps each pair in a BillOfMaterialVM. MaterialComparer then groups the entries, so
 * each material and bar diameter gets one row with summed area and weight. A closing row holds the
 * weight summed over every joined pair. The flexure and shear tables differ only in the source
 * collection and in which variable labels the area column, and the EC and AASHTO subclasses choose
 * that variable.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Groups bill entries by material name and bar diameter. GroupBy uses GetHashCode and Equals
    /// together, so two entries fall into one group only when both agree.
    /// </summary>
    public class MaterialComparer : IEqualityComparer<BillOfMaterialVM>
    {
        public bool Equals(BillOfMaterialVM x, BillOfMaterialVM y)
        {
            // Two nulls are equal, and a null is never equal to a non-null.
            if (x == null || y == null)
            {
                return x == y;
            }
            // If either name is null, both must be null and the diameters must also pass IsEquals
            // with 1e-06.
            if (x.MaterialName == null || y.MaterialName == null)
            {
                if (x.MaterialName != y.MaterialName)
                {
                    return false;
                }
                if (!x.Profile.IsEquals(y.Profile, 1e-06))
                {
                    return false;
                }
            }
            else
            {
                // With both names set, x's name need only contain y's name as a substring: "B500B"
                // against "B500" passes, but "B500" against "B500B" does not.
                if (!x.MaterialName.Contains(y.MaterialName))
                {
                    return false;
                }
                if (!x.Profile.IsEquals(y.Profile, 1e-06))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// XORs the diameter's hash with the name's hash. A null entry hashes to 0, and a null name
        /// leaves only the diameter's hash.
        /// </summary>
        public int GetHashCode(BillOfMaterialVM obj)
        {
            if (obj == null)
            {
                return 0;
            }

            var hash = obj.Profile.GetHashCode();
            if (obj.MaterialName != null)
            {
                hash ^= obj.MaterialName.GetHashCode();
            }
            return hash;
        }
    }

    /// <summary>
    /// Flattened copy of one joined pair. The material name comes from the layer; the diameter,
    /// size number, maximum area and total weight come from the design result.
    /// </summary>
    public class BillOfMaterialVM
    {
        public BillOfMaterialVM(BaseItemVM reinforcementLayerVM, BaseDesignReinforcementAreaVM baseDesignReinforcementArea)
        {
            MaterialName = reinforcementLayerVM.MaterialName;
            Profile = baseDesignReinforcementArea.LayerDiameter;
            SizeNumber = baseDesignReinforcementArea.LayerSizeNumber;
            Area = baseDesignReinforcementArea.MaxArea;
            Weight = baseDesignReinforcementArea.TotalWeigth;
        }
        public string MaterialName { get; private set; }
        public double Profile { get; private set; }
        public double SizeNumber { get; private set; }
        public double Area { get; private set; }
        public double Weight { get; private set; }
    }

    public class BillOfMaterialDesignedReinforcementAreas : HtmlTable
    {
        public BillOfMaterialDesignedReinforcementAreas(DocumentSettings documentSettings, Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, IEnumerable<FlexureDesignReinforcementAreaVM> flexureDesignReinforcement, VALTETIAString title) : base(documentSettings, variables, title)
        {
            // Inner join: a layer with no matching result is left out, and a layer matched by
            // several results gives one entry per match. The query is deferred, so GroupBy and Sum
            // below each rerun the join and build new BillOfMaterialVM objects.
            var zzz = from comp in reinforcedCrossSectionVM.ReinforcementLayers
                      join drl in flexureDesignReinforcement on comp.Id equals drl.LayerId
                      select new BillOfMaterialVM(comp, drl);

            var stringSym = new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_Material)));
            // Each group's key is the first entry placed in it, so the material and size shown in
            // a row come from that entry.
            var justOneAreas = zzz.GroupBy(x => x, new MaterialComparer());
            // Grand total for the last row: the weights of all joined entries, regardless of
            // grouping.
            var result = zzz.Sum(x => x.Weight);

            foreach (var grup in justOneAreas)
            {
                // Example: two entries of one material with diameter 0.016 and areas 2.0 and 3.0
                // give one row with area 5.0.
                var area = grup.Sum(x => x.Area);
                var weigth = grup.Sum(x => x.Weight);
                DocumentValue sizeValue = null;
                // A positive size number is printed as "#" followed by the number. Zero or a
                // negative value falls back to the diameter under the Ed variable.
                if (grup.Key.SizeNumber > 0)
                {
                    sizeValue = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_SizeNumber))),
                        new VALTETIAStringDoesNotTranslate("#" + grup.Key.SizeNumber), EPresentedStrings.Value);
                }
                else
                {
                    sizeValue = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ed), grup.Key.Profile);
                }
                AddRow(new Row(new Cells(
                    new DocumentStringValue(stringSym, new VALTETIAStringDoesNotTranslate(grup.Key.MaterialName), EPresentedStrings.Value),
                    sizeValue,
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.eAsCr), area),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ePCr), weigth))));
            }

            // The first two cells stay empty, the third holds the translated total label and the
            // fourth holds the overall weight.
            var lastRow = new Row(new Cells(new DocumentStringValue(), new DocumentStringValue(), new DocumentStringValue(new VALTETIAStringTranslate(nameof(Strings.GUI_Total))), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ePCr), result)));
            AddRow(lastRow);
        }
    }

    public class BillOfMaterialShearDesignedReinforcementAreasEC : BillOfMaterialShearDesignedReinforcementAreas
    {
        /// <summary>
        /// Eurocode variant: labels the area column with eAsw.
        /// </summary>
        public BillOfMaterialShearDesignedReinforcementAreasEC(DocumentSettings documentSettings, Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) : base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title, EnumVariable.eAsw) { }
    }

    public class BillOfMaterialShearDesignedReinforcementAreasAASHTO : BillOfMaterialShearDesignedReinforcementAreas
    {
        /// <summary>
        /// AASHTO variant: labels the area column with eAswv.
        /// </summary>
        public BillOfMaterialShearDesignedReinforcementAreasAASHTO(DocumentSettings documentSettings, Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) : base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title, EnumVariable.eAswv) { }
    }

    public abstract class BillOfMaterialShearDesignedReinforcementAreas : HtmlTable
    {
        /// <summary>
        /// Same flow as the flexure table, but it joins the stirrups and labels the area column
        /// with the asw variable passed in by the subclass.
        /// </summary>
        protected BillOfMaterialShearDesignedReinforcementAreas(DocumentSettings documentSettings, Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title, EnumVariable asw) : base(documentSettings, variables, title)
        {
            var zzz = from comp in reinforcedCrossSectionVM.Stirrups
                      join drl in shearDesignReinforcement on comp.Id equals drl.LayerId
                      select new BillOfMaterialVM(comp, drl);

            var stringSym = new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_Material)));
            var justOneAreas = zzz.GroupBy(x => x, new MaterialComparer());
            var result = zzz.Sum(x => x.Weight);

            foreach (var grup in justOneAreas)
            {
                var area = grup.Sum(x => x.Area);
                var weigth = grup.Sum(x => x.Weight);
                DocumentValue sizeValue = null;
                if (grup.Key.SizeNumber > 0)
                {
                    sizeValue = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_SizeNumber))),
                        new VALTETIAStringDoesNotTranslate("#" + grup.Key.SizeNumber), EPresentedStrings.Value);
                }
                else
                {
                    sizeValue = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ed), grup.Key.Profile);
                }
                AddRow(new Row(new Cells(
                    new DocumentStringValue(stringSym, new VALTETIAStringDoesNotTranslate(grup.Key.MaterialName), EPresentedStrings.Value),
                    sizeValue,
                    new DocumentDoubleValueHtml(variables.Variable(asw), area),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ePCr), weigth))));
            }

            var lastRow = new Row(new Cells(new DocumentStringValue(), new DocumentStringValue(), new DocumentStringValue(new VALTETIAStringTranslate(nameof(Strings.GUI_Total))), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.ePCr), result)));
            AddRow(lastRow);
        }
    }
}
