using System;
using System.Linq;
using System.Text;
using System.Resources;

namespace CalcEditor
{
    /// <summary>
    /// StringsMan - Quick method for loading strings.
    /// </summary>
    public static class SM
    {
        /// <summary>
        /// Loads a string from the message resources.
        /// </summary>
        /// <param name="Key"></param>
        /// <returns>Returns a loaded string, or an error string.</returns>
        public static string Get(string Key)
        {
            try
            {
                // GetString returns null for an unknown key, and the exception from Replace lands
                // in the catch. A literal \n in a resource becomes a line break.
                return CalcEditor.Strings.Messages.ResourceManager.GetString(Key).Replace("\\n", "\n");
            }
            catch
            {
                return "Identifier '" + Key + "' not found";
            }
        }
    }
}
