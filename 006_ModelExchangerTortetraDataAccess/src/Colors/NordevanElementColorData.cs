using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    /// <summary>
    /// Element Color Data.
    /// </summary>
    public class NordevanElementColorData
    {
        /// <summary>
        ///  Color Data key. Determines color.
        /// </summary>
        public int Key { set; get; }

        /// <summary>
        /// Color data value.
        /// </summary>
        public double Value { set; get; }

        /// <summary>
        /// Is color data valid.
        /// </summary>
        public bool IsValid { set; get; } = false;

        /// <summary>
        /// Element which is affected with color data.
        /// </summary>
        public INordevanObject Element { set; get; }
    }
}
