using WELBENEX.Tools;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Units;
using System.Resources;
using System.Globalization;

namespace WELBENEX
{
    /// <summary>
    /// Holds the culture used by the library's culture-dependent string formatting.
    /// </summary>
    public static class Configurator
    {
        ///----------------------------------------------
        /// information nécessaire au fonctionnement des classes de bases 
        /// 
        ///----------------------------------------------

        /// <summary>
        /// <para>Methode permettant de configurer des éléments essentiels au bon fonctionnement de certaines méthodes.
        /// Parmi celles-ci se trouve les méthodes de formatage des string en fonction de la culture utilisée.</para> 
        /// <para> Methode permettant de configurer la culture par defaut                           </para>
        /// </summary>
        public static void Configurate(System.Globalization.CultureInfo _culture)
        {
            // A null culture is ignored, so the previously configured culture stays in effect.
            if (_culture != null)
            {
                // The culture is stored in a static field, so every later formatting call in the
                // process sees it.
                m_welbenexCulture = _culture;
            }
        }
        // globalization
        internal static System.Globalization.CultureInfo m_welbenexCulture = new System.Globalization.CultureInfo("");

    }
}
