/*
 * Contract exposing two read-write string properties, UserDirectory and EsaRootAppDir.
 */
namespace ZalraVanProperties.Model.Module
{
    public interface IZalraVanPropertiesModuleInputService
    {
        string UserDirectory { get; set; }
        string EsaRootAppDir { get; set; }
    }
}
