/*
 * Loads rows of tabAttribFileExportReinforcementSystem and returns them as
 * CAttribFileExportReinforcementSystem objects. Each object is created anew from its DataRow on
 * each index access, so population and its OnEndPopulate fallback run per access. Update pushes
 * every loaded row through the insert or changed path and then accepts all changes. GetName reads
 * a Name value by ObjectID.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Linq;
    using Dormebex.Talrinix.Logistics.DbTools;

    // CSet: CAttribFileExportReinforcementSystemSet

    public class CAttribFileExportReinforcementSystemSet : CDbSet
    {
        /// <summary>
        /// Goes through GetObject, so each read creates and populates a new object.
        /// </summary>
        public CAttribFileExportReinforcementSystem this[int nIndex]
        {
            get
            {
                return (CAttribFileExportReinforcementSystem)this.GetObject(nIndex);
            }
        }

        override internal CDbTable GetObject(int nIndex)
        {
            CAttribFileExportReinforcementSystem obj = new CAttribFileExportReinforcementSystem(this.Database, this.DataSet.Tables[this.TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribFileExportReinforcementSystemSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            this.CommandText = csSqlCommand;
        }

        public CAttribFileExportReinforcementSystemSet(CDatabase Database)
            : base(Database)
        {
            this.CommandText = "SELECT * FROM " + this.TableName;
        }

        internal CAttribFileExportReinforcementSystemSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For nCount 3 this gives "SELECT TOP 3 * FROM
            // tabAttribFileExportReinforcementSystem".
            this.CommandText = String.Format("SELECT TOP {0} * FROM " + this.TableName, nCount);
        }

        internal CAttribFileExportReinforcementSystemSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The prepared command replaces the CommandText route used by the other constructors.
            this.objSelectCommand = cmd;
        }


        protected override void Init()
        {
            base.Init();
            this.TableName = "tabAttribFileExportReinforcementSystem";
        }

        public void Update(bool IsNewTable)
        {
            for (int i = 0; i < Count; i++)
            {
                CAttribFileExportReinforcementSystem attribFileExportReinforcementSystem = this[i];

                // A new table sends every row down the insert path; otherwise only Added rows do,
                // and the rest are marked changed.
                if (IsNewTable || GetDataRow(attribFileExportReinforcementSystem).RowState == DataRowState.Added)
                    attribFileExportReinforcementSystem.IsPopulated = false;
                else
                    attribFileExportReinforcementSystem.SetChangedStatus(true);

                attribFileExportReinforcementSystem.Update();
            }

            // Accepting only after the loop keeps the Added states visible to the checks above.
            DataSet.AcceptChanges();
        }

        public string GetName(Guid objectID)
        {
            // Looks only at Tables[0]; First throws InvalidOperationException when no row has the
            // ObjectID.
            return this.DataSet.Tables[0].Rows.Cast<DataRow>().Where(row => row.Field<Guid>("ObjectID") == objectID).Select(row => CDbTools.GetSafeStringEmpty(row["Name"])).First<string>();
        }
    }
}
