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

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Materials
        {
            /// <summary>
            /// Library data of one material of the binary material table: DLL_type is the
            /// developer library identifier for a developer material, 1 for a material computed
            /// by FemPnLin and 0 otherwise; size_PnLin is the size in bytes of the FemPnLin state
            /// values of one element of the given type (1 fibre, 2 surface, 3 solid), computed only
            /// for fibre sections. Returns false (both 0) for a material not in the table.
            /// </summary>
            public static bool TryGetMaterialBaseDataInfo(FilePNL_INB.Materials mats, bool visco_analysis, int element_type, bool? isFiber,
                int material_id, int? visco_id, out int DLL_type, out int size_PnLin)
            {
                DLL_type = 0;
                size_PnLin = 0;
                if (mats == null || !mats.TryGetMaterialById(material_id, out Material mat) || mat == null) return false;
                if (mat is Material_developer md)
                    DLL_type = md.identifier;
                else if (mat.IsMaterialForFempnlin())
                    DLL_type = 1;
                if (DLL_type == 1 && isFiber == true)
                {
                    long size = Material.SizeInByteStateValueFromFemPnLin(mat, element_type);
                    size_PnLin = size > int.MaxValue ? int.MaxValue : (int)size;
                }
                return true;
            }
        }
    }
}
