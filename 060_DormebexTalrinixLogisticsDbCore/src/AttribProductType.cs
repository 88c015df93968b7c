/*
 * Defines three row wrappers for the product type tables: the type's own settings, a quantity per
 * relation, and per-instance measures. Each property reads or writes one named column through
 * GetAttrib, and each Init registers the matching names, SQL types and key flags. New product type
 * and instance rows get a generated ID and then call DefaultValues, which fills their remaining
 * measures. For product types those values depend on Database.TortetraProtEnabled. Two set classes
 * turn query results back into relation and instance objects by row index.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Row wrapper for tabAttribProductType. The unit, calculation property, inversion flag and
	/// progress factor are meant to be consistent with each other, and DefaultValues sets all four
	/// together.
	/// </summary>
	public class CAttribProductType : CDbTable
	{
		public Guid AttribProductTypeID
		{
			get { return GetAttrib( "AttribProductTypeID" ).Guid; }
			set { GetAttrib( "AttribProductTypeID" ).Guid = value; }
		}
		public Guid ObjectID
		{
			get { return GetAttrib( "ObjectID" ).Guid; }
			set { GetAttrib( "ObjectID" ).Guid = value; }
		}
		/// <summary>
		/// Holds a unit Guid from UnitNames, chosen in DefaultValues.
		/// </summary>
		public Guid PRUType
		{
			get { return GetAttrib( "PRUType" ).Guid; }
			set { GetAttrib( "PRUType" ).Guid = value; }
		}
		public bool InvertRelation
		{
			get { return GetAttrib( "InvertRelation" ).Bit; }
			set { GetAttrib( "InvertRelation" ).Bit = value; }
		}
		/// <summary>
		/// Stored as SmallInt. DefaultValues writes 3 or 4 together with the matching PRUType.
		/// </summary>
		public Int16 CalculationProperty
		{
			get { return GetAttrib( "CalculationProperty" ).Short; }
			set { GetAttrib( "CalculationProperty" ).Short = value; }
		}
		public int Revision
		{
			get { return GetAttrib( "Revision" ).Int; }
			set { GetAttrib( "Revision" ).Int = value; }
		}
        public double ProgressFactor
        {
            get { return GetAttrib("ProgressFactor").Double; }
            set { GetAttrib("ProgressFactor").Double = value; }
        }

        /// <summary>
        /// Leaves every attribute unassigned and does not call DefaultValues.
        /// </summary>
        public CAttribProductType()
			: base()
		{
		}

        public CAttribProductType(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Sets the row's own ID and ObjectID through the properties, then applies DefaultValues,
        /// so a new row starts with the unit pair, InvertRelation and ProgressFactor already
        /// filled.
        /// </summary>
        public CAttribProductType(CDatabase Database, Guid objectID)
			: base(Database)
		{
            AttribProductTypeID = Guid.NewGuid();
            ObjectID = objectID;

			DefaultValues();
		}

		/// <summary>
		/// Public, so callers can reset an existing object. It overwrites PRUType,
		/// CalculationProperty, InvertRelation and ProgressFactor, leaves both IDs and Revision
		/// untouched, and reads Database, so the object needs one.
		/// </summary>
		public void DefaultValues()
		{
			// With TortetraProtEnabled the unit is ton with CalculationProperty 3; otherwise m2 with
			// 4. The unit and the property number are set as a pair.
			if( Database.TortetraProtEnabled )
			{
				PRUType = UnitNames.ton;
				CalculationProperty = 3;
			}
			else
			{
				PRUType = UnitNames.m2;
				CalculationProperty = 4;
			}

			// InvertRelation follows the same flag, so it is true only when TortetraProtEnabled.
			InvertRelation = Database.TortetraProtEnabled;
            // ProgressFactor is 1.0 in both branches. For example, with TortetraProtEnabled the
            // result is ton, 3, true and 1.0; without it, the result is m2, 4, false and 1.0.
            ProgressFactor = 1.0;
		}

		protected override void Init()
		{
			base.Init();

			TableName = "tabAttribProductType";

			// Unlike the planning unit tables, here the generated ID is PKEY and ObjectID is FKEY.
			AddAttrib(new CDbAttrib("AttribProductTypeID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
			AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("PRUType", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("InvertRelation", SqlDbType.Bit, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("CalculationProperty", SqlDbType.SmallInt, CDbAttrib.ATTRIB, false));
            AddAttrib( new CDbAttrib( "ProgressFactor", SqlDbType.Float, CDbAttrib.ATTRIB, false ) );
			AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
	}

	/// <summary>
	/// Row wrapper for tabAttribRelationProductTypeElement, which records one Quantity against a
	/// RelationID.
	/// </summary>
	public class CAttribRelationProductTypeElement : CDbTable
	{
		public Guid AttribRelationProductTypeElementID
		{
            get { return GetAttrib("AttribRelationProductTypeElementID").Guid; }
            set { GetAttrib("AttribRelationProductTypeElementID").Guid = value; }
		}

        public Guid RelationID
        {
            get { return GetAttrib("RelationID").Guid; }
            set { GetAttrib("RelationID").Guid = value; }
        }

        public double Quantity
        {
            get { return GetAttrib("Quantity").Double; }
            set { GetAttrib("Quantity").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        public CAttribRelationProductTypeElement(CDatabase Database, DataRow row, bool bPopulate) : base(Database, row, bPopulate)
		{
		}

        /// <summary>
        /// Quantity starts at 0.0 explicitly, while Revision is not assigned.
        /// </summary>
        public CAttribRelationProductTypeElement(CDatabase Database, Guid relationID)
			: base(Database)
		{
            AttribRelationProductTypeElementID = Guid.NewGuid();

            RelationID = relationID;
            Quantity = 0.0;
		}

		protected override void Init()
		{
			base.Init();

            TableName = "tabAttribRelationProductTypeElement";

            AddAttrib(new CDbAttrib("AttribRelationProductTypeElementID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // RelationID is the FKEY column that ties this row to its relation.
            AddAttrib(new CDbAttrib("RelationID", SqlDbType.UniqueIdentifier, CDbAttrib.FKEY, false));
			AddAttrib(new CDbAttrib("Quantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
	}

    /// <summary>
    /// Keeps the select text or command for tabAttribRelationProductTypeElement and hands out rows
    /// as CAttribRelationProductTypeElement objects.
    /// </summary>
    public class CAttribRelationProductTypeElementSet : CDbSet
    {
        public CAttribRelationProductTypeElement this[int nIndex]
        {
            get { return (CAttribRelationProductTypeElement)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Builds a new wrapper with bPopulate true over the row at nIndex; an index past the
            // row count throws from the Rows collection.
            CAttribRelationProductTypeElement obj = new CAttribRelationProductTypeElement(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribRelationProductTypeElementSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        public CAttribRelationProductTypeElementSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribRelationProductTypeElementSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For example, nCount 20 gives "SELECT TOP 20 * FROM
            // tabAttribRelationProductTypeElement" once TableName is set.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        internal CAttribRelationProductTypeElementSet(CDatabase Database, IDbCommand cmd)
            : base(Database)
        {
            // A prepared command replaces the text query, and CommandText stays unassigned.
            objSelectCommand = cmd;
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribRelationProductTypeElement";
        }
    }

	/// <summary>
	/// Row wrapper for tabAttribProductTypeInstance, holding quantity, efficiency and progress for
	/// one ObjectID.
	/// </summary>
	public class CAttribProductTypeInstance : CDbTable
	{
		public Guid AttribProductTypeInstanceID
		{
            get { return GetAttrib("AttribProductTypeInstanceID").Guid; }
            set { GetAttrib("AttribProductTypeInstanceID").Guid = value; }
		}

        public Guid ObjectID
        {
            get { return GetAttrib("ObjectID").Guid; }
            set { GetAttrib("ObjectID").Guid = value; }
        }

        public double PLUQuantity
        {
            get { return GetAttrib("PLUQuantity").Double; }
            set { GetAttrib("PLUQuantity").Double = value; }
        }

        public double Efficiency
        {
            get { return GetAttrib("Efficiency").Double; }
            set { GetAttrib("Efficiency").Double = value; }
        }

        public double Progress
        {
            get { return GetAttrib("Progress").Double; }
            set { GetAttrib("Progress").Double = value; }
        }

        public int Revision
        {
            get { return GetAttrib("Revision").Int; }
            set { GetAttrib("Revision").Int = value; }
        }

        /// <summary>
        /// Writes both IDs through GetAttrib instead of the properties, then zeros the three
        /// measures through DefaultValues.
        /// </summary>
        public CAttribProductTypeInstance(CDatabase Database, Guid ObjectID)
			: base(Database)
		{
            GetAttrib("AttribProductTypeInstanceID").Guid = Guid.NewGuid();
            GetAttrib("ObjectID").Guid = ObjectID;

			DefaultValues();
		}

        public CAttribProductTypeInstance(CDatabase Database, DataRow row, bool bPopulate)
			: base(Database, row, bPopulate)
		{
		}

		/// <summary>
		/// Resets only PLUQuantity, Efficiency and Progress to 0.0; the IDs and Revision keep their
		/// values.
		/// </summary>
		public void DefaultValues()
		{
			PLUQuantity = 0.0;
			Efficiency = 0.0;
            Progress = 0.0;
		}

		protected override void Init()
		{
			base.Init();

            TableName = "tabAttribProductTypeInstance";

            AddAttrib(new CDbAttrib("AttribProductTypeInstanceID", SqlDbType.UniqueIdentifier, CDbAttrib.PKEY, false));
            // ObjectID is registered as a plain ATTRIB rather than a key, so the generated ID is
            // this table's only flagged key.
            AddAttrib(new CDbAttrib("ObjectID", SqlDbType.UniqueIdentifier, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("PLUQuantity", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Efficiency", SqlDbType.Float, CDbAttrib.ATTRIB, false));
			AddAttrib(new CDbAttrib("Progress", SqlDbType.Float, CDbAttrib.ATTRIB, false));
            AddAttrib(new CDbAttrib("Revision", SqlDbType.Int, CDbAttrib.ATTRIB, false));
        }
	}

    /// <summary>
    /// Every constructor here is internal and there is no IDbCommand constructor, so instances are
    /// always built from query text by code with internal access.
    /// </summary>
    public class CAttribProductTypeInstanceSet : CDbSet
    {
        public CAttribProductTypeInstance this[int nIndex]
        {
            get { return (CAttribProductTypeInstance)GetObject(nIndex); }
        }

        internal override CDbTable GetObject(int nIndex)
        {
            // Builds a new wrapper with bPopulate true over the row at nIndex, once for each
            // indexer read.
            CAttribProductTypeInstance obj = new CAttribProductTypeInstance(Database, DataSet.Tables[TableName].Rows[nIndex], true);
            return obj;
        }

        internal CAttribProductTypeInstanceSet(CDatabase Database, string csSqlCommand)
            : base(Database)
        {
            CommandText = csSqlCommand;
        }

        internal CAttribProductTypeInstanceSet(CDatabase Database)
            : base(Database)
        {
            CommandText = "SELECT * FROM " + TableName;
        }

        internal CAttribProductTypeInstanceSet(CDatabase Database, int nCount)
            : base(Database)
        {
            // For example, nCount 1 gives "SELECT TOP 1 * FROM tabAttribProductTypeInstance" once
            // TableName is set.
            CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
        }

        protected override void Init()
        {
            base.Init();
            TableName = "tabAttribProductTypeInstance";
        }
    }
}
