/*
 * Section-check file contract. It sets template, check and additional-data names and selection
 * flags, and saves into a given directory path.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SectionCheckEmdFile : IXEP_BaseEmdFile
    {
        void SetTemplateName(string templateName, string checkName, bool selected);

        void SetSelectedByName(string templateName, bool selected);

        void SetAddDataName(string addDataName);
        void SaveFile(string emdDirPath);
    }
}
