/*
 * Builds a physical line from its XML record. It keeps the given physical properties and the
 * record's thickness. The optional initial strain and each referenced line id are resolved to
 * objects through the section geometry.
 */
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        // A1.11.2 CLASS: PHYSICAL LINE
        public partial class PhysicalLine
        {
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public InitialStrain initial_strain { get; private set; }
            public List<Line> lines { get; private set; } = new();
            public double thickness { get; private set; } = double.NaN;
            public PhysicalLine(ref physical_line PL, Sections.PhysicalProperties physical_properties, Section_geometry VDGS, int index)
            {
                this.id = (int)PL.id;
                this.ix = index;
                this.physical_properties = physical_properties;
                if (PL.initial_strainSpecified)
                    this.initial_strain = VDGS.InitialStrainById((int)PL.initial_strain);
                for (int i = 0; i < PL.lines.Length; i++)
                    this.lines.Add(VDGS.LineById((int)PL.lines[i]));
                // thickness
                this.thickness = PL.thickness;
            }
            /// <summary>
            /// Replaces the list reference outright, so later changes to the passed list show up
            /// here.
            /// </summary>
            public void SetLines(List<Line> lines)
            {
                this.lines = lines;
            }
        }//class
    }//partial
}
