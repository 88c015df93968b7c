namespace SolverM.Worker
{
    /// <summary>One eigenvalue of the dynamic information: its number, frequency and period (1/frequency, 0 for a zero frequency).</summary>
    public class LibDynInfoData
    {
        public int vlastni_cislo_c { get; set; }
        public double frekvence { get; set; }
        public double vlastni_perioda { get; set; }
        public bool je_definovano { get; set; }

        public LibDynInfoData(int p_vlastni_cislo_c, double p_frekvence, bool p_je_definovano)
        {
            vlastni_cislo_c = p_vlastni_cislo_c;
            frekvence = p_frekvence;
            vlastni_perioda = frekvence != 0.0 ? 1 / frekvence : 0;
            je_definovano = p_je_definovano;
        }
    }
}
