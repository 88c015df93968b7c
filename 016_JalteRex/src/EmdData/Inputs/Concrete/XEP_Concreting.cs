/*
 * Holds two concreting settings, a Horizontal flag and an integer Surface, which the constructor
 * sets to false and 0.
 */
using System.Windows;

namespace JalteRex.EmdData.Inputs.Concrete
{
    public class XEP_Concreting : IXEP_Concreting
    {
        public XEP_Concreting()
        {
            Horizontal = false;
            Surface = 0;
        }
        #region IXEP_Concreting Members

        public bool Horizontal { get; set; }
        public int Surface { get; set; }

        #endregion
    }
}
