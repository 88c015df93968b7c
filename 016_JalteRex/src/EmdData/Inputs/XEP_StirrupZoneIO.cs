/*
 * Holds one stirrup zone: its stirrup outlines as point lists, per-outline detailing, active and
 * torsion flags, and the zone's cut count, diameter, spacing, material, mandrel, spacing mode,
 * multiplier and id. IsValid tells whether these values describe a usable zone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalteRex.EmdData.Inputs
{
    class XEP_StirrupZoneIO : IXEP_StirrupZoneIO
    {
        /// <summary>
        /// The defaults give NumCut 2, Mandrel 4 and Multiply 1, but Spacing and StirrupDiameter
        /// are 0, so a new zone fails IsValid until both are set to positive values.
        /// </summary>
        public XEP_StirrupZoneIO()
        {
            Shapes = new List<List<Point>>();
            DetailingInfo = new List<bool>();
            TorsionInfo = new List<bool>();
            IsActiveInfo = new List<bool>();
            NumCut = 2;
            StirrupDiameter = 0;
            Spacing = 0;
            RefMaterial = string.Empty;
            Mandrel = 4;
            IsUniformSpacing = false;
            Multiply = 1;
            ZoneID = 0;
        }
        #region IXEP_StirrupZoneIO Members

        public List<List<Point>> Shapes { get; set; }
        public List<bool> DetailingInfo { get; set; } // informace o tom, zda byl styrrup vytvoren za gidem detailingu
        public List<bool> IsActiveInfo { get; set; } // informace o tom, zda stretrup je zahrnut do navrhu zony
        public List<bool> TorsionInfo { get; set; } // informace o tom, zda stretrup jsou zahrnuty do navrhu do minimalniho vystuznyho krouceni
        public int NumCut { get; set; }
        public double StirrupDiameter { get; set; }
        public double Spacing { get; set; }
        public string RefMaterial { get; set; }
        public double Mandrel { get; set; }
        public bool IsUniformSpacing { get; set; }
        public int Multiply { get; set; }
        public int ZoneID { get; set; }

        public bool IsValid()
        {
            if (NumCut < 1)
                return false;

            if (Spacing <= 0)
                return false;

            if (Shapes == null)
                return false;

            if (Mandrel < 0)
                return false;
            if (StirrupDiameter <= 0)
                return false;

            // Every outline must be non-null and have at least three points; an empty Shapes list
            // passes, because All returns true for an empty sequence.
            return
            Shapes.All(
                (List<Point> branch) =>
                {
                    return branch != null && branch.Count >= 3;
                });
        }
        #endregion
    }
}
