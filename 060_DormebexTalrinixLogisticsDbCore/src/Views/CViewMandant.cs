/*
 * Presents mandant rows as read-only objects whose view depends on a MandantType. The type picks
 * both the view name and the mandant ID, and both must be one of the two handled cases or an
 * InvalidOperationException is thrown. Because Init does not set TableName, each constructor
 * stores the type first and only then assigns TableName from it. The set keeps the same type, uses
 * it for its own TableName and query, and hands it to every row object it creates, optionally
 * leaving out the default mandant row.
 */
using System;
using System.Data;


namespace Dormebex.Talrinix.Logistics.DbCore.Views
{
	public class CViewMandant:CDbTableEx
	{

		/// <summary>
		/// Set by the constructors; ViewName and MandantID both switch on it.
		/// </summary>
		private MandantType mandantType;

		#region CAttribMandant attribMandant
		private CAttribMandant attribMandant;

		public override CAttribMandant AttribMandant
		{
			get
			{
				if (attribMandant == null)
					{
						// The stored attribute for this ObjectID is preferred, and the result is
						// cached for later reads.
						attribMandant = Database.GetAttribMandant(this.ObjectID);
					if (attribMandant == null)
					{
						// Creating the fallback reads MandantID, so this throws
						// InvalidOperationException if mandantType is neither TIM nor CAD.
						attribMandant = new CAttribMandant(Database,ObjectID,MandantID);
					}
				}
				return attribMandant ;
			}
		}
		#endregion CAttribMandant attribMandant

		#region Mandant elements
		private static Guid MANDANT_TIM = new Guid("89BE5773-1CB7-4A29-BE33-86AAE55208A5");
        private static Guid MANDANT_CAD = new Guid("6577347E-915E-4d89-BB5E-20B6301C9DFA");
		#endregion Mandant Elements

		#region store properties
		private string ViewName
		{
			get
			{
				return CViewMandant.GetMandantViewName(mandantType);
			}
		}

		/// <summary>
		/// Shared by the row class and the set, so both resolve the same view name for a type, for
		/// example TIM gives "viewTIMMandant".
		/// </summary>
		internal static string GetMandantViewName(MandantType type)
		{
			switch (type)
			{
				case MandantType.TIM :
					return "viewTIMMandant";
				case MandantType.CAD :
					return "viewCADMandant";
				default:
					throw new InvalidOperationException("Mandant type not specified!");
			}
		}

		private Guid MandantID
		{
			get
			{
				switch (mandantType)
				{
					case MandantType.TIM :
						return MANDANT_TIM;
					case MandantType.CAD :
						return MANDANT_CAD;
					default:
						throw new InvalidOperationException("Mandant type not specified!");
				}
			}
		}
		#endregion store properties

		#region internal CViewMandant(CDatabase Database, DataRow row, bool bPopulate, MandantType type)
		internal CViewMandant(CDatabase Database, DataRow row, bool bPopulate, MandantType type):
			base(Database, row, bPopulate)
		{
			// mandantType must be assigned before TableName, because ViewName switches on it and
			// throws for an unhandled type.
			mandantType = type;
			TableName = ViewName;
		}
		#endregion internal CViewMandant(CDatabase Database, DataRow row, bool bPopulate, MandantType type)

		#region internal CViewMandant(CDatabase Database, Guid ObjectID) --> select
		internal CViewMandant(CDatabase Database, Guid ObjectID, MandantType type):
			base(Database)
		{
			mandantType = type;
			TableName = ViewName;

			// Only ObjectID is filled; no columns are added for this view in Init.
			GetAttrib("ObjectID").Guid = ObjectID;
		}
		#endregion internal CViewMandant(CDatabase Database, Guid ObjectID):

		#region public override void Update()
		public override void Update()
		{
			// Update and Delete always throw NotSupportedException.
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Update()

		#region public override void Delete()
		public override void Delete()
		{
			throw new System.NotSupportedException("This is read only object!");
		}
		#endregion public override void Delete()

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
		}
		#endregion protected override void Init()
	}

	public class CViewMandantSet:CDbSet
	{
		private MandantType mandantType;
		#region public CViewMandant this[int nIndex]
		public CViewMandant this[int nIndex]
		{
			get
			{
				return (CViewMandant)GetObject(nIndex);
			}
		}
		#endregion public CViewMandant this[int nIndex]

		#region internal override CDbTable GetObject(int nIndex)
		internal override CDbTable GetObject(int nIndex)
		{
			// Passes the set's mandantType on, so each row object resolves the same view name as
			// the set.
			CViewMandant element = new CViewMandant(Database,
				DataSet.Tables[TableName].Rows[nIndex],
				true, mandantType);

			return element;
		}
		#endregion internal override CDbTable GetObject(int nIndex)

        internal CViewMandantSet(CDatabase Database, MandantType mandantType, bool defaultLess) :
            base(Database)
        {
            this.mandantType = mandantType;
            TableName = CViewMandant.GetMandantViewName(this.mandantType);
            // When defaultLess is true, the row whose Name is '<PP>MandantDefault' is left out.
            // For CAD this gives "SELECT * FROM viewCADMandant WHERE Name !=
            // '<PP>MandantDefault'".
            CommandText = defaultLess ? "SELECT * FROM " + TableName + " WHERE Name != '<PP>MandantDefault'" : "SELECT * FROM " + TableName;
        }

		#region protected override void Init()
		protected override void Init()
		{
			base.Init ();
		}
		#endregion protected override void Init()
	}

}
