/*
 * Holds the preparation status of the analytical data model and derives the view state from it: a
 * busy flag, the size of the busy indicator and a status message. Every status change raises
 * notification for all properties.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
	public class BimPlusExportAdmModelInfo : MvxViewModel
	{
		/// <summary>
		/// A new instance starts as pending, so it shows as busy until a status is assigned.
		/// </summary>
		private AdmChangeStatus admChangeStatus = AdmChangeStatus.Pending;
		/// <summary>
		/// The indicator is 10 units while pending and collapses to 0 for any other status.
		/// </summary>
		public double PixelVisibleSize => this.IsBusy ? 10 : 0;
		public bool IsOnIdle => !this.IsBusy;
		public bool IsBusy => this.admChangeStatus == AdmChangeStatus.Pending;
		public string BusyContent => GetBusyContent();

		private string GetBusyContent()
		{
			switch (this.admChangeStatus)
			{
				case AdmChangeStatus.ModelChangedError:
					return "Error during preparation invalid input !";
				case AdmChangeStatus.ModelChangedOrAdded:
					return "Error during preparation !";
				case AdmChangeStatus.ModelChangedSuccess:
					return "Preparation success !";
				case AdmChangeStatus.Pending:
					return "Analytical data model is pending ...";
				default:
					// An AdmChangeStatus value outside the four handled cases throws when
					// BusyContent is read.
					throw new ArgumentOutOfRangeException();
			}
		}

		public AdmChangeStatus AdmChangeStatus
		{
			get => this.admChangeStatus;
			set
			{
				// There is no equality check, so assigning the same status still raises change
				// notifications.
				this.admChangeStatus = value;
				this.RaiseAllPropertiesChanged();
			}
		}

		public BimPlusExportAdmModelInfo ReCreate()
		{
			// Only the status is carried over; handlers bound to this instance stay with it.
			return new BimPlusExportAdmModelInfo() { AdmChangeStatus =  this.AdmChangeStatus}; // clear INotifyPropertyChanged
		}
	}
}
