/*
 * Exposes read-only WPF value converters for layer and bar positions, lengths, bar diameters,
 * areas, shape points and quotation removal, for use in bindings.
 */
namespace BeldaNia.Entity4Draw.Abstract.General
{
    using System.Windows.Data;

    public interface IXEP_DrawConventors
    {
        IValueConverter LayerPositionConventor { get; }
        IValueConverter CssLenghtConventor { get; }
        IValueConverter BarDiamConventor { get; }

        IValueConverter AreaConventor { get; }

        IValueConverter BarPositionConventor { get; }
        IValueConverter ShapePointConventor { get; }
        IValueConverter QuotationRemovingConvertor { get; }
    }
}
