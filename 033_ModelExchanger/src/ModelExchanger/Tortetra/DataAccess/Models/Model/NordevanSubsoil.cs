using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Subsoil of a surface support: its spring constants. NordevanModel also keeps every subsoil in Subsoils.
    /// </summary>
    [NordevanClass("8867A6F2-D7E4-11D4-A47F-00C06C542707")]
    public class NordevanSubsoil : NordevanBaseElement
    {
        [NordevanProperty("C68B6DA0-C12F-4d2e-9E37-52400D7561F8")]
        public double C1X { get; set; }

        [NordevanProperty("C68B6DA1-C12F-4d2e-9E37-52400D7561F8")]
        public double C1Y { get; set; }

        /// <summary>
        /// The kind of the vertical spring as text; the export reads an empty one as "Linear".
        /// </summary>
        public string C1Z { get; set; }

        /// <summary>
        /// The name subsoils are told apart and referred to by.
        /// </summary>
        public string UniqueName => Name;

        [NordevanProperty("C68B6DA2-C12F-4d2e-9E37-52400D7561F8")]
        public double Stiffness { get; set; }

        [NordevanProperty("C68B6DA3-C12F-4d2e-9E37-52400D7561F8")]
        public double C2X { get; set; }

        [NordevanProperty("C68B6DA4-C12F-4d2e-9E37-52400D7561F8")]
        public double C2Y { get; set; }
    }
}
