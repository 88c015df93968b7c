/*
 * Builds the settings of a linear stability analysis from its XML record. The eigenvalue method,
 * the stress matrix type and the eigenvalue count are converted in every case. Each optional value
 * is copied only when the record flags it as specified; otherwise it keeps null, false or its enum
 * default. GetResultExt gives a fixed result extension.
 */
using System;
using verM = SolverMi.XML;


namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class LinearStabilityAnalysis : AnalysisSettings
        {       
            public eigenvalue_method method { get; private set; }
            public stress_matrix_type stress_mtrx_type { get; private set; }
            public int number_of_eigenvalues { get; private set; }
            public double? min_eps { get; private set; }
            public bool stress_stiffening { get; private set; }
            public double? shift { get; private set; }
            public bool instability_detection { get; private set; }
            public plate_theory plate_theory { get; protected set; }

            public LinearStabilityAnalysis(verM.linear_stability sa, int index) : base(sa, index)
            {
                this.method = CreateEigenvalueMethod(sa.method);
                // checked makes a value outside the int range throw an OverflowException instead
                // of wrapping around.
                this.number_of_eigenvalues = checked((int)sa.number_of_eigenvalues);
                this.stress_mtrx_type = CreateStressMtrx(sa.stress_matrix);
                                
                // Each *Specified flag tells whether the optional XML value was present; without
                // it the property keeps its default.
                if (sa.minimum_initial_strain_for_cable_membraneSpecified) this.min_eps = sa.minimum_initial_strain_for_cable_membrane;
                if (sa.consider_favourable_effect_due_to_tensionSpecified) this.stress_stiffening = sa.consider_favourable_effect_due_to_tension;
                if (sa.eigenvectors_beyond_critical_load_factorSpecified) this.shift = sa.eigenvectors_beyond_critical_load_factor;
                if (sa.no_loading_for_instability_checkSpecified) this.instability_detection = sa.no_loading_for_instability_check;
                if (sa.plate_bending_theorySpecified) this.plate_theory = ConvertPlateTheory(sa.plate_bending_theory);

            }

            public string GetResultExt()
            {
                return "RS";
            }
        }
  
    }
}
