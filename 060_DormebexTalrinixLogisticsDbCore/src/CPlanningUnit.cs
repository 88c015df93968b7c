/*
 * Represents a viewPlanningUnit row as a read-only planning unit and supplies values for named
 * arguments through IArgumentsValueProvider. Properties map to attributes registered in Init,
 * keyed by PlanningUnitID, with ProductionFacilityID marked as a foreign key. GetArgumentValue
 * answers four argument names. Three of them come from loaded attributes or from the name itself.
 * PaletteName runs a query that joins the unit to its production facility's general attributes to
 * get a name. Any other name yields null.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlanningUnit : CDbTable,IArgumentsValueProvider
    {
        public Guid PlanningUnitID
        {
            get
            {
                return this.GetAttrib("PlanningUnitID").Guid;
            }
            set
            {
                this.GetAttrib("PlanningUnitID").Guid = value;
            }
        }

        public string Name
        {
            get
            {
                return this.GetAttrib("Name").String;
            }
            set
            {
                this.GetAttrib("Name").String = value;
            }
        }

        public DateTime LoadingDate
        {
            get
            {
                return this.GetAttrib("LoadingDate").DateTime;
            }
            set
            {
                this.GetAttrib("LoadingDate").DateTime = value;
            }
        }

        public int Nr
        {
            get
            {
                return this.GetAttrib("Nr").Int;
            }
            set
            {
                this.GetAttrib("Nr").Int = value;
            }
        }

        public DateTime DeliveryDate
        {
            get
            {
                return this.GetAttrib("DeliveryDate").DateTime;
            }
            set
            {
                this.GetAttrib("DeliveryDate").DateTime = value;
            }
        }

        public int Position
        {
            get
            {
                return this.GetAttrib("Position").Int;
            }
            set
            {
                this.GetAttrib("Position").Int = value;
            }
        }

        public Guid ProductionFacilityID
        {
            get
            {
                return this.GetAttrib("ProductionFacilityID").Guid;
            }
            set
            {
                this.GetAttrib("ProductionFacilityID").Guid = value;
            }
        }

        public Guid ProjectID
        {
            get
            {
                return this.GetAttrib("ProjectID").Guid;
            }
            set
            {
                this.GetAttrib("ProjectID").Guid = value;
            }
        }

        public CPlanningUnit(CDatabase Database, DataRow row, bool bPopulate) : 

            base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Sets only the key; callers such as CPlanningUnitElement.PlanningUnit call Populate
        /// afterwards to fill the remaining attributes.
        /// </summary>
        public CPlanningUnit(CDatabase Database, Guid PlanningUnitID) : base(Database)
        {
            GetAttrib("PlanningUnitID").Guid = PlanningUnitID;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();
            this.TableName = "viewPlanningUnit";

            this.AddAttrib(new CDbAttrib("PlanningUnitID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            this.AddAttrib(new CDbAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("LoadingDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Nr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("DeliveryDate", SqlDbType.DateTime, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("Position", SqlDbType.Int, CDbAttrib.ATTRIB, false));
            // ProductionFacilityID is the only FKEY here; the PaletteName query joins on the
            // column of the same name in tabAttribPlanningUnit.
            this.AddAttrib(new CDbAttrib("ProductionFacilityID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
            this.AddAttrib(new CDbAttrib("ProjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
        }

        public object GetArgumentValue(string argumentName)
        {
            switch (argumentName)
            {
                // Names are matched exactly with case, so any other spelling falls through to
                // null.
                case "PaletteNr":
                    return this.Nr;
                case "PaletteName":

                    string result = string.Empty;


                    // Remembers whether the connection was already open, so the method disconnects
                    // only a connection it opened itself and leaves a caller's open connection
                    // alone.
                    bool flag = Database.SqlConnection.State == ConnectionState.Open;

                    try
                    {
                        if (!flag)
                        {
                            Database.Connect();
                        }

                        var sqlCmd = CDbConnection.NewSqlCommand(Database);
                        sqlCmd.CommandType = CommandType.Text;

                        // Finds the tabAttribGeneral name of the object whose ID is this unit's
                        // ProductionFacilityID, going through tabAttribPlanningUnit; the Guid
                        // enters the text by string concatenation.
                        sqlCmd.CommandText = 
                        "SELECT dbo.tabAttribGeneral.Name " +
                        "FROM dbo.tabObject INNER JOIN " + 
                        "dbo.tabAttribPlanningUnit ON dbo.tabObject.ObjectID = dbo.tabAttribPlanningUnit.ObjectID INNER JOIN " + 
                        "dbo.tabAttribGeneral ON dbo.tabAttribPlanningUnit.ProductionFacilityID = dbo.tabAttribGeneral.ObjectID " +
                         "WHERE " + 
                        "dbo.tabObject.ObjectID = '" + this.PlanningUnitID + "'";

                        // ExecuteScalar returns the first row's first column, or null when nothing
                        // matches; GetSafeString turns that into the string result.
                        result = CDbTools.GetSafeString(sqlCmd.ExecuteScalar());


                        if (!flag)
                        {
                            Database.Disconnect();
                        }


                    }
                    catch (Exception)
                    {
                        // The same disconnect rule applies on failure. The exception is not
                        // rethrown, and result is returned as it stands, normally the empty
                        // string.
                        if (!flag)
                        {
                            Database.Disconnect();
                        }
                    }

                    return result;
                case "PaletteDate":
                    return this.LoadingDate;
                case "Lfd.Nr.":
                    // Returns the argument name itself as the value rather than a field of the
                    // unit.
                    return argumentName;
            }

            // Any name not listed above returns null.
            return null;
        }
    }


}
