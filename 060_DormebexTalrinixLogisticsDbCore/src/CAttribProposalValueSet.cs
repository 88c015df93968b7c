/*
 * Loads rows of tabAttribProposalValue and exposes each one as a CAttribProposalValue made from
 * that row. Each constructor stores either SQL text in CommandText or a ready IDbCommand in
 * objSelectCommand.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	// -------------------------------------------------------------------------
	// -------------------------- CAttribProposalValueSet ----------------------
	// -------------------------------------------------------------------------
	public class CAttribProposalValueSet : CDbSet
	{
		/// <summary>
		/// Declared new, so it hides the inherited indexer; code that holds this set as a CDbSet
		/// reaches the base indexer, not this typed one.
		/// </summary>
		public new CAttribProposalValue this[int nIndex]
		{
			get
			{
				return (CAttribProposalValue)GetObject(nIndex);
			}
		}

		internal override CDbTable GetObject(int nIndex)
		{
			CAttribProposalValue obj = new CAttribProposalValue(Database, DataSet.Tables[TableName].Rows[nIndex], true);
			return obj;
		}

		internal CAttribProposalValueSet(CDatabase Database, string csSqlCommand)
			: base(Database)
		{
			CommandText = csSqlCommand;
		}

		public CAttribProposalValueSet(CDatabase Database)
			: base(Database)
		{
			CommandText = "SELECT * FROM " + TableName;
		}

		internal CAttribProposalValueSet(CDatabase Database, int nCount)
			: base(Database)
		{
			CommandText = String.Format("SELECT TOP {0} * FROM " + TableName, nCount);
		}

		/// <summary>
		/// Stores the caller's command in objSelectCommand and leaves CommandText unset, which
		/// every other constructor here sets instead.
		/// </summary>
		internal CAttribProposalValueSet(CDatabase Database, IDbCommand cmd)
			: base(Database)
		{
			objSelectCommand = cmd;
		}

		protected override void Init()
		{
			base.Init();
			TableName = "tabAttribProposalValue";
		}

	}
}
