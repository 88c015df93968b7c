namespace SolverM
{
    public partial class FileTR
    {
        public partial class INTN
        {
            /// <summary>Who placed an interpolation node on an element: this program (sm), the external mesh integration data (GINX), or a sphere region.</summary>
            public enum e_creator { sm, external, sphere_regions }
        }
    }
}
