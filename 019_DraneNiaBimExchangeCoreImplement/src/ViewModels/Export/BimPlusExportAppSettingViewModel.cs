/*
 * Embedded settings view model with two BimPlus connection toggles. Each toggle writes straight
 * into the BimPlusConnectionSetting held by the application context's settings, then persists
 * those settings to JSON before notifying the view.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
	public class BimPlusExportAppSettingViewModel: MvvmCrossViewModelBaseEmbedded, 
		IMvvmCrossEmbeddedViewModel<BimPlusExportAppSettingViewModel>
	{
		private readonly IBimExchangeApplicationContextService appContextService;

		public BimPlusExportAppSettingViewModel(IBimExchangeApplicationContextService appContextService)
		{
			this.appContextService = appContextService;
		}

		/// <summary>
		/// Fetched from the application context on every access, so changes go straight into the
		/// shared setting object.
		/// </summary>
		private BimPlusConnectionSetting Settings => this.appContextService.Setting.BimPlusSettings;

		public bool IsAsyncFileUpload
		{
			get => Settings.IsAsyncFileUpload;
			set
			{
				Settings.IsAsyncFileUpload = value;
				WriteJsonBimPlusConnectionSetting();
				// Raises notification for every property, not just this one.
				RaiseAllPropertiesChanged();
			}
		}

		public bool ShouldApplyProjectOffset
		{
			get => Settings.ShouldApplyProjectOffset;
			set
			{
				Settings.ShouldApplyProjectOffset = value;
				WriteJsonBimPlusConnectionSetting();
				// Only this property is refreshed, unlike the upload toggle, which raises
				// notification for all properties.
				RaisePropertyChanged(nameof(ShouldApplyProjectOffset));
			}
		}

		private void WriteJsonBimPlusConnectionSetting()
		{
			// Persists the whole connection setting, so each toggle also saves the current value
			// of the other.
			this.appContextService.Setting.WriteJsonBimPlusConnectionSetting();
		}
	}
}
