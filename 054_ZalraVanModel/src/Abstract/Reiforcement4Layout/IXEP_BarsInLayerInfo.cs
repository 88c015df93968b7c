/*
 * Layer-wide bar data: bar count, diameter, area, material, detailing type and where in the
 * section the layer sits.
 */
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_BarsInLayerInfo {
        double Area { get; set; }
        double Diameter { get; set; }
        string MaterialName { get; set; }
        int NumberOfBars { get; set; }
        XEP_eDetailingTypeBars DetailingType { get; set; }
        XEP_eLayerPosition Position { get; set; }
    }
}
