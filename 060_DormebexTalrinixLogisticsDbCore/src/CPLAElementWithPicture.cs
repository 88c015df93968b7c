/*
 * Maps rows of viewPLAElementWithPicture to read-only objects and loads sets of them.
 * CPLAElementWithPicture registers six typed attributes in Init, and each property reads or writes
 * one of them through GetAttrib by column name. Update and Delete throw, so values changed through
 * the setters are never written back by this class. CPLAElementWithPictureSet holds a query:
 * either the given SQL, a whole-view select, a TOP n select, or a prepared command. Each time its
 * indexer is read, it builds a new element object from a row of its DataSet table.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class CPLAElementWithPicture : CDbTable
    {
        /// <summary>
        /// bPopulate is passed unchanged to the CDbTable constructor along with the row.
        /// </summary>
        public CPLAElementWithPicture(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CPLAElementWithPicture(CDatabase Database, System.Guid ObjectID)
            : base(Database)
        {
        }

        public override void Update()
        {
            // Writes are refused: Update and Delete both throw NotSupportedException, so the
            // setters only change in-memory attribute values.
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        /// <summary>
        /// Reads the ElementAttribPictureID column, not one named ElementID; the string must match
        /// the name registered in Init exactly.
        /// </summary>
        public System.Guid ElementID
        {
            get
            {
                return this.GetAttrib("ElementAttribPictureID").Guid;
            }
            set
            {
                this.GetAttrib("ElementAttribPictureID").Guid = value;
            }
        }

        public Byte[] ElementPictureData
        {
            get
            {
                return this.GetAttrib("ElementPictureData").Binary;
            }
            set
            {
                GetAttrib("ElementPictureData").Binary = value;
            }
        }

        public bool ElementPictureCompress
        {
            get
            {
                return this.GetAttrib("ElementPictureCompress").Bit;
            }
            set
            {
                GetAttrib("ElementPictureCompress").Bit = value;
            }
        }
        public double ElementArea
        {
            get
            {
                return this.GetAttrib("ElementArea").Double;
            }
            set
            {
                GetAttrib("ElementArea").Double = value;
            }
        }

        public double ElementWeight
        {
            get
            {
                return this.GetAttrib("ElementWeight").Double;
            }
            set
            {
                GetAttrib("ElementWeight").Double = value;
            }
        }

        public int ElementNr
        {
            get
            {
                return this.GetAttrib("ElementNr").Int;
            }
            set
            {
                GetAttrib("ElementNr").Int = value;
            }
        }

        protected override void Init()
        {
            base.Init();

            // The names registered here are the ones the properties look up, so renaming a column
            // means changing both places; none is marked CDbAttrib.PKEY.
            this.TableName = "viewPLAElementWithPicture";
            this.AddAttrib(new CDbAttrib("ElementAttribPictureID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementPictureData", SqlDbType.Binary, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementPictureCompress", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementArea", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementWeight", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            this.AddAttrib(new CDbAttrib("ElementNr", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
    }

    public class CPLAElementWithPictureSet : CDbSet
    {
        /// <summary>
        /// Every read builds a new CPLAElementWithPicture from the stored row, so two reads of the
        /// same index give two different objects.
        /// </summary>
        public CPLAElementWithPicture this[int nIndex]
        {
            get
            {
                return (CPLAElementWithPicture)GetObject(nIndex);
            }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Rows come from DataSet.Tables[TableName], so the set must already hold data; an
            // index past the row count throws from the DataRowCollection indexer.
            CPLAElementWithPicture result = new CPLAElementWithPicture(this.Database, DataSet.Tables[TableName].Rows[nIndex], true);

            return result;
        }

        internal CPLAElementWithPictureSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CPLAElementWithPictureSet(CDatabase Database)
            : base(Database)
        {
            // Depends on TableName already holding the view name when this constructor body runs.
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CPLAElementWithPictureSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // nCount is formatted into the text, e.g. 10 gives SELECT TOP 10 * FROM
            // viewPLAElementWithPicture.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CPLAElementWithPictureSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // The caller supplies the whole command, so no CommandText is set on this path.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "viewPLAElementWithPicture";
        }
    }
}
