/*
 * Declares fields and events of a data set that serves several attribute data-source interfaces: a
 * table-name constant and a placeholder-text constant, cached rows paired with read-only flags,
 * two lists of locked Guids, and a flag with a list of changed element Guids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
 
namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public partial class AssemblerDataSet : CDbSet, IAttributesDataSource, IAttribObjectDataSource, 
                                  IAttribGeneralDataSource, IAttribPhaseDataSource, 
                                  IAttribPhaseElementDataSource
  {
    private const string TABLE_ELEMENT_DESCRIPTION = "ElementDescription";
    
    /// <summary>
    /// Keyed by Guid, so each id maps to at most one ObjectListItemData entry.
    /// </summary>
    Dictionary<Guid, ObjectListItemData> objectListData;

    private const string ELEMENT_NOT_FOUND = "NotFound!";

    public event AttributeChangedEventHandler AttributeChanged;

    public event EventHandler ReadOnlyChanged;

    bool readOnly;

    DataRow lastObjectRow;

    DataRow lastGeneralRow;
    bool lastGeneralReadOnly;

    DataRow lastPhaseRow;
    bool lastPhaseReadOnly;

    DataRow lastPhaseElementRow;
    bool lastPhaseElementReadOnly;

    private ElementColorCollection elementColorCollection;

    List<Guid> lockedProjectObjects;
    List<Guid> lockedObjects;

    /// <summary>
    /// Declared beside the changedElements list of Guids.
    /// </summary>
    bool bLogChangedElements;
    List<Guid> changedElements;

  }

}
