/*
 * Holds seven optional numeric section values; each stays null until it is set, and the
 * constructor sets none of them.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes
{
    public sealed class NordevanCrossSectionalProperties
    {
        public double? A { get; set; }
        public double? Iy { get; set; }
        public double? Iz { get; set; }
        public double? It { get; set; }
        public double? Iw { get; set; }
        public double? Wply { get; set; }
        public double? Wplz { get; set; }

        public NordevanCrossSectionalProperties() { }
    }
}
