using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Libraries
{
    /// <inheritdoc />
    public sealed class NordevanLayerConfiguration : NordevanObjectCommonConfiguration<NordevanLayer>
    {
        /// <inheritdoc />
        public NordevanLayerConfiguration() : base(new System.Guid("D3885EC4-BAE5-11D4-B3FA-00104BC3B531"))
        {
        }
    }
}
