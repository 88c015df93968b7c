/*
 * Builds a physical surface from its XML record. It resolves the optional initial strain and each
 * referenced surface id through the section geometry, keeps the given physical properties and
 * takes a user drying perimeter only when one is specified.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        // A1.11.1 CLASS: PHYSICAL SURFACE
        public class PhysicalSurface
        {
            
            public int id { get; private set; }
            public int ix { get; private set; }
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public InitialStrain initial_strain { get; private set; }
            public List<Surface> surfaces { get; private set; } = new();
            public double drying_perimetr_user { get; private set; } = double.NaN;
            public PhysicalSurface(ref physical_surface PS, Sections.PhysicalProperties physical_properties, Section_geometry VDGS, int index)
            {
                this.id = (int)PS.id;
                this.ix = index;
                this.physical_properties = physical_properties;
                // Without a specified initial strain the property stays null.
                if (PS.initial_strainSpecified)
                    this.initial_strain = VDGS.InitialStrainById((int)PS.initial_strain);
                // Surfaces are appended in the order the record lists their ids.
                for (int i = 0; i < PS.surfaces.Length; i++)
                    this.surfaces.Add(VDGS.SurfaceById((int)PS.surfaces[i]));
                // drying_perimeter
                if (PS.drying_perimeterSpecified)
                    this.drying_perimetr_user = PS.drying_perimeter;
            }
            /// <summary>
            /// Swaps in the caller's list by reference rather than copying it.
            /// </summary>
            public void SetSurfaces(List<Surface> surfaces)
            {
                this.surfaces = surfaces;
            }
        }//class
    }//partial
}
