using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// tabAttribHyperLink uses tabAttribHyperLink for storing data
	/// 	AttribHyperLinkID	uniqueidentifier	16	0	0	0	0		
	/// 	ObjectID			uniqueidentifier		COLUMN_SET		False
	/// 	OrderNumber			int						COLUMN_SET		False
	/// 	ExecutionMode		nvarchar				COLUMN_SET		False
	/// 	Url					nvarchar				COLUMN_SET		False
	/// </summary>
	public class CAttribHyperLink : CDbTable
	{
		#region public properties

		public System.Guid AttribHyperLinkID
		{
			get { return GetAttrib("AttribHyperLinkID").Guid; }
			set { GetAttrib("AttribHyperLinkID").Guid = value; }
		}

		public System.Guid ObjectID
		{
			get { return GetAttrib("ObjectID").Guid; }
			set { GetAttrib("ObjectID").Guid = value; }
		}

		public int OrderNumber
		{
			get { return GetAttrib("OrderNumber").Int; }
			set { GetAttrib("OrderNumber").Int = value; }
		}

		/// <summary>
		/// Name reads and writes the Name attribute registered in Init.
		/// </summary>
		public string Name
		{
			get { return GetAttrib("Name").String; }
			set { GetAttrib("Name").String = value; }
		}

		public string Url
		{
			get { return GetAttrib("Url").String; }
			set { GetAttrib("Url").String = value; }
		}

		public int Revision
		{
			get { return GetAttrib("Revision").Int; }
			set { GetAttrib("Revision").Int = value; }
		}
		#endregion

		#region constructor

		public CAttribHyperLink() : base()
		{
		}

		/// <summary>
		/// Creates a new link for the given object with a fresh identifier; OrderNumber, Url and
		/// Revision are left unset.
		/// </summary>
		public CAttribHyperLink(CDatabase Database, System.Guid ObjectID) : base(Database)
		{
			GetAttrib("AttribHyperLinkID").Guid = System.Guid.NewGuid();
			GetAttrib("ObjectID").Guid = ObjectID;
		}

		public CAttribHyperLink(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}
		#endregion


		#region overrides
		override protected void Init()
		{
			base.Init();

			TableName = "tabAttribHyperLink";

			// AttribHyperLinkID is the key column here and ObjectID the foreign key.
			AddAttrib(new CDbAttrib("AttribHyperLinkID",	SqlDbType.UniqueIdentifier,	CDbAttrib.PKEY));
			AddAttrib(new CDbAttrib("ObjectID",				SqlDbType.UniqueIdentifier,	CDbAttrib.FKEY));
			AddAttrib(new CDbAttrib("OrderNumber",			SqlDbType.Int,				CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Name",					SqlDbType.NVarChar,			CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Url",					SqlDbType.NVarChar, 	CDbAttrib.ATTRIB));
			AddAttrib(new CDbAttrib("Revision",				SqlDbType.Int,				CDbAttrib.ATTRIB));
		}

		#endregion
	}
}
