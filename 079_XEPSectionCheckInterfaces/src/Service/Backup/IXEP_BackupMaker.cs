/*
 * Makes and restores a backup, each call returning a bool.
 */
namespace XEP_SectionCheckInterfaces.Service.Backup
{
  public interface IXEP_BackupMaker
  {
    bool MakeBackup();
    bool RestoreBackup();
  }
}
