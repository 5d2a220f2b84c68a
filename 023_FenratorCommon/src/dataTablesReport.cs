/*
 * Builds empty DataTable schemas. Each static method creates a fresh table, adds typed columns in
 * a fixed order and returns it without rows, so callers fill or bind it themselves. Every column
 * is writable and allows repeated values.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Fenrator.Common
{
	public class dataTablesReport
	{
		/// <summary>
		/// Holds no state; the class is used through its static methods.
		/// </summary>
		public dataTablesReport()
		{
		}

		/// <summary>
		/// Returns a table named tbGroups with an Int32 CODE_GR and a String NAME_GR; each call
		/// gives a new, independent table. ReadOnly false and Unique false repeat the DataColumn
		/// defaults.
		/// </summary>
		public static DataTable buildStructOfTbGroup()
		{
			DataTable     tbl = new DataTable("tbGroups");

			DataColumn    col = new DataColumn();
			// Type.GetType resolves a core type from its full name alone, without an assembly
			// name.
			col.DataType = System.Type.GetType("System.Int32");
			col.ColumnName = "CODE_GR";
			col.ReadOnly = false;           
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_GR";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			return tbl;
		}


		/// <summary>
		/// Returns an unnamed table of twelve columns whose ordinals follow the order added, ID at
		/// 0. ID is a String, and no primary key or uniqueness is set. CODE_GR, CODE_SUBGR,
		/// CODE_ASSORTMENT and PNT are Int32, and the rest are String.
		/// </summary>
		public static DataTable buildStructOfTbSelectedGoods()
		{
			DataTable     tbl = new DataTable();

			DataColumn    col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "ID";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Int32");
			// CODE_GR has the same name and Int32 type as in tbGroups, so values from the two
			// tables can be matched.
			col.ColumnName = "CODE_GR";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Int32");
			col.ColumnName = "CODE_SUBGR";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Int32");
			col.ColumnName = "CODE_ASSORTMENT";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_GR";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_SUBGR";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_ASSORTMENT";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.Int32");
			col.ColumnName = "PNT";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_ITEM";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_SORT";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_VLAJN";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			col = new DataColumn();
			col.DataType = System.Type.GetType("System.String");
			col.ColumnName = "NAME_JIRN";
			col.ReadOnly = false;
			col.Unique= false;
			tbl.Columns.Add( col );

			return tbl;
		}
	}
}
