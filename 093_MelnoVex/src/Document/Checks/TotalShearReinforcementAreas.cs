/*
 * Builds a results table of shear reinforcement totals, with one row per stirrup set that has a
 * matching shear design result. Each row shows the id, set name, material, bar size or diameter,
 * number of branches, maximum area, spacing and total weight. The derived class supplies the
 * variable that labels the maximum-area column. The two shear tables join their data and choose
 * the size cell in the same way, but they show different columns.
 */
using MelnoVex.Results;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public abstract class TotalShearReinforcementAreas : HtmlTable
    {
        protected TotalShearReinforcementAreas(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                              IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title, EnumVariable asw_max) :
           base(documentSettings, variables, title, TableType.TableResults)
        {
            // This is an inner join on stirrup Id equal to result LayerId. Stirrups without a
            // result are not listed, and repeated LayerIds produce repeated rows.
            var stirrupsRebarsMemberwise = reinforcedCrossSectionVM.Stirrups.Join(shearDesignReinforcement, comp => comp.Id,
                                                                                         drl => drl.LayerId, (comp, drl) => new { comp, drl });



            DependentValue DocumentStringValueReinSet = new DependentValue(new VALTETIAStringTranslate("GUI_ReinforcementSet")); //Set
            // These labels are built once outside the loop and shared by all rows.
            DependentValue DocumentStringValueReinMaterial = new DependentValue(new VALTETIAStringTranslate("GUI_Material"));//Material
            foreach (var cpr in stirrupsRebarsMemberwise)
            {
                DocumentValue dv = null;
                // A size number such as 4 gives the text "#4". A size number of zero or below
                // shows the numeric bar diameter instead.
                if (cpr.drl.LayerSizeNumber > 0)
                {
                    dv = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate("GUI_SizeNumber")), new VALTETIAStringDoesNotTranslate("#" + cpr.drl.LayerSizeNumber.ToString()));
                }
                else
                { dv = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.LongitudinalDiameter), cpr.drl.LayerDiameter); }

                // NumberOfBranches is the only cell here that passes an extra argument, 0, to the
                // numeric cell. The asw_max variable from the derived class labels MaxArea, and SW
                // labels Spacing.
                base.AddRow(new Row(new Cells(
                    new List<IDocumentValue>
                    {
                        new DocumentStringValue(new VALTETIAStringDoesNotTranslate(cpr.comp.Id.ToString())),
                        new DocumentStringValue(DocumentStringValueReinSet, cpr.comp.Name),
                        new DocumentStringValue(DocumentStringValueReinMaterial, new VALTETIAStringDoesNotTranslate(cpr.drl.MaterialLayerName)),
                        dv,
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.NoOBranches), cpr.drl.NumberOfBranches, 0),
                        new DocumentDoubleValueHtml(variables.Variable(asw_max), cpr.drl.MaxArea),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SW), cpr.drl.Spacing),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.WLayer), cpr.drl.TotalWeigth)
                    })));
            }
        }
    }
}
