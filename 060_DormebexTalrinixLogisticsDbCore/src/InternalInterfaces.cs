/*
 * Interfaces that tie an object navigator to its data. A factory makes target objects, hierarchy
 * objects and column objects. A target object makes data sources, and a data source answers column
 * metadata, row counts, distinct and filtered row queries, and updates. Hierarchy objects receive
 * a data source through Init, and column objects receive one through CreateColumnObject.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Dormebex.Talrinix.Logistics.DbCore.Objectnavigator;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public interface IHierarchyObject
	{
		Guid HierarchyID { get; }
		void Init(string hierarchy, IObjectDataSource columnDataSource);
	}

	public interface ITargetObject
	{
		string ViewName { get; }
		string TargetObjectName { get; }
		IObjectDataSource CreateDataSource(bool onlyColumns, string[] columnsFilter);
		bool FilteredByProjects { get; }
		string ColumnsFilterView { get; }
		string ColumnsFilterName { get; }
		/// <summary>
		/// These three overloads build a data source from DataTable arguments the caller passes in.
		/// CreateDataSource, by contrast, takes only flags and a column filter.
		/// </summary>
		IObjectDataSource CreateDataSourceWithoutDatabase(bool onlyColumns, DataTable dTable);
		IObjectDataSource CreateDataSourceWithoutDatabase(List<DataTable> dTable);
		IObjectDataSource CreateDataSourceWithoutDatabase(List<Guid> actProjects, DataTable tempTable, string objName, List<DataTable> dTable);
	}
	
	public interface IObjectDataSource
	{
		string ViewName { get; }
		string ObjectName { get; }
		string SortColumns { get; }

		void Clear();
		IComparer GetRowComparer();

		List<IColumnObject> CreateBrowsableDataColumns(IObjectNavigatorFactory factory);
		List<IColumnObject> CreateBrowsableColumns(IObjectNavigatorFactory factory);

		DataRow[] GetBrowsableColumns();
		DataRow[] GetDefaultColumns();

		List<string> GetNameBrowsableDataColumns();
		string GetConverterName(string columnName);
		string GetCaption(string columnName);
		SqlDbType GetDataType(string columnName);
		string GetIconID(string columnName);
		/// <summary>
		/// The method returns a bool and also sets isFilterable through out, so the caller gets two
		/// separate flags from one call.
		/// </summary>
		bool GetIsFilterable(string columnName, out bool isFilterable);
		
		DataTable SelectDistinct(string column, string criterion, string sort);
		DataTable GetDataTable(string tname);
		int SelectCount(string criterion);
		DataRow[] GetRows(string filter);
		void ReloadData();
		int UpdateData(List<Guid> objectFilter, List<string> columnFilter, IObjectValueProvider valueProvider);
	}

	/// <summary>
	/// A column of a data source as the navigator shows it; the navigator's factory creates it.
	/// </summary>
	public interface IColumnObject
	{
	}

	public interface IObjectNavigatorFactory
	{
		ITargetObject CreateTargetObject(string ViewName, string ResourceNameID, string IconID, string SortColumns, string ProjectFilter, string ObjectName);
		IHierarchyObject CreateHierarchyObject(Guid hierarchyID, string name);
		IColumnObject CreateColumnObject(string Name, string ResourceNameID, IObjectDataSource columnSource);
	}

	/// <summary>
	/// Each Write overload has a matching Read overload for the same type, five pairs in all. Read
	/// takes ref, so the caller must pass a definitely assigned variable, which the call may
	/// overwrite.
	/// </summary>
	public interface IDbSerialize
	{
		void Write(short sData);
		void Write(int iData);
		void Write(float fData);
		void Write(double dData);
		void Write(Guid gData);
		void Read(ref short sData);
		void Read(ref int iData);
		void Read(ref float fData);
		void Read(ref double dData);
		void Read(ref Guid dData);
	}

	/// <summary>
	/// The interface is declared internal, so only this assembly can implement or call it.
	/// </summary>
	internal interface IStatusCommunicationCollector
	{
		void RecordStatus(CAttribCommunicationApp attrib, int status);
	}
}
