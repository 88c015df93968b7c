/*
 * Holds a relaxation material description: selectors for the library, the method and the standard,
 * the scalar values ro1000, kp, fp and fpk, and two diagrams stored as lists of time pairs. All
 * setters are private, so only code inside this partial class assigns them.
 */
using System;
using System.Collections.Generic;


namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Material_relaxation
        {
            public int type_library { get; private set; }
            public e_method method { get; private set; }
            public int type_standard { get; private set; }
            public double ro1000
            { get; private set; }
            public double kp
            { get; private set; }
            public double fp
            { get; private set; }
            public double fpk
            { get; private set; }
            public List<(double time, double gravity)> relaxation_loss_diagram
            { get; private set; }
            public List<(double time, double relative_decrease_of_stress)> relative_decrease_of_stress_diagram { get; private set; }
        }
    }
}
