/*
 * Selection of a reinforcement layer, held as its draw index.
 */
namespace ZalraVan.Model.Abstract.Selection {
    public interface IXEP_LayerSelection {
        int LayerDrawIndex { get; set; }
    }
}
