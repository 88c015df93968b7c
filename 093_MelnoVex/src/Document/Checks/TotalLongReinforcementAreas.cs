/*
 * Builds a results table of longitudinal reinforcement totals, with one row per reinforcement
 * layer that has a matching flexure design result. Each row shows the layer id, set name,
 * material, bar size or diameter, maximum area, bar spacing and total weight. The rows are added
 * in the order that the join yields the matched pairs.
 */
using MelnoVex.Results;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class TotalLongReinforcementAreas : HtmlTable
    {
        public TotalLongReinforcementAreas(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                    IEnumerable<FlexureDesignReinforcementAreaVM> flexureDesignReinforcement, VALTETIAString title) :
                   base(documentSettings, variables, title, TableType.TableResults)
        {
            // This is an inner join of the layers to the flexure results on Id equal to LayerId.
            // Unmatched layers or results are left out, and a duplicated LayerId gives repeated
            // rows for the same layer.
            var totalReinMemberwise = reinforcedCrossSectionVM.ReinforcementLayers.Join(flexureDesignReinforcement, comp => comp.Id,
                                                                                  drl => drl.LayerId, (comp, drl) => new { comp, drl });

            DependentValue DocumentStringValueReinSet = new DependentValue(new VALTETIAStringTranslate("GUI_ReinforcementSet")); //Set
            // Both translated labels are built once and shared by every row's set-name and
            // material cells.
            DependentValue DocumentStringValueReinMaterial = new DependentValue(new VALTETIAStringTranslate("GUI_Material"));//Material
            foreach (var cpr in totalReinMemberwise)
            {
                DocumentValue dv = null;
                // If LayerSizeNumber is above zero, for example 8, the cell reads "#8". Otherwise
                // it shows LayerDiameter as a number.
                if (cpr.drl.LayerSizeNumber > 0)
                {
                    dv = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate("GUI_SizeNumber")), new VALTETIAStringDoesNotTranslate("#" + cpr.drl.LayerSizeNumber.ToString()));
                }
                else
                { dv = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.LongitudinalDiameter), cpr.drl.LayerDiameter); }

                // The seven cells here set the column order, so a header change needs the same
                // change here. The last three cells read MaxArea, BarsDistance and TotalWeigth
                // from the design result.
                base.AddRow(new Row(new Cells(
                    new List<IDocumentValue>
                    {
                        new DocumentStringValue(new VALTETIAStringDoesNotTranslate(cpr.comp.Id.ToString())),
                        new DocumentStringValue(DocumentStringValueReinSet, cpr.comp.Name),
                        new DocumentStringValue(DocumentStringValueReinMaterial, new VALTETIAStringDoesNotTranslate(cpr.drl.MaterialLayerName)),
                        dv,
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.As_max), cpr.drl.MaxArea), //max
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.BarsDistance), cpr.drl.BarsDistance),
                        new DocumentDoubleValueHtml(variables.Variable(EnumVariable.WLayer), cpr.drl.TotalWeigth) //weigth
                    })));
            }
        }
    }
}
