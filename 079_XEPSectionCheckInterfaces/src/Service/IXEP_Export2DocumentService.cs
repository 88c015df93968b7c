/*
 * Exports a results payload to a document, given a picture root directory and addDataID.
 */
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SectionCheckInterfaces.Service
{
  public interface IXEP_Export2DocumentService
  {
    void ExportExecute(IXEP_SDFCalcResults payLoad, string pictureRootDirectory, int addDataID);
  }
}
