using System;

namespace DataModelConversion
{
    /// <summary>
    /// Static helper; the private constructor blocks instantiation.
    /// </summary>
    public class StringHelp
    {
        // Constructors
        #region Constructors

        //----------------------------------------------------------------------
        private StringHelp()
        { }
        //----------------------------------------------------------------------
        #endregion //Constructors

        // Methods
        #region Methods

        //----------------------------------------------------------------------
        public static string GetNordevanTypeName(Type type)
        {
            string name = null;
            int num = -1;

            if (type == null)
            {
                // A null type gives an empty string, not null.
                return string.Empty;
            }

            name = type.ToString();
            // Takes the text after the last ".Nordevan", e.g. a full name ending "Models.NordevanBeam" gives
            // "Beam"; names without it are returned whole.
            num = name.LastIndexOf(".Nordevan");
            if (num != -1)
            {
                name = name.Substring(num + ".Nordevan".Length);
            }


            return name;
        }
        //----------------------------------------------------------------------
        #endregion //Methods
    }
}
