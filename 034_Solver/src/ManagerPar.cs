/*
 * Keeps the results of one parameter kind for ManagerData: the full list, the last two entries for
 * graphs, and the running maximum value. Each instance starts with a seed entry of this kind and
 * value 0, so count is at least 1 and value_max at least 0.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Solver;

namespace Solver
{
    /// <summary>
    /// Управляет списком парамеров одного типа.Лист parameters отдается в Грид. (dataGridView1)
    /// </summary>
    public class ManagerPar
    {
        public List<LibGrafPar> list_par { get; set; }
        public List<LibGrafPar> list_par_2 { get; set; }
        public int par { get; set; }
        public int count { get; set; }
        public float value_max { get; set; }
        public LibGrafPar graf_par_before { get; set; }
        public LibGrafPar graf_par_last { get; set; }

        public ManagerPar(int p_par)
        {
            this.par = p_par;
            this.count = 0;
            this.value_max = 0;
            this.list_par = new List<LibGrafPar>();
            this.list_par_2 = new List<LibGrafPar>(); // последний эелменты.лист для графиков
            this.graf_par_before = null;
            this.graf_par_last = null;
            // Two blanks go in first so that Add can always shift index 1 into index 0.
            this.list_par_2.Add(new LibGrafPar());
            this.list_par_2.Add(new LibGrafPar());
            LibGrafPar lgp = new LibGrafPar();
            lgp.par = this.par;
            this.Add(lgp);
        }

        /// <summary>
        /// Shifts the pair of latest entries: after adding a, b and c, list_par_2 and before/last
        /// hold b and c.
        /// </summary>
        public float Add(LibGrafPar data)
        {
            this.list_par_2[0] = this.list_par_2[1];
            this.list_par_2[1] = data;
            this.graf_par_before = this.graf_par_last;
            this.graf_par_last = data;
            // обычный лист
            this.list_par.Add(data);
            this.count = this.list_par.Count;
            if (this.value_max < data.value)
            {
                this.value_max = data.value;
            }
            return this.value_max;
        }
    }
}
