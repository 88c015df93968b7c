/*
 * Declares two export operations that share a context carrying a root path, a directory name and
 * an added-data ID, plus a docu-elements preparator. DoExport receives an SDF result.
 * DoErrorExport receives SDF calc results instead.
 */
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;

namespace XEP_SectionCheckServices.Abstract.DocumentExport
{
    public interface IXEP_ExportToDocument 
    {
        void DoExport(IXEP_ExportToDocumentContext context,
                      IXEP_SDFResult results,
                      IXEP_DocuElememntsPreparatorService docuElementsPreparator);

        void DoErrorExport(IXEP_ExportToDocumentContext context,
                           IXEP_SDFCalcResults payLoad,
                           IXEP_DocuElememntsPreparatorService docuElementsPreparator);
    }

    public interface IXEP_ExportToDocumentContext
    {
        string RootPath { get; set; }
        string DirectoryName { get; set; }
        int AddDataID { get; set; }

    }
}
