using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Input of one zone of stirrups: the stirrup shapes with a flag list per shape, and the
    /// values shared by all stirrups of the zone.
    /// </summary>
    public interface IXEP_StirrupZoneIO
    {
        List<List<Point>> Shapes { get; set; }
        List<bool> DetailingInfo { get; set; }
        List<bool> IsActiveInfo { get; set; }
        List<bool> TorsionInfo { get; set; }
        int NumCut { get; set; }
        double StirrupDiameter { get; set; }
        double Spacing { get; set; }
        string RefMaterial { get; set; }
        double Mandrel { get; set; }
        bool IsUniformSpacing { get; set; }
        int Multiply { get; set; }
        int ZoneID { get; set; }

        bool IsValid();
    }
}
