/*
 * A stirrup with its shape data (spacing, mandrel, angle, diameter, material). It is also a
 * dictionary manager of its branches, which are resolved through the resolver passed to the base.
 */
using PrideLor.SharedInterface;
using XEP_Prism.Interfaces;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_Stirrup : XEP_DictionaryManager<IXEP_StirrupBranch>, IXEP_Stirrup
    {
        public XEP_Stirrup(IXEP_Resolver<IXEP_StirrupBranch> res) : base(res)
        {
            // ID starts at -1 and Name and Material start empty, so ToString works before the
            // caller fills them in.
            ID = -1 ;
            Spacing = 0.0;
            Material = string.Empty;
            Name = string.Empty;
            Mandrel = 0.0;
            // PI/2 is a right angle, which shows that Angle is kept in radians.
            Angle = System.Math.PI / 2.0;
            Diameter = 0.006;
        }

        public override string ToString()
        {
            return "ID: " + ID.ToString() + "|Name: " + Name + "|Spacing: " + Spacing.ToString() + "|Material: " + Material +
                "|Mandrel: " + Mandrel.ToString() + "|Angle: " + Angle.ToString() + "|Diameter: " + Diameter.ToString();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string Material { get; set; }
        public double Spacing { get; set; }
        public double Mandrel { get; set; }
        public double Angle { get; set; }
        public double Diameter { get; set; }

    }
}
