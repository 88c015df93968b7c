/*
 * A static wrapper that returns a fresh Guid.NewGuid value; the private constructor keeps the
 * class from being instantiated.
 */
using System;

namespace DataModelConversion
{
    public class GuidHelp
    {
        // Constructors
        private GuidHelp()
        { }

        // Methods

        #region Methods

        //--------------------------------------------------------------
        public static Guid NewGuid()
        {
            // The Empty start value is always overwritten.
            System.Guid result = Guid.Empty;
            result = System.Guid.NewGuid();
            return result;
        }
        //--------------------------------------------------------------
        #endregion //Methods
    }
}
