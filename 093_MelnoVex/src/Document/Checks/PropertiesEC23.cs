/*
 * Customises the cross-section properties table for EC23 by building the shear reinforcement cell
 * and the concrete cell, while the base Properties class handles the rest. The concrete cell shows
 * a strength chosen by chapter together with the concrete age.
 */
using System;
using static MelnoVex.ResultSceneCreator;

namespace MelnoVex.Document.Checks;

public class PropertiesEC23 : Properties
{

    /// <summary>
    /// Constructor.
    /// </summary>
    public PropertiesEC23(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, string tableId, EChapter chapter, VALTETIAString title, bool showExposureClasses) : base(documentSettings, variables, tableId, chapter, title, reinforcedCrossSectionVM, showExposureClasses)
    {
    }

    protected override TableCellStringItem PresentaionShearReinforcement(double area)
    {
        // Stress limitation and crack width chapters get null instead of a cell. Every other
        // chapter gets the Aw label with its unit, then "=" and the value.
        if (_chapter is EChapter.StressLimitationChapter or EChapter.CrackWidthChapter)
        {
            // not available for limitation of stress and crack width.
            return null;
        }
        var erg = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Settings_Symbol_Aw), area);
        return new TableCellStringItem(new VALTETIAStringNumber(erg, EPresentedStrings.Unit) + " = " + new VALTETIAStringNumber(erg, EPresentedStrings.Value));
    }

    protected override TableCellStringItem? PresentationConcrete(IPropertiesLineVM presentedItem, bool isPretensioned, TableCellStringItem? tableCellItem1st)
    {
        // Items that are not cross-section components return the incoming tableCellItem1st
        // unchanged.
        if (presentedItem is CrossSectionComponentVM item)
        {
            var erg = isPretensioned ? new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Properties_Table_AgeOfConcrete), item.Age, -2) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Properties_Table_AgeOfConcrete), item.Age);
            // Only EC23 concrete materials are handled; any other material throws
            // NotImplementedException.
            switch (item.Material)
            {
                case ConcreteMaterialEc23Vm materialC:
                {
                    DocumentDoubleValueHtml value;
                    // Uses fck for the linear stress, stress limitation, stiffness and deflection
                    // chapters, fctm for crack width, and fcd for every other chapter.
                    switch (_chapter)
                    {
                        case EChapter.LinearStressChapter:
                        case EChapter.StressLimitationChapter:
                        case EChapter.StiffnessChapter:
                        case EChapter.DeflectionChapter:
                            value = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Settings_Material_ConcreteFck), materialC.Fck);
                            break;
                        case EChapter.CrackWidthChapter:
                            value = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CrackWidthChapter_FctmValue), materialC.Fctm);
                            break;
                        default:
                            value = new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Properties_Table_FcdValueConcrete), materialC.Fcd);
                            break;
                    }

                    // Produces "label (age) = value": the strength label with its unit, the
                    // concrete age in brackets, then the strength value.
                    tableCellItem1st = new TableCellStringItem(new VALTETIAStringNumber(value, EPresentedStrings.Unit) + " (" + new VALTETIAStringNumber(erg, EPresentedStrings.Value) + ")" + " = " + new VALTETIAStringNumber(value, EPresentedStrings.Value));
                    break;
                }
                default:
                    throw new NotImplementedException();
            }
        }

        return tableCellItem1st;
    }
}
