/*
 * Builds an internal-forces table with a header, either from an InputInternalForcesVM that groups
 * several force types or from a plain list of lines. In the grouped case, each available type
 * receives a shared copy of the overall settings with the extreme and combination name flags
 * cleared and the added-force flag set. Each type also receives a translated label chosen by its
 * type, so every row starts with that label instead of names. The names instead appear once, in
 * the first header cell, worked out from the first type that yields them. GetTable builds the
 * header from the first row's cells and drops it when PresentedStrings is None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ActionInternalForcesTable : HtmlTable
    {
        /// <summary>
        /// This holds the text of the first header cell. It stays null for the list constructor,
        /// and also when no processed line has a usable name, in which case SetHeader fills the
        /// first column like any other.
        /// </summary>
        readonly VALTETIAString _firstHeaderString;
        public ActionInternalForcesTable( DocumentSettings documentSettings, Variables variables, InputInternalForcesVM allInputForces
            , VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
        {
            // The settings are computed once and shared by every row. GetDocumentValues reads
            // them, so the per-row name cells are suppressed.
            var allInputForceSetting = GetInputForceSetting(allInputForces.Settings);
            foreach (var type in allInputForces.AllInternalForcesTypes)
            {
                var inputForce = allInputForces.GetInputInternalForces(type);
                // A type with no forces is skipped and adds no row.
                if (inputForce == null) continue;
                inputForce.Settings = allInputForceSetting;
                switch (type)
                {
                    case EInputIntenalForcesType.Total:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_PrimaryAndExternal");
                        break;
                    case EInputIntenalForcesType.TotalResultant:
                    case EInputIntenalForcesType.TotalResultantFirstComponent:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_TotalResultant");
                        break;
                    case EInputIntenalForcesType.PrestressingAfterLTL:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_PrimaryEffects");
                        break;
                    case EInputIntenalForcesType.NeglectedForces:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_RestrainedForces");
                        break;
                    case EInputIntenalForcesType.OtherByExternal:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_ExternalLoads");
                        break;
                    case EInputIntenalForcesType.InputLongTermEffect:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_InputLongTermEffect");
                        break;
                    case EInputIntenalForcesType.DesignLongTermEffect:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_DesignLongTermEffect");
                        break;
                    case EInputIntenalForcesType.InputPermanentForces:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_PermanentForces");
                        break;
                    case EInputIntenalForcesType.DesignPermanentForces:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_DesignPermanentForces");
                        break;
                    case EInputIntenalForcesType.InputFEMBase:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_InputForces");
                        break;
                    case EInputIntenalForcesType.DesignRecalculated:
                        inputForce.AddForceString = new VALTETIAStringTranslate("GUI_DesignForces");
                        break;

                    default:
                        // Any type without a label here throws, so a new EInputIntenalForcesType
                        // member needs its own case.
                        throw new NotImplementedException();
                }

                inputForce.AddComponentIdsToAddString();

                // If SetFirstHeaderStringByFirstLine returns null, the next type tries again,
                // until one yields a string.
                if (_firstHeaderString == null)
                {
                    _firstHeaderString = SetFirstHeaderStringByFirstLine(allInputForces, inputForce);
                }
                // The name flags were cleared, so the string part of each row is only the
                // added-force label plus any blank cells.
                var documentValues = ActionInternalForces.GetDocumentValues(inputForce, variables);
                AddRow(new Row(new Cells(documentValues)));
            }
        }

        /// <summary>
        /// This constructor uses each line's own Settings unchanged. It does not deduplicate or
        /// skip zero-setting lines, and it leaves the first header cell to SetHeader.
        /// </summary>
        public ActionInternalForcesTable(DocumentSettings documentSettings, Variables variables, string tableId, List<InternalForcesVM> forces,
           VALTETIAString title = null) : base(documentSettings, variables, title, TableType.TableResults)
        {
            _firstHeaderString = null;
            foreach (var force in forces)
            {
                var documentValues = ActionInternalForces.GetDocumentValues(force, variables);
                AddRow(new Row(new Cells(documentValues)));
            }
        }
        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // This appends to the class set by the base rather than replacing it.
            TableCssClass += " table-internal-forces";
        }

        /// <summary>
        /// XOR runs only after HasFlag confirms the bit is set, so it can only clear a flag. For
        /// example, eCombiName|eN|eMy becomes eAddForceName|eN|eMy.
        /// </summary>
        InternalForcesSettings GetInputForceSetting(InternalForcesSettings allInputForceSetting)
        {
            var retSetting = allInputForceSetting;
            if (retSetting.HasFlag(InternalForcesSettings.eExtremeName))
            {
                retSetting ^= InternalForcesSettings.eExtremeName;
            }
            if (retSetting.HasFlag(InternalForcesSettings.eCombiName))
            {
                retSetting ^= InternalForcesSettings.eCombiName;
            }
            retSetting |= InternalForcesSettings.eAddForceName;
            return retSetting;
        }

        /// <summary>
        /// The header is derived from the first row only, so it matches later rows only if they
        /// share its cell layout.
        /// </summary>
        public override string GetTable(TableType tableType = TableType.TableResults)
        {
            var header = new TableHeader();
            var tableBody = GetTableBody();
            var row = Rows.FirstOrDefault();
            if (row != null)
            {
                var i = 0;
                foreach (var docValue in row.Cells.Items)
                {
                    // When a name string exists, it replaces the header of column 0, which in the
                    // grouped constructor is the added-force label column.
                    if (i == 0 && _firstHeaderString != null)
                    {
                        header.Add(new TableCellStringItem(_firstHeaderString));
                    }
                    else
                    {
                        SetHeader(header, docValue);
                    }
                    i++;
                }
            }

            // When PresentedStrings is None the header is still built, but the table is rendered
            // without it.
            var tableHeader = (PresentedStrings == EPresentedStrings.None) ? null : header;
            var table = new Table(tableHeader, tableBody, TableCssClass);

            return table.TableString;
        }

        /// <summary>
        /// Picture cells get a blank header. Numeric cells show their abbreviation with the unit in
        /// square brackets. String cells reuse the cell itself, so the header repeats the first
        /// row's text. Any other value type throws ArgumentException.
        /// </summary>
        void SetHeader(TableHeader tableHeader, IDocumentValue headerValue)
        {
            switch (headerValue)
            {
                case DocumentPictureValue pictureHeaderValue:
                    tableHeader.Add(new TableCellStringItem());
                    break;
                case DocumentDoubleValueHtml doubleHeaderValue:
                    tableHeader.Add(new TableCellStringItem(new DocumentStringValue(doubleHeaderValue.DependentValueHtml, EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets)));
                    break;
                case DocumentStringValue stringHeaderValue:
                    tableHeader.Add(new TableCellStringItem(stringHeaderValue));
                    break;
                default:
                    throw new ArgumentException("message: object is not a recognized", "paramName: " + nameof(headerValue).ToLower());
            }
        }

        /// <summary>
        /// The flags are read from allInputForces.Settings, because the per-row settings have them
        /// cleared. Both names usable gives CombiName + separator + ExtremeName; only the extreme
        /// name gives ExtremeName; only the combination name gives CombiName; neither gives null.
        /// </summary>
        VALTETIAString SetFirstHeaderStringByFirstLine(InputInternalForcesVM allInputForces, InternalForcesVM inputForces)
        {
            // ExtremeName is checked only for null, while CombiName must be neither null nor
            // empty.
            var extremeNameIsPossible = allInputForces.Settings.HasFlag(InternalForcesSettings.eExtremeName) && (inputForces.ExtremeName != null);
            var combiNameIsPossible = allInputForces.Settings.HasFlag(InternalForcesSettings.eCombiName) && !string.IsNullOrEmpty(inputForces.CombiName);

            if (extremeNameIsPossible)
            {
                return combiNameIsPossible ? inputForces.CombiName + allInputForces.CombiAndExtremeNamesSeparator + inputForces.ExtremeName : inputForces.ExtremeName;
            }
            else
            {
                if (combiNameIsPossible)
                {
                    return new VALTETIAStringDoesNotTranslate(inputForces.CombiName);
                }
            }
            return null;
        }
    }
}
