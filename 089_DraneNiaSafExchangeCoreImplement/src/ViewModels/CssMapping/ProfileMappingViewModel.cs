/*
 * Wraps a profile name mapping for display and forwards its source name and mapping flags
 * unchanged.
 */
namespace DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping
{
    using GarveNor.CodeContracts;
    using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

    public class ProfileMappingViewModel
    {
        private readonly ProfileWholeNameMapping model;

        public ProfileMappingViewModel(ProfileWholeNameMapping modelInput)
        {
            this.model = modelInput.IsNotNull(nameof(modelInput));
        }

        
        public string SourceName => this.model.SourceName;

        /// <summary>
        /// A blank or whitespace mapping name is shown as "???" rather than as an empty cell.
        /// </summary>
        public string MappingName => string.IsNullOrWhiteSpace(model.MappingName) ? "???" : model.MappingName;

        public bool IsMapped => this.model.IsMapped;

        public bool IsNotMapped => this.model.IsNotMapped;
    }
}
