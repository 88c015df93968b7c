/*
 * Entry point for reloading model data. The calculation type chooses between member recognition
 * and loading a section from a serialized layout file.
 */
using XEP_SectionCheckInterfaces.Input;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.Shared;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_ReloadHelper
    {
        void ReLoad(XEP_eAddDataCalculationType addDataCalculationType, string reinfLayoutSerializationFilePath,
            string emdBeamPath);
    }
}
