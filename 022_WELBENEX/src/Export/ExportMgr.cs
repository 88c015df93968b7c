using System;
using System.IO;
using System.Xml;
using WELBENEX.Structure;

namespace WELBENEX.Export
{
    /// <summary>
    /// Entry point of the exchange format: writes a project to "&lt;file&gt;" with its definition
    /// file "&lt;file&gt;.def" beside it, and reads such a pair back into a project.
    /// </summary>
    public static class ExportMgr
    {
        public enum ActionType
        {
            ACTION_IMPORT,
            UpdateSGB,
            UpdateSteelCon
        }

        public static void exportToXml(ProjectInfo _project, String _fileName, ActionType _action)
        {
            DataParser parser = new DataParser(_project, _action);
            // The data file links its definition by name; read() looks for "<data file>.def".
            parser.write(Path.GetFileName(_fileName) + ".def");
            // Cells the writers leave without a value are left out: a reader takes a missing cell
            // as not set, while an empty one does not parse.
            foreach (XmlNode cell in parser.document.SelectNodes("//obj/*[not(@*) and not(node())]"))
            {
                cell.ParentNode.RemoveChild(cell);
            }
            save(parser.defDocument, _fileName + ".def");
            save(parser.document, _fileName);
        }

        public static void importFromXml(ref ProjectInfo _project, String _fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(_fileName);
            _project = new DataParser(doc).read();
        }

        // Both documents declare UTF-16 and set xmlns as a plain attribute, so they are saved
        // through the document's own writer, which keeps both as built.
        private static void save(XmlDocument _doc, String _fileName)
        {
            _doc.Save(_fileName);
        }
    }
}
