/*
 * Zero-D result group with a single node-displacement checkbox. It reads its checked state from
 * the ResultExportSetting through the export selection extensions, and writes the choice back to
 * the ZeroD flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
	public class BimExchangeExportSettingZeroDViewModel : BimExchangeExportOptionsGroupCheckBaseViewModel
	{

		private readonly BimExchangeCheckViewModel nodeDisplacement = new BimExchangeCheckViewModel("Node displacement", ResultType.NodeDisplacement);

		public BimExchangeExportSettingZeroDViewModel(IExportSelectionExtensions exportExtensions,
			Func<Task> setCallBack, Func<ResultExportSetting> getterData)
			: base(exportExtensions, setCallBack, getterData)
		{
			// The item is registered before ReadData, so a selected setting can mark it as
			// checked.
			this.AllItems.Add(nodeDisplacement);
			
			ReadData();
		}

		/// <summary>
		/// The items argument is ignored; the base is reloaded from AllItems before the setting is
		/// read again.
		/// </summary>
		public override void Reload(System.Collections.Generic.IList<BimExchangeCheckViewModel> items = null)
		{
			base.Reload(this.AllItems); 
			ReadData();
		}

		private void ReadData()
		{
			var setting = this.getterData();
			if (this.exportExtensions.IsNodeDisplacementSelected(setting))
			{
				this.SelectedItems.Add(nodeDisplacement);
			}
		}

		protected override void CallBackExportSetting()
		{
			var setting = getterData();
			// Example: with CanIncludeAll false and the checkbox ticked, the flag is true. With
			// nothing ticked and CanIncludeAll false, it is false.
			setting.ZeroD.CanExportNodeDisplacement = this.CanIncludeAll || this.SelectedItems.Any(item => item.ResultType == ResultType.NodeDisplacement);
		}
	}
}
