#if !__MOBILE__
using System.Data;

using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
  public class CAttribBinaryAttribSet : Dormebex.Talrinix.Logistics.DbCore.CDbSet
  {

    public CAttribBinaryAttrib this[int nIndex]
    {
      get
      {
        return (CAttribBinaryAttrib)GetObject(nIndex);
      }
    }

    internal override CDbTable GetObject(int nIndex)
    {
      CAttribBinaryAttrib CAttribBinaryAttrib = new CAttribBinaryAttrib(Database, DataSet.Tables[TableName].Rows[nIndex], true);
      return CAttribBinaryAttrib;
    }

    internal CAttribBinaryAttribSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database, string csSqlCommand)
      : base(Database)
    {
      CommandText = csSqlCommand;
    }

    public CAttribBinaryAttribSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database)
      : base(Database)
    {
      CommandText = "SELECT * FROM " + TableName;
    }

    internal CAttribBinaryAttribSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database,
                   int nCount)
      : base(Database)
    {
      CommandText = string.Format("SELECT TOP {0} * FROM " + TableName, nCount);
    }

    internal CAttribBinaryAttribSet(Dormebex.Talrinix.Logistics.DbCore.CDatabase Database,
                 System.Data.IDbCommand cmd)
      : base(Database)
    {
      this.objSelectCommand = cmd;
    }

    protected override void Init()
    {
      base.Init();
      TableName = "tabAttribBinaryAttrib";
    }

  }

}
#endif
