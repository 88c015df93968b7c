/*
 * Builds the same overhang table layout as OverhangTable, but from a TendonDevelopmentExtremeVm.
 * Each tendon entry carries its own overhang data and SigmaPatFace, so rows need no separate
 * anchorage view model. An entry gets a row only when it passes IsOverhangDataOk(beg); there is no
 * check on Lpt1 or Lpt2.
 */
using System.Collections.Generic;
using MelnoVex.Document.AASHTO;

namespace MelnoVex.Document
{
    public class OverhangTableAashto : HtmlTable
    {
        public OverhangTableAashto(DocumentSettings documentSettings, Variables variables, TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm, VALTETIAString title,bool beg)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            var typeDependentValue = new DependentValue(new VALTETIAStringTranslate("GUI_Type"));

            foreach (var tendonDeVm in tendonDevelopmentExtremeVm.GetExtremes())
            {
                if (tendonDeVm.IsOverhangDataOk(beg))
                {
                    var name = string.Empty;
                    // A null or empty tendon name leaves the name cell empty.
                    if (!string.IsNullOrEmpty(tendonDeVm.TendonData.TendonName))
                    {
                        name = tendonDeVm.TendonData.TendonName;
                    }

                    // The three values start as null and are set together, so a null l1 later
                    // means no overhang values were found.
                    DocumentDoubleValueHtml l1 = null;
                    DocumentDoubleValueHtml l2 = null;
                    DocumentDoubleValueHtml alphaOverhang = null;

                    // As in OverhangTable, the end overhang is preferred whenever it exists,
                    // whatever beg is; the begin overhang is used only when no end overhang is
                    // present.
                    if (tendonDeVm.OverhangEnd != null)
                    {
                        l1 = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangL1), tendonDeVm.OverhangEnd.L1);
                        l2 = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangL2), tendonDeVm.OverhangEnd.L2);
                        // The multiplier is labelled with the OverhangMultiplier variable here,
                        // while OverhangTable uses OverhangM.
                        alphaOverhang = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangMultiplier), tendonDeVm.OverhangEnd.Multiplier);
                    }
                    else
                    {
                        if (tendonDeVm.OverhangBegin != null)
                        {
                            l1 = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangL1), tendonDeVm.OverhangBegin.L1);
                            l2 = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangL2), tendonDeVm.OverhangBegin.L2);
                            alphaOverhang = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangMultiplier), tendonDeVm.OverhangBegin.Multiplier);
                        }
                    }
                    // With overhang values the row has five cells; otherwise it has only the name
                    // and SigmaPatFace.
                    var cells = new Cells(new List<IDocumentValue>());
                    if (l1 != null)
                    {
                        cells.Add(new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)));
                        cells.Add(l1);
                        cells.Add(l2);
                        cells.Add(alphaOverhang);
                        cells.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangSigma), tendonDeVm.AnchorageLengthLbpdSigmas.SigmaPatFace));
                    }
                    else
                    {
                        cells.Add(new DocumentStringValue(typeDependentValue, new VALTETIAStringDoesNotTranslate(name)));
                        cells.Add(new DocumentDoubleValueHtml(variables.Variable(EnumVariable.OverhangSigma), tendonDeVm.AnchorageLengthLbpdSigmas.SigmaPatFace));
                    }

                    AddRow(new Row(cells));
                }
            }
        }
    }
}
