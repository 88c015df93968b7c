/*
 * Helper display settings, looked up by a string key.
 */
using System.Collections.Generic;

namespace ZalraVan.Model.Abstract.Setting {
    public interface IXEP_DrawingSettings {
        Dictionary<string,IXEP_DrawingSetting> HelpersSetting { get; }
    }
}
