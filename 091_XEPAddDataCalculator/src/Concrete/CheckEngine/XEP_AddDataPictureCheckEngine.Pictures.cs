using System.Linq;
using GalnoNo.Abstract.Repository;

namespace XEP_AddDataCalculator.Concrete.CheckEngine
{
  public partial class XEP_AddDataPictureCheckEngine
  {
    /// <summary>
    /// Called by the worker after an item's checks: asks for the results of the extreme
    /// combination of each selected check; each refreshed result is exported as pictures into the
    /// picture folder under the item's add-data ID.
    /// </summary>
    private void CreatePictures(IXEP_RepoAddDataItem item)
    {
      this.m_lastResultsService.RegistrAfterSubscribeRefreshCallBack(
        this.m_inputService.PicturesSetting.PictureDir, item.AddDataID, this.m_export2DocumentService.ExportExecute);
      foreach (var template in item.Templates.Items.Where(t => t.IsSelected))
      {
        var extreme = this.m_manager.ResultsChecks.Extreme(template.ClcID);
        if (extreme != null)
        {
          this.m_sdfResultRequestService.CreateRequest(extreme.ClcID, extreme.CombiID);
        }
      }
    }
  }
}
