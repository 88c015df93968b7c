/*
 * Returns localized message text by key, with each literal backslash-n turned into a newline.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Builder
    {
    public static class SM
        {
        public static string Get(string Key)
            {
            try
                {
                return Strings.Messages.ResourceManager.GetString(Key).Replace("\\n", "\n");
                }
            catch
                {
                // A missing key gives null, so Replace throws and control ends here.
                return "Identifier '"+Key+"' not found";
                }
            }
        }
    }
