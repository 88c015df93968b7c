/*
 * Holds where an export writes its pictures: the root path of pictures.xml, the picture
 * subdirectory name, and the AddDataID written on the Folder element.
 */
using PrideLor.Exceptions;
using PrideLor.Services;
using XEP_SectionCheckServices.Abstract.DocumentExport;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Extensions;

namespace XEP_SectionCheckServices.Concrete.DocumentExport
{
  public class XEP_ExportToDocumentContext : IXEP_ExportToDocumentContext
  {
    public XEP_ExportToDocumentContext()
    {
      RootPath = string.Empty;
      DirectoryName = string.Empty;
      // Stays -1 until CreateContext assigns the caller's value.
      AddDataID = -1;
    }

    public string RootPath { get; set; }

    public string DirectoryName { get; set; }

    public int AddDataID { get; set; }
  }
}
