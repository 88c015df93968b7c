/*
 * One-D result group with two checkboxes, internal forces and deformations. Their checked state is
 * read from the ResultExportSetting returned by getterData, through the export selection
 * extensions. CallBackExportSetting writes the choice back to the OneD flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
	public class BimExchangeExportSettingOneDViewModel : BimExchangeExportOptionsGroupCheckBaseViewModel
	{
		private readonly BimExchangeCheckViewModel internalForces =
			new BimExchangeCheckViewModel("Internal forces", ResultType.InternalForces);

		private readonly BimExchangeCheckViewModel deformations =
			new BimExchangeCheckViewModel("Deformations", ResultType.Deformations);

		public BimExchangeExportSettingOneDViewModel(IExportSelectionExtensions exportExtensions,
			Func<Task> setCallBack, Func<ResultExportSetting> getterData)
			: base(exportExtensions, setCallBack, getterData)
		{
			// Items must be in AllItems before ReadData, because ReadData reloads the base from
			// AllItems and then marks the selected ones.
			this.AllItems.Add(internalForces);
			this.AllItems.Add(deformations);

			ReadData();
		}


		/// <summary>
		/// The items argument is ignored; the group always reloads from its own two items.
		/// </summary>
		public override void Reload(IList<BimExchangeCheckViewModel> items = null)
		{
			base.Reload(this.AllItems);
			ReadData();
		}

		private void ReadData()
		{
			// item in Items is the current source for read, so CanIncludeEverything should be defined - for reload
			// when result export isn't changed, but some node load selection depends on the element changed state

			base.Reload(this.AllItems); 
			var setting = this.getterData();
			if (this.exportExtensions.IsInternalForceSelected(setting))
			{
				this.SelectedItems.Add(internalForces);
			}

			if (this.exportExtensions.IsDeformationsSelected(setting))
			{
				this.SelectedItems.Add(deformations);
			}
		}

		protected override void CallBackExportSetting()
		{
			var setting = this.getterData();
			// Example: with CanIncludeAll false and only deformations checked, internal forces
			// become false and deformations true. With CanIncludeAll true, both are true whatever
			// is checked.
			setting.OneD.CanExportInternalForces = this.CanIncludeAll || this.SelectedItems.Any(item => item.ResultType == ResultType.InternalForces);
			setting.OneD.CanExportDeformations = this.CanIncludeAll || this.SelectedItems.Any(item => item.ResultType == ResultType.Deformations);
		}
	}
}
