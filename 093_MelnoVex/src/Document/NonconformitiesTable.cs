/*
 * Builds the nonconformities table, with one row per item showing its picture, code, description
 * and affected items under headers that are created once and shared by all rows. The default table
 * styles are extended with a dedicated CSS class.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;

namespace MelnoVex.Document
{
    public class NonconformitiesTable : HtmlTable
    {
        public NonconformitiesTable(DocumentSettings documentSettings, 
                                    Variables variables,
                                    string picturePath,
                                    System.Collections.Generic.IEnumerable<NonconformityItemVM> nonconformities,
                                    VALTETIAString title) : 
                                    base(
                                        documentSettings,
                                        variables,
                                        title,
                                        TableType.TableResults)
        {
            VALTETIAString valteTiaStringCode = new VALTETIAStringTranslate("GUI_NonconformityCode");
            VALTETIAString valteTiaStringDescription = new VALTETIAStringTranslate("GUI_Description");
            VALTETIAString valteTiaStringItems = new VALTETIAStringTranslate("GUI_Items");

            DependentValue dependentValueCode = new DependentValue(valteTiaStringCode);
            DependentValue dependentValueDescription = new DependentValue(valteTiaStringDescription);
            DependentValue dependentValueItems = new DependentValue(valteTiaStringItems);

            // Rows follow the enumeration order of nonconformities; an empty sequence adds no
            // rows.
            foreach(NonconformityItemVM nonconformity in nonconformities)
            {
                // The code is wrapped so that it is not translated, and the picture cell is built
                // from the picture name alone, with no header value.
                AddRow(new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>
                {
                    new DocumentPictureValue(nonconformity.PictureName),
                    new DocumentStringValue(dependentValueCode, new VALTETIAStringDoesNotTranslate(nonconformity.Code)),
                    new DocumentStringValue(dependentValueDescription, nonconformity.Description),
                    new DocumentStringValue(dependentValueItems, nonconformity.AllItems)
                    })));
            }
        }

        /// <summary>
        /// The base defaults are applied first and the class name is set afterwards, so the
        /// defaults do not overwrite this assignment.
        /// </summary>
        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            TableCssClass = "table-nonconformities";
        }
    }
}
