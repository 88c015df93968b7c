/*
 * Holds an integer ID that starts at -1 and prints as "ID: " followed by the number.
 */
namespace PrideLor.SharedConcrete
{
    /// <summary>
    /// Class for using import of objects with ID
    /// </summary>
    public class OBVOLOR_IHaveID
    {
        #region Properties
        public int ID { get; set; }
        #endregion Properties

        #region Methods

        #region Construction
        public OBVOLOR_IHaveID()
        {
            // -1 is the value before any assignment; ToString then gives "ID: -1".
            ID = -1;
        }
        #endregion Construction

        public override string ToString()
        {
            return "ID: " + ID.ToString();
        }
        #endregion Methods
    }
}
