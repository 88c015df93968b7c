/*
 * Maps one row of tabAttribFileExportReinforcementSystem onto integer settings read and written by
 * attribute name. Init registers the columns and hooks OnEndPopulate. If the database reports an
 * extra BendingDefForStirrupCages column, Init also registers it with the configured SqlDbType.
 * After population, a null TransferAttachedStirrupCages value triggers a direct scalar query of
 * BendingDefForStirrupCages, and the result is stored through the BendingDefForStirrupCages
 * property.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Data;
    using System.Diagnostics;

    // CDbTable: tabAttribFileExportReinforcementSystem

    public class CAttribFileExportReinforcementSystem : CDbTable
    {
        public Guid AttribFileExportReinforcementSystemID
        {
            get { return GetAttrib("AttribFileExportReinforcementSystemID").Guid; }
            set { GetAttrib("AttribFileExportReinforcementSystemID").Guid = value; }
        }

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public int DataStructure
        {
            get { return GetAttrib("DataStructure").Int; }
            set { GetAttrib("DataStructure").Int = value; }
        }

        public int ZCoordinate
        {
            get { return GetAttrib("ZCoordinate").Int; }
            set { GetAttrib("ZCoordinate").Int = value; }
        }

        public int TurningInformation
        {
            get { return GetAttrib("TurningInformation").Int; }
            set { GetAttrib("TurningInformation").Int = value; }
        }

        public int CalculateMWS
        {
            get { return GetAttrib("CalculateMWS").Int; }
            set { GetAttrib("CalculateMWS").Int = value; }
        }

        /// <summary>
        /// The property is backed by the TransferAttachedStirrupCages attribute, not by an
        /// attribute of its own name; reads and writes here change TransferAttachedStirrupCages.
        /// </summary>
        public int BendingDefForStirrupCages
        {
            get { return GetAttrib("TransferAttachedStirrupCages").Int; }
            set { GetAttrib("TransferAttachedStirrupCages").Int = value; }
        }

        public int CreateMesh
        {
            get { return GetAttrib("CreateMesh").Int; }
            set { GetAttrib("CreateMesh").Int = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }


        public CAttribFileExportReinforcementSystem()
            : base()
        {
        }

        public CAttribFileExportReinforcementSystem(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CAttribFileExportReinforcementSystem(CDatabase Database, Guid ObjectID)
            : base(Database)
        {
            GetAttrib("AttribFileExportReinforcementSystemID").Guid = Guid.NewGuid(); // always use a new GUID for the record ID

            GetAttrib("ObjectID").Guid = ObjectID;

            GetAttrib("DataStructure").Int = 0;

            GetAttrib("ZCoordinate").Int = 0;

            GetAttrib("TurningInformation").Int = 0;

            GetAttrib("CalculateMWS").Int = 0;

            // New records start the backing column of BendingDefForStirrupCages at 0.
            GetAttrib("TransferAttachedStirrupCages").Int = 0;

            GetAttrib("CreateMesh").Int = 0;

            GetAttrib("Revision").Int = 0;
        }

        protected override void Init()
        {
            base.Init();
            this.TableName = "tabAttribFileExportReinforcementSystem";
            // Registers OnEndPopulate so the fallback in that handler runs whenever a population
            // finishes.
            this.EndPopulate += new CDbConnection.DbOperation(OnEndPopulate);
            this.AddAttrib(new CDbAttrib("AttribFileExportReinforcementSystemID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            this.AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("DataStructure", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ZCoordinate", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("TurningInformation", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("CalculateMWS", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("TransferAttachedStirrupCages", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("CreateMesh", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // The BendingDefForStirrupCages column is registered only when the database flag says
            // the table has it, and its SqlDbType comes from the database rather than being fixed
            // here.
            if (this.Database.TabAttribFileExportReinforcementSystemWithBendingDef)
            {
                this.AddAttrib(new CDbAttrib("BendingDefForStirrupCages", this.Database.TabAttribFileExportReinforcementSystemWithBendingDefType, CDbAttrib.ATTRIB, false));
                // Picks the accessor that matches the configured type, so the starting value is
                // false for Bit and 0 for any other type.
                if (this.Database.TabAttribFileExportReinforcementSystemWithBendingDefType == SqlDbType.Bit)
                    GetAttrib("BendingDefForStirrupCages").Bit = false;
                else
                    GetAttrib("BendingDefForStirrupCages").Int = 0;
            }
        }

        /// <summary>
        /// Names of the system attributes copied when copying / moving objects in the database
        /// </summary>
        /// <returns>names of the attributes to copy over</returns>
        public static string[] GetCopyObjectsAttribute()
        {
            // Includes TransferAttachedStirrupCages but neither ID, Revision nor
            // BendingDefForStirrupCages.
            return new string[] {"DataStructure", "ZCoordinate", "TurningInformation", "CalculateMWS", "TransferAttachedStirrupCages", "CreateMesh"};
        }

        /// <summary>
        /// Returns a value in the range 0 to 2 and falls back to 0 on any failure; it opens and
        /// closes its own connection on each call.
        /// </summary>
        private int QueryBendingDefForStirrupCages()
        {
            int val = 0;

            try
            {
                this.Database.Connect();
                IDbCommand cmd = CDbConnection.NewSqlCommand(Database);
                // Filters on this record's ObjectID, so ObjectID must already be populated.
                cmd.CommandText = "SELECT BendingDefForStirrupCages " + "FROM tabAttribFileExportReinforcementSystem " + "WHERE ObjectID = '" + this.ObjectID.ToString() + "'";
                object oval = cmd.ExecuteScalar();
                // A Bit column comes back as Boolean and maps to 1 or 0; any other result is cast
                // to int.
                if (oval.GetType() == typeof(Boolean))
                    val = (Boolean)oval ? 1 : 0;
                else
                {
                    val = (int)oval;
                    // Values 0, 1 and 2 pass through; anything else becomes 0, for example 5 gives
                    // 0.
                    switch (val)
                    {
                        case 0:
                        case 1:
                        case 2:
                            break;
                        default:
                            val = 0;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any error, including a null scalar when no row matches or a failed cast, is
                // written to debug output and the result becomes 0.
                Debug.WriteLine(e.ToString());
                val = 0;
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened above is always
                // released.
                this.Database.Disconnect();
            }

            return val;
        }

        // handle a missing attribute when the database structure does not match the build that opened it
        private void OnEndPopulate()
        {
            // The check is on the backing column itself; when it holds a value, the extra query is
            // skipped.
            if (GetAttrib("TransferAttachedStirrupCages").IsNull)
            {
                BendingDefForStirrupCages = QueryBendingDefForStirrupCages();
            }
        }
    }
}
