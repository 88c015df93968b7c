/*
 * Holds the latest result and takes callbacks for its changes.
 */
using System;
using PrideLor.Events;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Service
{
  public interface IXEP_LastResultsService : IXEP_DisposeEvents
  {
    IXEP_SDFResult LastResults { get; }
    bool IsLastResult();
    void RegistrLastResultChangeCallBacks(params Action[] callBacks);
    /// <summary>
    /// documentExport has ExportExecute's signature, so IXEP_Export2DocumentService.ExportExecute
    /// can be passed; the directory and addDataID match its last two arguments.
    /// </summary>
    void RegistrAfterSubscribeRefreshCallBack(string pictureRootDirectory, int addDataID, Action<IXEP_SDFCalcResults, string, int> documentExport, params Action[] callBacks);

  }
}
