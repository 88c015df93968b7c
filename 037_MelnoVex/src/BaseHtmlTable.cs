/*
 * Serves as the shared base for HTML tables that act as document items. It keeps the variables,
 * title, table kind, CSS class names, notes and explanations, and leaves the markup itself to the
 * abstract GetTable. Reading HtmlString through the interface runs TableSettings and then
 * GetTable, and caches the result in htmlString. Both constructors fill the default CSS classes by
 * calling the virtual ConfigureDefaultStyles.
 */
using MelnoVex.Document;
using System;
using System.Collections.Generic;


namespace MelnoVex
{
    public abstract class BaseHtmlTable : IHtmlDocumentItem
    {

        protected readonly IVariables variables;
        /// <summary>
        /// Selects which extra sections a derived table renders; the three-argument constructor
        /// always sets it to TableResults.
        /// </summary>
        protected readonly TableType tableType;

        private VALTETIAString _title;

        protected DocumentSettings _documentSettings;

        public abstract string GetTable(TableType tableType = TableType.None);

        protected string TitleCssClass { get; set; }
        protected string TableCssClass { get; set; }
        protected string NotesCssClass { get; set; }
        protected string ExplanationCssClass { get; set; }

        protected List<DependentValue> _explanation = new List<DependentValue>();

        protected List<string> _notes = new List<string>();

        /// <summary>
        /// Chooses how header text is rendered and defaults to the HTML abbreviation with the unit
        /// in square brackets.
        /// </summary>
        private EPresentedStrings _presentedStrings = EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets;

        /// <summary>
        /// Holds the generated markup; an empty string means it has not been generated yet.
        /// </summary>
        protected String htmlString = String.Empty;
        protected BaseHtmlTable(DocumentSettings documentSettings, IVariables variables, VALTETIAString title)
        {
            this.variables = variables;
            _documentSettings = documentSettings;
            _title = title;
            this.tableType = TableType.TableResults;
            // This virtual call runs inside the base constructor, so an override executes before
            // the derived constructor body and cannot rely on fields that body sets.
            ConfigureDefaultStyles();
        }

        protected BaseHtmlTable(DocumentSettings documentSettings, IVariables variables, VALTETIAString title, TableType tableType)
        {
            this.variables = variables;
            _documentSettings = documentSettings;
            _title = title;
            this.tableType = tableType;
            ConfigureDefaultStyles();
        }

        // Define standard style strings for the different table elements.   These must align with color and style
        // requirements for the overall document, as defined by the styles for those standard HTML tags.  If you implement
        // a hierarchical structure for table types we may need to override this function.
        protected virtual void ConfigureDefaultStyles()
        {
            TitleCssClass = "paragraph-table-title";
            TableCssClass = "table-with-header";
            NotesCssClass = "note";
            ExplanationCssClass = "explanation";
        }

        // Set up all the variables to store the values to be put into the table.
        protected virtual void TableSettings()
        {

        }

        string IHtmlDocumentItem.HtmlString
        {
            get
            {
                // The table is generated only while the cache is null or empty, so rows or notes
                // added after the first read do not appear. A GetTable that returns an empty
                // string is rerun on every read.
                if (String.IsNullOrEmpty(htmlString))
                {
                    // TableSettings runs first so that a derived table can fill its values before
                    // GetTable reads them.
                    TableSettings();
                    htmlString = GetTable(TableType.None);
                }
                return htmlString;
            }
        }

        public string Title
        {
            get
            {
                // A missing title yields null rather than an empty paragraph.
                if (_title == null)
                {
                    return null;
                }
                // A new paragraph with TitleCssClass is built on every read.
                return new HtmlParagraph(_title, TitleCssClass, true).HtmlString;
            }
            // A plain string set here is wrapped as non-translating text, and null clears the
            // title.
            set => _title = value == null ? null : new VALTETIAStringDoesNotTranslate(value);
        }

        public IHtmlDocumentItem References { get; }

        public HtmlDocumentItemType Type
        {
            get { return HtmlDocumentItemType.eTable; }
        }

        protected EPresentedStrings PresentedStrings
        {
            get
            {
                return _presentedStrings;
            }

            set
            {
                _presentedStrings = value;
            }
        }

        protected void AddNote(VALTETIAString note)
        {
            // Only the note's text is stored, and a null note throws before anything is added.
            _notes.Add(note.Value);
        }

        protected void AddExplanation(DependentValue dependentValue)
        {
            _explanation.Add(dependentValue);
        }

    }
}
