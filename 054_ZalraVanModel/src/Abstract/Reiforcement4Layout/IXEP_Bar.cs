/*
 * A single placed bar: its position plus keys linking it to a bar and a layer.
 */
using System.Windows;
using PrideLor.SharedInterface;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_Bar : IXEP_IHaveID  {
        Point Position { get; set; }
        IXEP_BarKey BarKey { get; set; }
        IXEP_BarsInLayerKey LayerKey { get; set; }
    }
}
