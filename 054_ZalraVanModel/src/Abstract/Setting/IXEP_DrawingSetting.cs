/*
 * Display setting for one helper: name, on/off switch, text height and draw color.
 */
using System.Windows.Media;

namespace ZalraVan.Model.Abstract.Setting {
    public interface IXEP_DrawingSetting {
        string Name { get; set; }
        bool IsOn { get; set; }
        double TextHeight { get; set; }
        Color DrawColor { get; set; }
    }
}
