/*
 * Holds the shared state of one calculation: the active form, a Fortran module prepared by the
 * constructor, the calculation and dialog states, and a flag for a raised exception.
 */
using static SolverM.Worker.LibGlob;
using Solver;

namespace SolverM.Worker
{
    public class LibCalculactionData
    {
        public object form_active { get; set; }
        public LibFortranModul fortran_modul { get; set; }
        public LibCalcState actual_state { get; set; }
        public LibDialogState dialog_state { get; set; }
        public bool IsException { get; set; } // Pokud nasta v jakékoliv sekci chyba, vypite, pak nemuzu zobrazovat dalsi hlaseni.        

        public LibCalculactionData()
        {
            IsException = false;
            fortran_modul = new LibFortranModul();
            fortran_modul.SetFortranModul();
            form_active = null;
        }

        /// <summary>
        /// Init only stores the form; until it is called, form_active stays null as set by the
        /// constructor.
        /// </summary>
        public void Init(object p_form_active)
        {
            form_active = p_form_active;
        }
    }
}
