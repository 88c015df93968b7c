/*
 * Grid variant of the drawing settings. The base constructor runs first, and then this one
 * switches the setting off and lowers the text height to 4.
 */
using System.Windows.Media;
using ZalraVan.Model.Abstract.Setting;

namespace ZalraVan.Model.Concrete.Setting {
    public class XEP_DrawingSettingGrid : XEP_DrawingSettingBase, IXEP_DrawingSettingGrid{

        public XEP_DrawingSettingGrid() : base() {
            IsOn = false;
            TextHeight = 4;
            DrawColor = Color.FromArgb(128, 0, 0, 0);
        }
    }
}
