using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace TalvoMex.Helpers
{
    /// <summary>
    /// The control theme that follows the host's skin: the light skin (0) takes the light theme, any other the
    /// dark one. A theme dictionary that cannot be loaded is left out, as the other tools do.
    /// </summary>
    public static class NordevanThemeManager
    {
        private static string s_theme = "Office_Black";

        public static void SetNordevanTheme(int nordevanSkin, int nordevanSkinStyle)
        {
            s_theme = nordevanSkin == 0 ? "Office2016" : "Office_Black";
        }

        public static void ApplyCurrentTheme(Collection<ResourceDictionary> dictionaries)
        {
            foreach (var part in new[] { "System.Windows", "Telerik.Windows.Controls" })
            {
                try
                {
                    dictionaries.Add(new ResourceDictionary
                    {
                        Source = new Uri($"/Telerik.Windows.Themes.{s_theme};component/Themes/{part}.xaml", UriKind.RelativeOrAbsolute)
                    });
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
