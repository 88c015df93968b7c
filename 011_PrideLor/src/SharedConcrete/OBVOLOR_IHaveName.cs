/*
 * Holds a name for the IXEP_IHaveName contract and prints it after a "Name: " prefix.
 */
using PrideLor.SharedInterface;

namespace PrideLor.SharedConcrete
{
    /// <summary>
    /// Class for using import of objects with name
    /// </summary>
    public class OBVOLOR_IHaveName : IXEP_IHaveName
    {
        #region Properties
        public string Name { get; set; }
        #endregion Properties

        #region Methods

        #region Construction
        public OBVOLOR_IHaveName()
        {
            // Starting from an empty string instead of null means ToString gives "Name: " for a
            // new object.
            Name = string.Empty;
        }
        #endregion Construction

        public override string ToString()
        {
            return "Name: " + Name;
        }
        #endregion Methods
    }
}
