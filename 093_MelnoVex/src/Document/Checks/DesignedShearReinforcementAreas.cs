/*
 * Builds a results table of designed shear reinforcement, with one row per stirrup set that has a
 * matching shear design result. The constructor pairs the cross-section's stirrups with the design
 * results by id. It then formats each pair into six cells, ending with the design area, the user
 * area and the maximum area. The variables that label those three area columns come from the
 * derived class, so one layout serves more than one design code.
 */
using MelnoVex.Results;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public abstract class DesignedShearReinforcementAreas : HtmlTable
    {
        protected DesignedShearReinforcementAreas(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                 IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title,
                                                 EnumVariable asw_d, EnumVariable asw_user, EnumVariable asw_max) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            // This is an inner join on stirrup Id equal to result LayerId. A stirrup with no
            // result, or a result with no stirrup, adds no row, and an id that matches twice adds
            // two rows.
            var stirrupsRebarsMemberwise = reinforcedCrossSectionVM.Stirrups.Join(shearDesignReinforcement, comp => comp.Id,
                                                                                         drl => drl.LayerId, (comp, drl) => new { comp, drl });

            // Created once before the loop and reused as the label of every row's set-name cell.
            DependentValue DocumentStringValueReinSet = new DependentValue(new VALTETIAStringTranslate("GUI_ReinforcementSet")); //Set
            foreach (var cpr in stirrupsRebarsMemberwise)
            {
                DocumentValue dv = null;
                // A positive size number is shown as a label such as "#5" for LayerSizeNumber 5.
                // Zero or a negative value falls back to the numeric LayerDiameter under the
                // longitudinal diameter variable.
                if (cpr.drl.LayerSizeNumber > 0)
                {
                    dv = new DocumentStringValue(new DependentValue(new VALTETIAStringTranslate("GUI_SizeNumber")), new VALTETIAStringDoesNotTranslate("#" + cpr.drl.LayerSizeNumber.ToString()));
                }
                else
                { dv = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.LongitudinalDiameter), cpr.drl.LayerDiameter); }

                // The cell order must match the table's columns: id, set name, size or diameter,
                // then the design, user and maximum areas.
                base.AddRow(new Row(new Cells(
                    new List<IDocumentValue>
                    {
                        new DocumentStringValue(new VALTETIAStringDoesNotTranslate(cpr.comp.Id.ToString())),
                        new DocumentStringValue(DocumentStringValueReinSet, cpr.comp.Name),
                        dv,
                        new DocumentDoubleValueHtml(variables.Variable(asw_d), cpr.drl.DesignArea),
                        new DocumentDoubleValueHtml(variables.Variable(asw_user), cpr.drl.UserArea),
                        new DocumentDoubleValueHtml(variables.Variable(asw_max), cpr.drl.MaxArea)
                    })));
            }
        }
    }
}
