/*
 * Selection of a layout stirrup, held as its draw index.
 */
namespace ZalraVan.Model.Abstract.Selection {
    public interface IXEP_StirrupLayoutSelection {
        int StirrupDrawIndex { get; set; }
    }
}
