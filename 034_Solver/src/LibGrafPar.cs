/*
 * Holds one solver result for one node and parameter kind, and writes it into the results grid,
 * into DataTables and into a ';'-separated CSV line. ManagerData keeps these objects and calls
 * SetHeaderText, AddDataGridViewRow, DataTableCreate, DataTableRowAdd, GetLineHeader and
 * GetLineString on them. GridAddRow, AddRow and SetData keep one grid row per parameter kind,
 * updating that row in place when cell 3 already holds the kind's name. Grid cells are found by
 * eGridViewColumn names, except in ChangeDataGridViewRow, GridAddRow and AddRow, which use fixed
 * indices 3 to 10. SetDataGridViewRow reads and writes the show flags in the shared
 * LibGlob.graf_new.manager_data.arr_par_color, indexed by par, so par must be 0 to 7.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Solver;
using System.Data;

namespace Solver
{
    /// <summary>
    /// Класс Таблица. Это по сути объект parameter.
    /// </summary>
    public class LibGrafPar
    {
        /// <summary>
        /// Set by ManagerData.Add from its running count, so ids start at 1; DataTableRowAdd does
        /// not write it, and an auto-increment id column numbers its rows itself.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Written only to the CSV line; the grid's show checkbox displays the shared flag of par
        /// instead.
        /// </summary>
        public bool show { get; set; }
        public int step { get; set; }
        public int node { get; set; }
        public long incr { get; set; }
        public long iter { get; set; }
        /// <summary>
        /// Kind of parameter as an eVector_u_fi number; used as an index into the eight-entry
        /// arr_par_color and as a key into ManagerData's dictionary, both 0 to 7.
        /// </summary>
        public int par { get; set; }
        /// <summary>
        /// Grid and DataTable show it as E2 text, e.g. 1234.5 becomes 1.23E+003 with the current
        /// culture's separator; the CSV line writes it unrounded.
        /// </summary>
        public float value { get; set; }
        /// <summary>
        /// Shown with N2, two decimals plus group separators of the current culture, e.g. 1234.567
        /// becomes 1,234.57 under an English culture.
        /// </summary>
        public double percent_force { get; set; }
        public bool is_full_load { get; set; }
        public string unit { get; set; }

        #region SetHeaderText()
        /// <summary>
        /// Sets localized header texts for every listed column; the id column keeps its own header.
        /// A name missing from the grid makes Columns[name] return null, and the assignment then
        /// throws.
        /// </summary>
        public void SetHeaderText(DataGridView dataGridView1)
        {
            dataGridView1.Columns[eGridViewColumn.column_step.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0084);
            dataGridView1.Columns[eGridViewColumn.column_show.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0086);
            dataGridView1.Columns[eGridViewColumn.column_node.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0056);
            dataGridView1.Columns[eGridViewColumn.column_incr.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0058);
            dataGridView1.Columns[eGridViewColumn.column_iter.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0059);
            dataGridView1.Columns[eGridViewColumn.column_par.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0088);
            dataGridView1.Columns[eGridViewColumn.column_value.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0087);
            dataGridView1.Columns[eGridViewColumn.column_percent_force.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0085);
            dataGridView1.Columns[eGridViewColumn.column_is_full_load.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0089);
            dataGridView1.Columns[eGridViewColumn.column_unit.ToString()].HeaderText = Solver.LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_Unit);
        }
        #endregion

        #region public AddDataGridViewRow()
        public void AddDataGridViewRow(DataGridView dataGridView1)
        {
            // The heights go on the grid's RowTemplate, so they apply to this row and to every row
            // added later, not to rows already in the grid.
            DataGridViewRow row_template = dataGridView1.RowTemplate;
            Color fore = SystemColors.ControlText;
            Color back = SystemColors.Window;
            row_template.Height = 20;
            row_template.MinimumHeight = 18;
            // Rows.Add(1) returns the index of the new row, which SetDataGridViewRow then fills.
            int count = dataGridView1.Rows.Add(1);
            // Plain system colors; SetForeColor later puts the parameter's color on the row only
            // while it still has these defaults.
            dataGridView1.Rows[count].DefaultCellStyle.ForeColor = fore;
            dataGridView1.Rows[count].DefaultCellStyle.BackColor = back;

            this.SetDataGridViewRow(dataGridView1, count);
        }

        /// <summary>
        /// Fills row n cell by cell, setting each ValueType before the value. ChangeDataGridViewRow
        /// casts the cells back to these types (int for node, long for incr and iter, string for
        /// par, value and percent, bool for is_full_load), so both methods must stay in step.
        /// </summary>
        public void SetDataGridViewRow(DataGridView dataGridView1, int n)
        {
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_id.ToString()].ValueType = typeof(int);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_id.ToString()].Value = this.id;
            // Without the calculation XML, each kind that reaches the grid gets its shared show
            // flag switched on; otherwise the flag is left as it is and only displayed.
            if (Solver.LibGlob.graf_new.manager_data.IsExistFileSolverExeCalculationXml == false)
            {
                Solver.LibGlob.graf_new.manager_data.arr_par_color[this.par].is_show_graph = true;
            }
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_show.ToString()].ValueType = typeof(bool);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_show.ToString()].Value = Solver.LibGlob.graf_new.manager_data.arr_par_color[this.par].is_show_graph;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_step.ToString()].ValueType = typeof(int);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_step.ToString()].Value = this.step;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_node.ToString()].ValueType = typeof(int);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_node.ToString()].Value = this.node;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_incr.ToString()].ValueType = typeof(long);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_incr.ToString()].Value = this.incr;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_iter.ToString()].ValueType = typeof(long);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_iter.ToString()].Value = this.iter;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_par.ToString()].ValueType = typeof(string);
            // The par cell holds the parameter name, not the number; GridAddRow, AddRow and
            // ManagerData.GetValueInt match and parse rows by this text.
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_par.ToString()].Value = LibMyConvert.eVector_u_fi_ToString(this.par);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_value.ToString()].ValueType = typeof(string);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_value.ToString()].Value = this.value.ToString("E2");
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_percent_force.ToString()].ValueType = typeof(string);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_percent_force.ToString()].Value = this.percent_force.ToString("N2");
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_is_full_load.ToString()].ValueType = typeof(bool);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_is_full_load.ToString()].Value = this.is_full_load;
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_unit.ToString()].ValueType = typeof(string);
            dataGridView1.Rows[n].Cells[eGridViewColumn.column_unit.ToString()].Value = this.unit;
        }

        #endregion

        #region GetLineString()
        /// <summary>
        /// One line of the results file: the grid columns in order, separated by ';'.
        /// </summary>
        public string GetLineString()
        {
            // string.Join formats each value with its default ToString, so value is not rounded as
            // it is in the grid and bools appear as True or False; a null unit becomes an empty
            // field.
            return string.Join(";", this.id, this.show, this.step, LibMyConvert.eVector_u_fi_ToString(this.par), this.node, this.incr,
                this.iter, this.value, this.percent_force, this.is_full_load, this.unit);
        }

        /// <summary>
        /// Names of the grid columns without the "column_" prefix, e.g. "ID;SHOW;STEP;...".
        /// </summary>
        public string GetLineHeader()
        {
            // Walks every enum value from 0 up to column_count, so the enum must be numbered
            // without gaps and every name below column_count must start with column_, e.g.
            // column_percent_force gives PERCENT_FORCE.
            string[] names = new string[(int)eGridViewColumn.column_count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = ((eGridViewColumn)i).ToString().Substring("column_".Length).ToUpper();
            }
            return string.Join(";", names);
        }
        #endregion

        #region public DataTableCreate()
        /// <summary>
        /// Adds an Int32 id column that numbers rows by itself from 0 in steps of 1 (the DataColumn
        /// defaults), rejects duplicates and cannot be edited once a row is in the table; this is
        /// why DataTableRowAdd leaves id unset.
        /// </summary>
        void DataTableColumnAddID(DataTable data_table)
        {
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "id";
            column.AutoIncrement = true;
            column.Caption = "ID";
            column.ReadOnly = true;
            column.Unique = true;
            data_table.Columns.Add(column);
        }
        /// <summary>
        /// Every column added here is read-only, so its values can be written only while a row is
        /// still detached, after NewRow and before Rows.Add.
        /// </summary>
        void DataTableColumnAdd(DataTable data_table, string column_name, System.Type data_type, string caption)
        {
            DataColumn column = new DataColumn();
            column.DataType = data_type;
            column.ColumnName = column_name;
            column.AutoIncrement = false;
            column.Caption = caption;
            column.ReadOnly = true;
            column.Unique = false;
            data_table.Columns.Add(column);
        }
        /// <summary>
        /// Schema used by ManagerData.GetDataTable: id plus step, node, incr, iter, par, value,
        /// percent_force and unit, named and captioned by the eGridViewColumn names; show and
        /// is_full_load are left out. value and percent_force are strings, so sorting by them is
        /// textual, e.g. 10.00 sorts before 9.00.
        /// </summary>
        public DataTable DataTableCreate()
        {
            DataTable data_table = new DataTable("graf_par");
            DataTableColumnAddID(data_table);
            DataTableColumnAdd(data_table, eGridViewColumn.column_step.ToString(), typeof(Int32), eGridViewColumn.column_step.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_node.ToString(), typeof(Int32), eGridViewColumn.column_node.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_incr.ToString(), typeof(Int64), eGridViewColumn.column_incr.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_iter.ToString(), typeof(Int64), eGridViewColumn.column_iter.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_par.ToString(), typeof(string), eGridViewColumn.column_par.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_value.ToString(), typeof(string), eGridViewColumn.column_value.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_percent_force.ToString(), typeof(string), eGridViewColumn.column_percent_force.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_unit.ToString(), typeof(string), eGridViewColumn.column_unit.ToString());
            return data_table;
        }
        #endregion

        #region DataTableCreate()
        /// <summary>
        /// Same columns, but id is a plain read-only Int32 without auto-increment or uniqueness, so
        /// ids must be written explicitly, as DataTableRowCopy does; DataTableRowAdd leaves id as
        /// DBNull in such a table.
        /// </summary>
        public DataTable DataTableCreate2()
        {
            DataTable data_table = new DataTable("graf_par");
            DataTableColumnAdd(data_table, "id", typeof(Int32), "id");
            DataTableColumnAdd(data_table, eGridViewColumn.column_step.ToString(), typeof(Int32), eGridViewColumn.column_step.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_node.ToString(), typeof(Int32), eGridViewColumn.column_node.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_incr.ToString(), typeof(Int64), eGridViewColumn.column_incr.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_iter.ToString(), typeof(Int64), eGridViewColumn.column_iter.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_par.ToString(), typeof(string), eGridViewColumn.column_par.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_value.ToString(), typeof(string), eGridViewColumn.column_value.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_percent_force.ToString(), typeof(string), eGridViewColumn.column_percent_force.ToString());
            DataTableColumnAdd(data_table, eGridViewColumn.column_unit.ToString(), typeof(string), eGridViewColumn.column_unit.ToString());
            return data_table;
        }
        #endregion

        #region DataTableRowAdd(data_table)
        /// <summary>
        /// Formats the values as the grid does (par name, E2, N2) and sets them before Rows.Add,
        /// which the read-only columns require; id comes from the table's auto-increment when it
        /// has one.
        /// </summary>
        public void DataTableRowAdd(DataTable data_table)
        {
            DataRow data_row = data_table.NewRow();
            data_row[eGridViewColumn.column_step.ToString()] = this.step;
            data_row[eGridViewColumn.column_node.ToString()] = this.node;
            data_row[eGridViewColumn.column_incr.ToString()] = this.incr;
            data_row[eGridViewColumn.column_iter.ToString()] = this.iter;
            data_row[eGridViewColumn.column_par.ToString()] = LibMyConvert.eVector_u_fi_ToString(this.par);
            data_row[eGridViewColumn.column_value.ToString()] = this.value.ToString("E2");
            data_row[eGridViewColumn.column_percent_force.ToString()] = this.percent_force.ToString("N2");
            data_row[eGridViewColumn.column_unit.ToString()] = this.unit;
            data_table.Rows.Add(data_row);
        }
        #endregion

        #region DataTableRowCopy(data_table)
        /// <summary>
        /// Copies id and every data column by name, so both rows need those columns, e.g. rows from
        /// DataTableCreate2. Because the columns are read-only, t must still be detached. Returns t
        /// itself.
        /// </summary>
        public DataRow DataTableRowCopy(DataRow s, DataRow t)
        {
            // Скопировать из DataRow s в DataRow t.
            t["id"] = s["id"];
            t[eGridViewColumn.column_step.ToString()] = s[eGridViewColumn.column_step.ToString()];
            t[eGridViewColumn.column_node.ToString()] = s[eGridViewColumn.column_node.ToString()];
            t[eGridViewColumn.column_incr.ToString()] = s[eGridViewColumn.column_incr.ToString()];
            t[eGridViewColumn.column_iter.ToString()] = s[eGridViewColumn.column_iter.ToString()];
            t[eGridViewColumn.column_par.ToString()] = s[eGridViewColumn.column_par.ToString()];
            t[eGridViewColumn.column_value.ToString()] = s[eGridViewColumn.column_value.ToString()];
            t[eGridViewColumn.column_percent_force.ToString()] = s[eGridViewColumn.column_percent_force.ToString()];
            t[eGridViewColumn.column_unit.ToString()] = s[eGridViewColumn.column_unit.ToString()];
            return t;
        }
        #endregion

        #region GridAddRow()
        /// <summary>
        /// Updates an existing row n in place through fixed indices 3 to 10, in the order
        /// GetLineString writes them (par, node, incr, iter, value, percent, is_full_load, unit);
        /// the id, show and step cells are left alone.
        /// </summary>
        public void ChangeDataGridViewRow(DataGridView dataGridView1, int n, string GRAPH_UNIT_U_NAME, string GRAPH_UNIT_FI_NAME)
        {
            string str_par = LibMyConvert.eVector_u_fi_ToString(this.par); //  px/Fx/py/Fy
            string str_value = this.value.ToString("E2");
            eParameter u_fi = LibMyConvert.GetTypParameter(LibMyConvert.ToEnum<eVector_u_fi>(str_par));
            switch (u_fi)
            {
                case eParameter.u:
                    break;
                case eParameter.fi:
                    break;
            }
            string percent = this.percent_force.ToString("N2");

            #region проверки для ускорения работы если ничего не изменяется
            // Each cell is written only when its value differs. The casts unbox the values
            // SetDataGridViewRow stored, so row n must have been filled by it; a null or
            // differently typed cell makes the cast throw.
            if ((int)dataGridView1.Rows[n].Cells[4].Value != this.node)
            {
                dataGridView1.Rows[n].Cells[4].Value = this.node;
            }
            if ((long)dataGridView1.Rows[n].Cells[5].Value != this.incr)
            {
                dataGridView1.Rows[n].Cells[5].Value = this.incr;
            }
            if ((long)dataGridView1.Rows[n].Cells[6].Value != this.iter)
            {
                dataGridView1.Rows[n].Cells[6].Value = this.iter;
            }
            // Both sides are typed string here, so != compares content, not references.
            if ((string)dataGridView1.Rows[n].Cells[3].Value != str_par)
            {
                dataGridView1.Rows[n].Cells[3].Value = str_par;
            }
            if ((string)dataGridView1.Rows[n].Cells[7].Value != str_value)
            {
                dataGridView1.Rows[n].Cells[7].Value = str_value;
            }
            if ((string)dataGridView1.Rows[n].Cells[8].Value != percent)
            {
                dataGridView1.Rows[n].Cells[8].Value = percent;
            }
            if ((bool)dataGridView1.Rows[n].Cells[9].Value != this.is_full_load)
            {
                dataGridView1.Rows[n].Cells[9].Value = this.is_full_load;
            }
            if ((string)dataGridView1.Rows[n].Cells[10].Value != this.unit)
            {
                dataGridView1.Rows[n].Cells[10].Value = this.unit;
            }
            #endregion
        }
        /// <summary>
        /// Keeps one row per parameter kind: the first row whose cell 3 holds this par's name is
        /// updated in place, otherwise a new row is appended. Example: with rows for ux and uy, a
        /// new ux result rewrites the ux row and the grid stays at two rows.
        /// </summary>
        public void GridAddRow(DataGridView dataGridView1, string GRAPH_UNIT_U_NAME, string GRAPH_UNIT_FI_NAME)
        {
            for (int n = 0; n < dataGridView1.Rows.Count; n++)
            {
                if ((string)dataGridView1.Rows[n].Cells[3].Value == LibMyConvert.eVector_u_fi_ToString(this.par))
                {
                    this.ChangeDataGridViewRow(dataGridView1, n, GRAPH_UNIT_U_NAME, GRAPH_UNIT_FI_NAME);
                    return;
                }
            }
            this.AddDataGridViewRow(dataGridView1);
        }
        /// <summary>
        /// Same lookup as GridAddRow. When Count is 0 and a row was appended, row 0 is deselected;
        /// an in-place update returns before that step.
        /// </summary>
        public void AddRow(DataGridView dataGridView1, int Count, string GRAPH_UNIT_U_NAME, string GRAPH_UNIT_FI_NAME)
        {
            // Проверяем есть ли похожие parameters уже. Если есть то заменяем.Если нету, то добавляем.
            for (int n = 0; n < dataGridView1.Rows.Count; n++)
            {
                if ((string)dataGridView1.Rows[n].Cells[3].Value == LibMyConvert.eVector_u_fi_ToString(this.par))
                {
                    this.ChangeDataGridViewRow(dataGridView1, n, GRAPH_UNIT_U_NAME, GRAPH_UNIT_FI_NAME);
                    return;
                }
            }
            this.AddDataGridViewRow(dataGridView1);
            // Выбор первой строки не происходит.
            if (Count == 0)
            {
                dataGridView1.Rows[0].Selected = false;
            }
        }
        /// <summary>
        /// Count 0 starts over: all rows are removed and the headers are set before the row is
        /// added. Headers are set only on this path, so the first call must pass 0.
        /// </summary>
        public void SetData(DataGridView dataGridView1, int Count, string GRAPH_UNIT_U_NAME, string GRAPH_UNIT_FI_NAME)
        {
            if (Count == 0)
            {
                dataGridView1.Rows.Clear();
                this.SetHeaderText(dataGridView1);
            }
            this.AddRow(dataGridView1, Count, GRAPH_UNIT_U_NAME, GRAPH_UNIT_FI_NAME);
        }
        #endregion
    }
}
