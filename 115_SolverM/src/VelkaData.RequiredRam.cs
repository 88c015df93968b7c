namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// RAM estimate in bytes for the state values that the FemPnLin materials keep at the
        /// integration points: each 1D, 2D and 3D element of the mesh is counted with the largest
        /// state-value size of one element of its kind among those materials. It returns 0 when
        /// there is no mesh or no FemPnLin material.
        /// </summary>
        public long RequiredRam_NonlinearMaterialsData()
        {
            if (mesh == null || materials == null)
            {
                return 0L;
            }
            long[] size = new long[4];
            foreach (int material_id in materials.material_FemPnLin)
            {
                Material material = materials.GetMaterialById(material_id);
                for (int element_type = 1; element_type <= 3; element_type++)
                {
                    size[element_type] = System.Math.Max(size[element_type], Material.SizeInByteStateValueFromFemPnLin(material, element_type));
                }
            }
            return size[1] * (mesh.elem1d?.count ?? 0) + size[2] * (mesh.elem2d?.count ?? 0) + size[3] * (mesh.elem3d?.count ?? 0);
        }
    }
}
