/*
 * Builds the table of designed areas for flexural layers, one row per joined pair with no
 * grouping. Layers are inner-joined to design results on Id equal to LayerId. Each row holds the
 * layer id, layer name, bar size, design area, user area and maximum area.
 */
using MelnoVex.Results;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class DesignedReinforcementAreas : HtmlTable
    {
        public DesignedReinforcementAreas(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
             IEnumerable<FlexureDesignReinforcementAreaVM> flexureDesignReinforcement, VALTETIAString title) : base(documentSettings, variables, title)
        {
            // A layer matched by several results gets one row per match, and a layer with no match
            // gets no row.
            var zzz = from comp in reinforcedCrossSectionVM.ReinforcementLayers
                      join drl in flexureDesignReinforcement on comp.Id equals drl.LayerId
                      select new { comp, drl };

            var stringSym = new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_ReinforcementSet)));
            foreach (var item in zzz)
            {
                DocumentValue sizeValue = null;
                // Size cell: "#" with the size number when it is positive, otherwise the diameter
                // under Ed.
                if (item.drl.LayerSizeNumber > 0)
                {
                    sizeValue = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate(nameof(Strings.GUI_SizeNumber))),
                        new VALTETIAStringDoesNotTranslate("#" + item.drl.LayerSizeNumber), EPresentedStrings.Value);
                }
                else
                {
                    sizeValue = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ed), item.drl.LayerDiameter);
                }
                // The layer id is printed with ToString as untranslated text.
                AddRow(new Row(new Cells(new DocumentStringValue(new VALTETIAStringDoesNotTranslate(item.comp.Id.ToString())),
                    new DocumentStringValue(stringSym, item.comp.Name, EPresentedStrings.Value), sizeValue, new DocumentDoubleValueHtml(variables.Variable(EnumVariable.et), item.drl.DesignArea),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.etuzivatelem), item.drl.UserArea), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.eMaximum), item.drl.MaxArea))));
            }
        }
    }

    /// <summary>
    /// Eurocode shear variant: passes its inputs unchanged to the shared shear base constructor,
    /// together with eAswDesigned, elayer3web and elayer2web.
    /// </summary>
    public class DesignedShearReinforcementAreasEC : DesignedShearReinforcementAreas
    {
        public DesignedShearReinforcementAreasEC(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) : base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title,
                EnumVariable.eAswDesigned, EnumVariable.elayer3web, EnumVariable.elayer2web) { }
    }
}
