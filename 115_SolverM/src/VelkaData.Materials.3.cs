using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>How the stiffness of member sections is found: from the precalculated section values, or from the fibres of the section geometry, linear or nonlinear (the engine's material library).</summary>
        public enum e_section_method
        {
            None = 0,
            PrecalculatedSection = None,
            Linear = 1,
            PnLin = 2,
        }

        public partial class Materials
        {
            /// <summary>The method the input names for all member sections; None where it names none.</summary>
            public static e_section_method Convert(bool specified, SolverMi.XML.member_section_method method)
                => !specified ? e_section_method.None : method == SolverMi.XML.member_section_method.PnLin ? e_section_method.PnLin : e_section_method.Linear;

            /// <summary>Sets the method for all member sections when one is named.</summary>
            public void ModifyMemberSectionMethodTypeGlobally(e_section_method method)
            {
                if (method != e_section_method.None) Section_method = method;
            }

            /// <summary>A section geometry with fibres of this material: nonlinear when the material needs the engine's material library, else linear (unless already nonlinear).</summary>
            public void member_section_type_method(int material_id, bool phase_section)
            {
                if (material_FemPnLin.Contains(material_id)) Section_method = e_section_method.PnLin;
                else if (Section_method == e_section_method.None) Section_method = e_section_method.Linear;
            }

            /// <summary>The tag the .PRO PHYSICAL line takes for the member section method.</summary>
            public string member_section_method_type() => Section_method switch
            {
                e_section_method.PnLin => "[PNLIN]",
                e_section_method.Linear => "[LINEAR]",
                _ => string.Empty,
            };

            /// <summary>Whether a material is a woven membrane whose microstructure (RVE) the engine models.</summary>
            public bool IsMaterialRVE() => material.Any(m => m is Material_woven_membrane_microstructure);
        }
    }
}
