/*
 * Clears and creates footprints and registers callbacks for changes in whether creation is
 * possible.
 */
using System;

namespace XEP_SectionCheckInterfaces.Service.FootPrint
{
  public interface IXEP_ApplicationFootPrintsService
  {
    void ClearFootPrints();

    void RegistrCanCreateFootPrintChangeCallBack(params Action[] callBacks);
    
    /// <summary>
    /// Pairs with CreateFootPrintExecute in can-execute and execute style.
    /// </summary>
    bool CanCreateFootPrintExecute();
    void CreateFootPrintExecute();

  }
}
