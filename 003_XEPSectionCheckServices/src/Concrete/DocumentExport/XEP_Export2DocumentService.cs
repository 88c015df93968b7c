/*
 * Entry point for exporting section-check results to a picture folder. ExportExecute checks the
 * payload and builds a fresh export context with a time-stamped directory name. It then hands
 * valid results to DoExport or an invalid payload to DoErrorExport, passing the preparator service
 * along so its scale settings reach the exporter.
 */
using System;
using PrideLor.Exceptions;
using PrideLor.Services;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Extensions;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckServices.Abstract.DocumentExport;

namespace XEP_SectionCheckServices.Concrete.DocumentExport
{
  public class XEP_Export2DocumentService : IXEP_Export2DocumentService
  {
    private readonly IXEP_ExportToDocument m_docuExporter;
    private readonly IXEP_DocuElememntsPreparatorService m_docuElememntsPreparatorService;
    private readonly IXEP_DialogService m_dialogService;
    private readonly IXEP_Resolver<IXEP_ExportToDocumentContext> m_contextRes;

    public XEP_Export2DocumentService(IXEP_DialogService diaSer,
      IXEP_DocuElememntsPreparatorService docuElememntsPreparatorService,
      IXEP_ExportToDocument docuExporter,
      IXEP_Resolver<IXEP_ExportToDocumentContext> contextRes)
    {
      // A failure here is stored in the application properties under AplicationStartException and
      // reported through the dialog service.
      try
      {
        m_dialogService = diaSer;
        m_docuElememntsPreparatorService = docuElememntsPreparatorService;
        m_docuExporter = docuExporter;
        m_contextRes = contextRes;
      }
      catch (Exception ex)
      {
        System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
        m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
      }
    }

    public void ExportExecute(IXEP_SDFCalcResults payLoad, string pictureRootDirectory, int addDataID)
    {
      XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.INVALID_DOCUMENT_PICTURES_CREATION, payLoad);

      // An invalid payload is passed whole so the error export can read its exception details
      // instead of a result.
      if (!payLoad.IsValid())
      {
        m_docuExporter.DoErrorExport(CreateContext(pictureRootDirectory, addDataID), payLoad, m_docuElememntsPreparatorService);
        return;
      }

      m_docuExporter.DoExport(CreateContext(pictureRootDirectory, addDataID),
        payLoad.GetResult4Calc(), m_docuElememntsPreparatorService);
    }

    private IXEP_ExportToDocumentContext CreateContext(string pictureRootDirectory, int addDataID)
    {
      var path = pictureRootDirectory;
      // The name has one-second resolution, so two exports within the same second get the same
      // directory name.
      var dirname = "pictures_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
      var resCon = m_contextRes.Resolve();
      resCon.RootPath = path;
      resCon.DirectoryName = dirname;
      resCon.AddDataID = addDataID;
      return resCon;
    }
  }
}
