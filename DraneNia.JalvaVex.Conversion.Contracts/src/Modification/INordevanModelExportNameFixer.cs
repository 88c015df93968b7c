/*
 * Renaming of element names in a Nordevan model: a test for names that need it, a fix of one name,
 * and passes over a list of elements or a whole model.
 */
using System.Text.RegularExpressions;
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;

namespace DraneNia.JalvaVex.Conversion.Contracts.Modification
{
    /// <summary>
    /// The contract of the NordevanModelExportNameFixer service.
    /// </summary>
    public interface INordevanModelExportNameFixer
    {
        bool IsNameForFix(string elemName);
        /// <summary>
        /// Returns the new name as a string rather than changing an element.
        /// </summary>
        string FixStructuralPointMoment(string elemName, string replacement);
        void Run(DataModelDataAccess.NordevanModel model);
        void FixElements(System.Collections.Generic.IList<ModelExchanger.Tortetra.DataAccess.Models.Interfaces.INordevanObject> elements, string replacement);
    }
}
