/*
 * Checks objects one at a time as they are added. Unnamed objects, and non-material objects whose
 * name was already seen, cause an InvalidOperationException to be thrown. The exception's
 * Data["Help"] entry holds the same text as its message, and ExportSAFDataHelp.GetExceptionMsg
 * looks for that key. GetNordevanTypeName supplies the short type name used in the messages.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class ElementChecker
    {
        /// <summary>
        /// Names seen so far across all non-material types, compared with the default
        /// case-sensitive string comparer.
        /// </summary>
        private IDictionary<string, INordevanObject> items = new Dictionary<string, INordevanObject>();

        /// <summary>
        /// Strips everything up to the last ".Nordevan", e.g. "A.B.NordevanBeam" gives "Beam"; a name without
        /// ".Nordevan" is returned whole.
        /// </summary>
        public static string GetNordevanTypeName(Type type)
        {
            // A null type gives an empty name instead of an exception.
            if (type == null)
            {
                return string.Empty;
            }
            string name = type.ToString();
            int index = name.LastIndexOf(".Nordevan");
            if (index != -1)
            {
                name = name.Substring(index + ".Nordevan".Length);
            }
            return name;
        }
        
        public void Add(INordevanObject elem)
        {
            if (elem == null)
            {
                return;
            } 
            // A name made only of whitespace counts as empty.
            if (string.IsNullOrWhiteSpace(elem.Name))
            {
                string msg = "INVALID ELEMENT";
                msg += Environment.NewLine;
                msg += GetNordevanTypeName(elem.GetType());
                msg += Environment.NewLine;
                msg += "Reason: ";
                msg += "Element has empty name";
                msg += Environment.NewLine;
                msg += "Solution: ";
                msg += "Set element name !";
                
                InvalidOperationException exception = new InvalidOperationException(msg);
                exception.Data["Help"] = msg;
                
                throw exception;
            }

            // Materials still need a name, but they are neither stored nor checked for duplicates,
            // so two materials may share a name.
            if (elem.GetType() == typeof(NordevanStructuralMaterial))
            {
                return;
            }

            // Keys are names alone, so two objects of different types with the same name also
            // collide.
            if (items.ContainsKey(elem.Name))
            {
                string msg = "INVALID ELEMENT";
                msg += Environment.NewLine;
                msg += GetNordevanTypeName(elem.GetType());
                msg += Environment.NewLine;
                msg += "Name: ";
                msg += elem.Name;
                msg += Environment.NewLine;
                msg += "Reason: ";
                msg += "There are two elements with same name !";
                msg += Environment.NewLine;
                msg += "Solution: ";
                msg += "Rename element !";
                
                InvalidOperationException exception = new InvalidOperationException(msg);
                exception.Data["Help"] = msg;
                
                throw exception;
            }
            // Only objects that passed every check are recorded, so a rejected object does not
            // block later ones.
            items.Add(elem.Name, elem);
        }
    }
}
