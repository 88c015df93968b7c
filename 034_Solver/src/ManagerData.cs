/*
 * Collects every solver result in one global list and also, per parameter kind, in eight
 * ManagerPar objects, while tracking an x count and the largest u-type and fi-type values for the
 * graph axes. ParColor keeps, for each of the eight kinds, its color and a show flag that the grid
 * checkboxes, the DataTable export and LibGrafPar read and write. Results enter through Add, which
 * numbers them and updates the axis maxima. ToDataGridView and GetDataTable then read the global
 * list for the kinds whose flag is set, and SaveToCvs writes all of it. SetForeColor copies the
 * flags from the grid checkboxes and recolors rows. Kinds serve as array indices and dictionary
 * keys 0 to 7, matching the eVector_u_fi casts in GetArrParColor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using Solver;
using System.Data;
using System.IO;

namespace Solver
{
    /// <summary>
    /// Display state of one kind: the color is derived from the kind through GetColor and never
    /// stored, and text_box starts as null.
    /// </summary>
    public class ParColor
    {
        public eVector_u_fi par { get; set; }
        /// <summary>
        /// Always the back color of par.
        /// </summary>
        public Color color
        {
            get
            {
                return GetColor((eVector_u_fi)par, eColorBackFore.back);
            }
        }
        public bool is_show_graph { get; set; }
        public TextBox text_box { get; set; }
        /// <summary>
        /// Group (u or fi) of par, computed once in the constructor; IsShowGraph filters on it.
        /// </summary>
        public eParameter typ_parameter { get; set; }

        public ParColor(eVector_u_fi p_par, bool p_show)
        {
            this.par = p_par;
            this.is_show_graph = p_show;
            this.text_box = null;
            this.typ_parameter = LibMyConvert.GetTypParameter(this.par);
        }
        /// <summary>
        /// A BackFore other than back or fore returns SystemColors.ControlText.
        /// </summary>
        public Color GetColor(eVector_u_fi n, eColorBackFore BackFore)
        {
            Color color = SystemColors.ControlText;
            switch (BackFore)
            {
                case eColorBackFore.back:
                    color = GetBackColor(n);
                    break;
                case eColorBackFore.fore:
                    color = GetForeColor(n);
                    break;
            }
            return color;
        }
        /// <summary>
        /// A kind outside the eight cases keeps the starting color, which is the same as the back
        /// color of u.
        /// </summary>
        public Color GetForeColor(eVector_u_fi n)
        {
            Color color = Color.FromArgb(0xFF, 0xC0, 0xC0);
            switch (n)
            {
                case eVector_u_fi.u:
                    color = Color.Blue;
                    break;
                case eVector_u_fi.ux:
                    color = Color.Red;
                    break;
                case eVector_u_fi.uy:
                    color = Color.Green;
                    break;
                case eVector_u_fi.uz:
                    color = Color.FromArgb(0xC0, 0xFF, 0xC0);
                    break;
                case eVector_u_fi.fi:
                    color = Color.FromArgb(0xC0, 0xFF, 0xFF);
                    break;
                case eVector_u_fi.fix:
                    color = Color.FromArgb(0xC0, 0xC0, 0xFF);
                    break;
                case eVector_u_fi.fiy:
                    color = Color.FromArgb(0xFF, 0xC0, 0xFF);
                    break;
                case eVector_u_fi.fiz:
                    color = Color.FromArgb(0xE0, 0xE0, 0xE0);
                    break;
            }
            return color;
        }
        /// <summary>
        /// A kind outside the eight cases gets Black.
        /// </summary>
        public Color GetBackColor(eVector_u_fi n)
        {
            Color color = Color.Black;
            switch (n)
            {
                case eVector_u_fi.u:
                    color = Color.FromArgb(0xFF, 0xC0, 0xC0);
                    break;
                case eVector_u_fi.ux:
                    color = Color.FromArgb(0xFF, 0xE0, 0xC0);
                    break;
                case eVector_u_fi.uy:
                    color = Color.FromArgb(0xFF, 0xFF, 0xC0);
                    break;
                case eVector_u_fi.uz:
                    color = Color.FromArgb(0xC0, 0xFF, 0xC0);
                    break;
                case eVector_u_fi.fi:
                    color = Color.FromArgb(0xC0, 0xFF, 0xFF);
                    break;
                case eVector_u_fi.fix:
                    color = Color.FromArgb(0xC0, 0xC0, 0xFF);
                    break;
                case eVector_u_fi.fiy:
                    color = Color.FromArgb(0xFF, 0xC0, 0xFF);
                    break;
                case eVector_u_fi.fiz:
                    color = Color.FromArgb(0xE0, 0xE0, 0xE0);
                    break;
            }
            return color;
        }
    }
    /// <summary>
    /// Класс объект, который управляет всеми парамарметрами.
    /// </summary>
    public class ManagerData
    {
        /// <summary>
        /// One ManagerPar per kind with keys 0 to 7, created in the constructor; a par outside that
        /// range makes the indexer throw KeyNotFoundException.
        /// </summary>
        public Dictionary<int, ManagerPar> dictionary_manager_par { get; set; }
        /// <summary>
        /// Number of results added so far, which is also the last id handed out.
        /// </summary>
        public int count_all { get; set; }
        /// <summary>
        /// Eight entries indexed by par; their is_show_graph flags decide which kinds reach the
        /// grid and the DataTable.
        /// </summary>
        public ParColor[] arr_par_color { get; set; }
        public List<LibGrafPar> list_par_glob { get; set; } // Лист всех parameter. На него будет ссылаться Грид.
        /// <summary>
        /// Entry count of the kind added most recently, including the seed entry each ManagerPar
        /// starts with; it is overwritten on every Add rather than kept as a maximum.
        /// </summary>
        public int max_axis_x { get; set; }
        /// <summary>
        /// Largest value seen among u, ux, uy and uz; it starts at 0, so negative values never
        /// change it. max_axis_y_fi does the same for the fi kinds.
        /// </summary>
        public float max_axis_y_u { get; set; }
        public float max_axis_y_fi { get; set; }
        /// <summary>
        /// Starts false; while it is false, LibGrafPar.SetDataGridViewRow switches on the show flag
        /// of each kind it writes.
        /// </summary>
        public bool IsExistFileSolverExeCalculationXml { get; set; }

        public ManagerData()
        {
            this.IsExistFileSolverExeCalculationXml = false;
            this.list_par_glob = new List<LibGrafPar>();
            this.dictionary_manager_par = new Dictionary<int, ManagerPar>();
            // Each ManagerPar already holds one zero-valued seed entry, so each kind's count
            // starts at 1.
            for (int n = 0; n < 8; n++)
            {
                this.dictionary_manager_par.Add(n, new ManagerPar(n));
            }
            this.arr_par_color = GetArrParColor();

            this.max_axis_x = 0;
            this.max_axis_y_u = 0;
            this.max_axis_y_fi = 0;
            this.count_all = 0;
        }

        /// <summary>
        /// A copy of the eight show flags; writing to it does not change arr_par_color.
        /// </summary>
        public bool[] GetArrShowGraph()
        {
            bool[] arr = new bool[8];
            for (int n = 0; n < this.arr_par_color.Length; n++)
            {
                arr[n] = this.arr_par_color[n].is_show_graph;
            }
            return arr;
        }

        private ParColor[] GetArrParColor()
        {
            ParColor[] arr = new ParColor[8];
            for (int n = 0; n < arr.Length; n++)
            {
                arr[n] = new ParColor((eVector_u_fi)n, false);
            }
            return arr;
        }

        /// <summary>
        /// True when at least one kind of the given group is switched on; e.g. with only fiy on, fi
        /// gives true and u gives false.
        /// </summary>
        public bool IsShowGraph(eParameter u_fi)
        {
            for (int n = 0; n < this.arr_par_color.Length; n++)
            {
                if (this.arr_par_color[n].is_show_graph == true && this.arr_par_color[n].typ_parameter == u_fi)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Full history of one kind, seed entry first; the list itself is returned, not a copy.
        /// </summary>
        public List<LibGrafPar> GetListPar(int par)
        {
            return this.dictionary_manager_par[par].list_par;
        }
        /// <summary>
        /// The last two entries added for that kind, older first, as kept by ManagerPar.Add.
        /// </summary>
        public List<LibGrafPar> GetListPar2(int par)
        {
            return this.dictionary_manager_par[par].list_par_2;
        }
        /// <summary>
        /// Rebuilds the grid from the global list: headers come from the first result, then one row
        /// is added per result whose kind is switched on, so one kind can fill many rows, unlike
        /// GridAddRow. An empty list leaves a cleared grid with the headers unchanged.
        /// </summary>
        public void ToDataGridView(DataGridView data_grid_view)
        {
            data_grid_view.Rows.Clear();
            bool p = true;
            foreach (LibGrafPar graf_par in this.list_par_glob)
            {
                if (p == true)
                {
                    graf_par.SetHeaderText(data_grid_view);
                }
                p = false;
                if (this.arr_par_color[graf_par.par].is_show_graph == true)
                {
                    graf_par.AddDataGridViewRow(data_grid_view);
                }
            }
        }
        /// <summary>
        /// Reads a checkbox cell. While the grid's current cell holds an uncommitted edit, the
        /// edited value is used, so a click that is not yet committed already counts. DBNull, a
        /// non-Boolean formatted type or any exception gives false, and an exception is also shown
        /// to the user.
        /// </summary>
        bool GetValueBool(DataGridViewCheckBoxCell cell, DataGridView DataGridView1)
        {
            bool value = false;
            try
            {
                if (Convert.DBNull.Equals(cell))
                {
                    return false; // OK
                }
                if (Convert.DBNull.Equals(cell.Value))
                {
                    return false; // OK
                }
                // cell.Value isnot null
                if (cell.FormattedValueType == System.Type.GetType("System.Boolean"))
                {
                    if (DataGridView1.IsCurrentCellDirty)
                    {
                        value = (bool)cell.EditedFormattedValue;
                    }
                    else
                    {
                        value = (bool)cell.FormattedValue;
                    }
                }
            }
            catch (System.Exception e)
            {
                Solver.LibGlob.MessageBoxShowException(e);
                value = false;
            }
            return value;
        }
        /// <summary>
        /// Turns the par name in a text cell back into its eVector_u_fi number through ToEnum.
        /// DBNull, a non-string formatted type or a failed conversion gives 0, which callers then
        /// use as the kind index.
        /// </summary>
        int GetValueInt(DataGridViewTextBoxCell cell, DataGridView DataGridView1)
        {
            int value = 0;
            try
            {
                if (Convert.DBNull.Equals(cell))
                {
                    return 0; // OK
                }
                if (Convert.DBNull.Equals(cell.Value))
                {
                    return 0; // OK
                }
                // cell.Value isnot null
                if (cell.FormattedValueType == System.Type.GetType("System.String"))
                {
                    if (DataGridView1.IsCurrentCellDirty)
                    {
                        value = (int)LibMyConvert.ToEnum<eVector_u_fi>((string)cell.EditedFormattedValue);
                    }
                    else
                    {
                        value = (int)LibMyConvert.ToEnum<eVector_u_fi>((string)cell.FormattedValue);
                    }
                }
            }
            catch (System.Exception e)
            {
                Solver.LibGlob.MessageBoxShowException(e);
                value = 0;
            }
            return value;
        }
        /// <summary>
        /// For each row whose checkbox is clear, switches that kind's show flag off and resets the
        /// row to the given colors, assigning a color only when it differs. Column 1 must hold
        /// checkbox cells and column 3 text cells, or the casts throw InvalidCastException.
        /// </summary>
        public void SetUnSelectColor(DataGridView dataGridView1, Color unselect_fore_color, Color unselect_back_color)
        {
            DataGridViewRow row;
            DataGridViewCheckBoxCell cell_bool_par;
            DataGridViewTextBoxCell cell_int_par;
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                row = dataGridView1.Rows[j];
                cell_bool_par = (DataGridViewCheckBoxCell)row.Cells[1];
                cell_int_par = (DataGridViewTextBoxCell)row.Cells[3];

                if (this.GetValueBool(cell_bool_par, dataGridView1) == false)
                {
                    // checkbox не установлен.
                    int par = this.GetValueInt(cell_int_par, dataGridView1);
                    this.arr_par_color[par].is_show_graph = false;

                    if (row.DefaultCellStyle.ForeColor != unselect_fore_color)
                    {
                        row.DefaultCellStyle.ForeColor = unselect_fore_color;
                    }
                    if (row.DefaultCellStyle.BackColor != unselect_back_color)
                    {
                        row.DefaultCellStyle.BackColor = unselect_back_color;
                    }
                }
            }
        }

        #region SetForeColor
        /// <summary>
        /// Copies the show flags from all checkboxes in two passes: unchecked rows are reset first,
        /// then checked rows get their kind's color. The color is applied only where the row still
        /// has the default from the first pass or from AddDataGridViewRow, so colors the user set
        /// are kept. Example: a checked ux row with a Window background gets the ux color, while
        /// one the user made yellow stays yellow.
        /// </summary>
        public void SetForeColor(DataGridView dataGridView1, eColorBackFore BackFore)
        {
            DataGridViewRow row;
            DataGridViewCheckBoxCell cell_bool_par;
            DataGridViewTextBoxCell cell_int_par;

            Color unselect_fore_color = SystemColors.ControlText;
            Color unselect_back_color = SystemColors.Window;
            SetUnSelectColor(dataGridView1, unselect_fore_color, unselect_back_color);

            Color color;
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                row = dataGridView1.Rows[j];
                cell_bool_par = (DataGridViewCheckBoxCell)row.Cells[1];
                cell_int_par = (DataGridViewTextBoxCell)row.Cells[3];
                if (this.GetValueBool(cell_bool_par, dataGridView1) == true)
                {
                    // checkbox установлен. Подсветка строки акт ивна
                    int par = this.GetValueInt(cell_int_par, dataGridView1);
                    color = this.arr_par_color[par].color;
                    this.arr_par_color[par].is_show_graph = true;

                    // устанавливаем цвета еции только если они не установлены.
                    // которые установил пользователь не трогаем.
                    switch (BackFore)
                    {
                        case eColorBackFore.back:
                            if (row.DefaultCellStyle.BackColor == unselect_back_color)
                            {
                                row.DefaultCellStyle.BackColor = color;
                            }
                            break;
                        case eColorBackFore.fore:
                            if (row.DefaultCellStyle.ForeColor == unselect_fore_color)
                            {
                                row.DefaultCellStyle.ForeColor = color;
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region IsParametr()
        /// <summary>
        /// Linear search over all results; true as soon as one has this kind.
        /// </summary>
        public bool IsParametr(int p_par)
        {
            foreach (LibGrafPar graf_par in this.list_par_glob)
            {
                if (graf_par.par == p_par)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region .DataTableCreate()
        /// <summary>
        /// The schema comes from the first result, because DataTableCreate reads no instance data,
        /// and rows are added only for kinds that are switched on. With no results, a blank
        /// LibGrafPar supplies the same empty schema, so callers always get the columns.
        /// </summary>
        public System.Data.DataTable GetDataTable()
        {
            System.Data.DataTable data_table = null;
            foreach (LibGrafPar graf_par in this.list_par_glob)
            {
                if (data_table == null)
                {
                    data_table = graf_par.DataTableCreate();
                }
                if (this.arr_par_color[graf_par.par].is_show_graph == true)
                {
                    graf_par.DataTableRowAdd(data_table);
                }
            }
            if (data_table == null)
            {
                LibGrafPar graf_par = new LibGrafPar();
                data_table = graf_par.DataTableCreate();
            }
            return data_table;
        }
        #endregion

        #region Add()
        /// <summary>
        /// Добавление нового parameter. 
        /// Данный метод должен быть проинициализирован только после инициализации всех массивов
        /// </summary>
        /// <param name="data"></param>
        public void Add(LibGrafPar data)
        {
            // Incremented before use, so the first result gets id 1.
            this.count_all++;
            data.id = this.count_all;
            // все прпии будут ссылаться в грид.
            this.list_par_glob.Add(data);

            // ManagerPar.Add returns the running maximum of this kind. Example: a first ux result
            // of 2.5 after the 0 seed returns 2.5, which raises max_axis_y_u from 0 to 2.5 and
            // sets max_axis_x to 2.
            float value_max = this.dictionary_manager_par[data.par].Add(data);
            this.max_axis_x = this.dictionary_manager_par[data.par].count;
            // A kind outside the eight cases changes neither y maximum.
            switch ((eVector_u_fi)data.par)
            {
                case eVector_u_fi.u:
                case eVector_u_fi.ux:
                case eVector_u_fi.uy:
                case eVector_u_fi.uz:
                if (this.max_axis_y_u < value_max)
                {
                    this.max_axis_y_u = value_max;
                }
                break;
                case eVector_u_fi.fi:
                case eVector_u_fi.fix:
                case eVector_u_fi.fiy:
                case eVector_u_fi.fiz:
                if (this.max_axis_y_fi < value_max)
                {
                    this.max_axis_y_fi = value_max;
                }
                break;
            }
        }
        #endregion

        #region SelectDistinct()
        /// <summary>
        /// Пример. SelectDistinct("NamesTable", "Names" );
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        // Добавить Таблицу(TableName) и поле(FieldName), по которому идёт выборка
        private bool ColumnEqual(Object A, Object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.
            // Note: If your DataTable contains object fields, then you must extend this
            // function to handle them in a meaningful way if you intend to group on them.

            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;
            // A is never null here, because SelectDistinct calls this only after LastValue has
            // been set.
            return (A.Equals(B));  // value type standard comparison
        }

        /// <summary>
        /// Returns a one-column table of the distinct values of FieldName in ascending order. It
        /// reads the global manager_data's GetDataTable rather than this instance, so only kinds
        /// that are switched on count. FieldName must be a column name such as column_par;
        /// otherwise Columns[FieldName] is null and the call throws.
        /// </summary>
        public System.Data.DataTable SelectDistinct(string TableName, string FieldName)
        {
            System.Data.DataTable table = new DataTable(TableName);

            System.Data.DataTable data_table = Solver.LibGlob.graf_new.manager_data.GetDataTable();

            table.Columns.Add(FieldName, data_table.Columns[FieldName].DataType);

            Object LastValue = null;

            // Sorting puts equal values side by side, so comparing each value with the previous
            // one is enough. Example: ux, u, ux sorts to u, ux, ux and yields u and ux; string
            // columns sort as text.
            DataRow[] dr = data_table.Select("", FieldName);

            foreach (DataRow dataRow in dr)
            {
                // LastValue is null only before the first row, so the first value is always taken;
                // DBNull is not null and goes through ColumnEqual.
                if (LastValue == null || !(ColumnEqual(LastValue, dataRow[FieldName])))
                {
                    LastValue = dataRow[FieldName];
                    table.Rows.Add(new object[] { LastValue });
                }
            }
            return table;
        }
 #endregion

        #region SaveToCvs()
        /// <summary>
        /// Writes every result, a header line first, to the next free "&lt;name&gt;.csv_N" of the
        /// run's folder (the current one while the module runs); nothing is written without results.
        /// </summary>
        public void SaveToCvs()
        {
            if (this.list_par_glob.Count == 0)
            {
                return;
            }
            // Counts every *.csv_* file in the current directory, whatever its base name; with two
            // such files the new one ends in .csv_3.
            int count = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.csv_*").Length;
            List<string> lines = new List<string>();
            lines.Add(this.list_par_glob[0].GetLineHeader());
            foreach (LibGrafPar graf_par in this.list_par_glob)
            {
                lines.Add(graf_par.GetLineString());
            }
            // File.WriteAllLines replaces any file that already has this name.
            File.WriteAllLines(Solver.LibGlob.data_ee.name + ".csv_" + (count + 1).ToString(), lines);
        }

        /// <summary>
        /// Nothing is dropped: the graph and table windows still show the results after the run,
        /// and a new batch of results gets a new ManagerData.
        /// </summary>
        public void DataClean()
        {
        }
        #endregion
    }
}
