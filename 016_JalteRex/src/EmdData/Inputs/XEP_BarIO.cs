/*
 * Holds one bar's X, Y, D and Area, its material reference and three integer flags.
 */
namespace JalteRex.EmdData.Inputs
{
    class XEP_BarIO : IXEP_BarIO
    {
        /// <summary>
        /// A new bar starts with IsActive and IsTorsion at 1 and IsDetailing at 0.
        /// </summary>
        public XEP_BarIO()
        {
            X = 0;
            Y = 0;
            D = 0;
            Area = 0;
            IsDetailing = 0;
            IsActive = 1;
            IsTorsion = 1;
            RefMaterial = string.Empty;
        }

        /// <summary>
        /// The text shows X, Y, D, Area and the material but leaves out the three flags, for
        /// example "X: 0|Y: 0|D: 0|Area: 0|RefMaterial: ".
        /// </summary>
        public override string ToString()
        {
            return
                "X: " + X.ToString() +
                "|Y: " + Y.ToString() +
                "|D: " + D.ToString() +
                "|Area: " + Area.ToString() +
                "|RefMaterial: " + RefMaterial;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double D { get; set; }
        public double Area { get; set; }
        public int IsDetailing { get; set; }
        public int IsActive { get; set; }
        public int IsTorsion { get; set; }
        public string RefMaterial { get; set; }
    }
}
