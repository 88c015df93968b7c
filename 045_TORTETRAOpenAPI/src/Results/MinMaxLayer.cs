using System.Runtime.InteropServices;

namespace TORTETRA.OpenAPI.Results
{
    /// <summary>
    /// Structure to store information about min and max layer for a magnitude.
    /// </summary>
    [Guid("EB4AB1AF-BCEA-4009-9DB9-B2487DD3EB15")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MinMaxLayer
    {
        /// <summary>
        /// -1 in every field marks "not found". Result.FindMinMaxLayer returns this state unchanged
        /// when the lookup fails.
        /// </summary>
        public MinMaxLayer()
        {
            Magnitude = -1;
            MinLayer = -1;
            MaxLayer = -1;
        }

        public int Magnitude { get; set; }

        public int MinLayer { get; set; }

        public int MaxLayer { get; set; }
    }
}
