/*
 * Drawing options for one entity: a name, an on/off switch, a text height and a draw colour. A new
 * instance is on, has text height 10 and an empty name, and draws in black at alpha 128 of 255,
 * about half transparent.
 */
using System.Windows.Media;
using ZalraVan.Model.Abstract.Setting;

namespace ZalraVan.Model.Concrete.Setting {

    public class XEP_DrawingSettingBase : IXEP_DrawingSetting {

        public XEP_DrawingSettingBase() {
            IsOn = true;
            TextHeight = 10;
            DrawColor = Color.FromArgb(128, 0, 0, 0);
            Name = string.Empty;
        }

        public string Name { get; set; }
        public bool IsOn { get; set; }
        public double TextHeight { get; set; }
        public Color DrawColor { get; set; }
    }
}
