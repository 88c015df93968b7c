/*
 * Wraps a viewPlan row as a read-only plan with a name, a description, and a bottom and a top plan
 * level. Each level is given as an ID, a name and a numeric level. Properties read and write the
 * attributes registered in Init through GetAttrib, and Update and Delete throw
 * NotSupportedException. Init uses the three-argument AddAttrib overload rather than constructing
 * CDbAttrib objects, unlike the other classes here.
 */
using System;
using System.Data;
using Dormebex.Talrinix.Logistics.DbTools;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPlan : CDbTable
    {
        public Guid ObjectID
        {
            get
            {
                return this.GetAttrib("ObjectID").Guid;
            }
            set
            {
                this.GetAttrib("ObjectID").Guid = value;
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

        public string Description
        {
            get
            {
                return this.GetAttrib("Description").String;
            }
            set
            {
                this.GetAttrib("Description").String = value;
            }
        }

        public Guid PlanLevelBottomID
        {
            get
            {
                return this.GetAttrib("PlanLevelBottomID").Guid;
            }
            set
            {
                this.GetAttrib("PlanLevelBottomID").Guid = value;
            }
        }

        public string PlanLevelBottomName
        {
            get
            {
                return this.GetAttrib("PlanLevelBottomName").String;
            }
            set
            {
                this.GetAttrib("PlanLevelBottomName").String = value;
            }
        }

        /// <summary>
        /// Stored as SqlDbType.Float and read as Double, like PlanLevelTopLevel; the two levels are
        /// separate attributes and nothing here checks their order.
        /// </summary>
        public double PlanLevelBottomLevel
        {
            get
            {
                return this.GetAttrib("PlanLevelBottomLevel").Double;
            }
            set
            {
                this.GetAttrib("PlanLevelBottomLevel").Double = value;
            }
        }

        public Guid PlanLevelTopID
        {
            get
            {
                return this.GetAttrib("PlanLevelTopID").Guid;
            }
            set
            {
                this.GetAttrib("PlanLevelTopID").Guid = value;
            }
        }

        public string PlanLevelTopName
        {
            get
            {
                return this.GetAttrib("PlanLevelTopName").String;
            }
            set
            {
                this.GetAttrib("PlanLevelTopName").String = value;
            }
        }

        public double PlanLevelTopLevel
        {
            get
            {
                return this.GetAttrib("PlanLevelTopLevel").Double;
            }
            set
            {
                this.GetAttrib("PlanLevelTopLevel").Double = value;
            }
        }

        /// <summary>
        /// Read from the IsParent Bit column of the row; nothing in this class computes it.
        /// </summary>
        public bool IsParent
        {
            get
            {
                return this.GetAttrib("IsParent").Bit;
            }
            set
            {
                this.GetAttrib("IsParent").Bit = value;
            }
        }

        public override void Update()
        {
            // Plans can be loaded but not saved or removed through this class.
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public CPlan(CDatabase Database,System.Data.DataRow row, bool bPopulate) :

            base(Database, row, bPopulate)
        {
        }

        /// <summary>
        /// Setting the key through GetAttrib does the same as the ObjectID setter; the other fields
        /// keep their defaults until populated.
        /// </summary>
        public CPlan(CDatabase Database, Guid ObjectID) : base(Database)
        {
            GetAttrib("ObjectID").Guid = ObjectID;
        }


        protected override void Init()
        {
            base.Init();
            // ObjectID is the sole PKEY and every other column is a plain ATTRIB, so a plan is
            // identified only by ObjectID.
            this.TableName = "viewPlan";
            this.AddAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY);
            this.AddAttrib("Name", SqlDbType.NVarChar, CDbAttrib.ATTRIB);
            this.AddAttrib("Description", SqlDbType.NVarChar, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelBottomID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelBottomName", SqlDbType.NVarChar, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelBottomLevel", SqlDbType.Float, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelTopID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelTopName", SqlDbType.NVarChar, CDbAttrib.ATTRIB);
            this.AddAttrib("PlanLevelTopLevel", SqlDbType.Float, CDbAttrib.ATTRIB);
            this.AddAttrib("IsParent", SqlDbType.Bit, CDbAttrib.ATTRIB);
        }
    }
}
