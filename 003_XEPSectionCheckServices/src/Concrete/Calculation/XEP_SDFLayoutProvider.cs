/*
 * Opens a CLC file and returns its layouts in file order, each with all its names, its active flag
 * and the name in the current culture's language.
 */
using System.Collections.Generic;
using System.Globalization;

using XEP_SectionCheckInterfaces.Sdf;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
    public class XEP_SDFLayoutProvider : IXEP_SDFLayoutProvider
        {
        /// <summary>
        /// Get all the layouts from the clc.
        /// </summary>
        /// <param name="clcPath">The clc path.</param>
        public List<IXEP_SDFLayoutInfo> GetClcLayouts(string clcPath)
            {
            List<IXEP_SDFLayoutInfo> checks = new List<IXEP_SDFLayoutInfo>();

            Equations4.TMasterCLC clc = new Equations4.TMasterCLC(clcPath);
            // Picks which entry of each layout's name array becomes the displayed name, based on
            // the current culture's three-letter Windows language name.
            int langIndex = clc.ParentCalc.Header.GetLanguageIndex(CultureInfo.CurrentCulture.ThreeLetterWindowsLanguageName);

            for (int index = 0; index < clc.ParentCalc.Layouts.Count; index++)
                {
                Equations4.TLayout layout = clc.ParentCalc.Layouts[index];
                // List position matters: RetrieveLayouts uses it as the layout key, so the first
                // layout becomes key 0.
                checks.Add(new XEP_SDFLayoutInfo(layout.Name, layout.Active, layout.Name[langIndex]));
                }

            return checks;
            }
        }
    }
