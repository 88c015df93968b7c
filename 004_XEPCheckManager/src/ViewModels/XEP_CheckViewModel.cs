/*
 * Wraps one check result and its template setting as a single table row. UpdateViewModel copies
 * the display fields from both, and CheckValue is the model's value only when the template is
 * marked Calculated, otherwise -1. Changes to the selection go back to the owner through one of
 * the two callbacks supplied at construction: the IsSelected setter uses the one that publishes
 * events, and SetSelected uses the plain one. Update swaps the template and extreme value and then
 * assigns Model, whose setter refreshes every field.
 */
using System;
using System.Windows;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Services;
using XEP_Prism.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf.Input;

namespace XEP_CheckManager.ViewModels
{
	public class XEP_CheckViewModel : XEP_ObservableObject
	{
		public const string c_cpModel = "model";
		public const string c_cpModelTemplate = "modelTemplate";

		public const string c_cpDataChangeCallBack = "dataChangeCallBack";
		public const string c_cpDataChangeCallBackWithEvents = "dataChangeCallBackWithEvents";

		public const string c_cpExtremeCheckValue = "extremeCheckValue";

		public delegate void XEP_DataChangeCallBackDelegate(XEP_CheckViewModel viewModel,IXEP_SdfTemplateSetting modelTemplate);

		public delegate void XEP_DataChangeCallBackWithEventsDelegate(XEP_CheckViewModel viewModel, IXEP_SdfTemplateSetting modelTemplate);


		readonly XEP_DataChangeCallBackDelegate m_dataChangeCallBack;
		readonly XEP_DataChangeCallBackWithEventsDelegate m_dataChangeCallBackWithEvents;

		readonly IXEP_DialogService m_dialogService;

		IXEP_OneCheckResult m_model;

		IXEP_SdfTemplateSetting m_modelTemplate;

		public XEP_CheckViewModel(IXEP_DialogService diaSer,
			IXEP_OneCheckResult model,
			IXEP_SdfTemplateSetting modelTemplate,
			XEP_DataChangeCallBackDelegate dataChangeCallBack,
			XEP_DataChangeCallBackWithEventsDelegate dataChangeCallBackWithEvents,
			double extremeCheckValue)
		{
			// Errors are stored under AplicationStartException and shown, not rethrown, so a
			// failed row can be left half set up.
			try
			{
				m_dialogService = diaSer;
				XEP_Exceptions.CheckNull<ArgumentException>(Language.CHECK_VIEW_MODEL_MODEL_NULL, model);
				XEP_Exceptions.CheckNull<ArgumentException>(Language.CHECK_VIEW_MODEL_MODEL_TEMPLATE_NULL, modelTemplate);
				XEP_Exceptions.CheckNull<ArgumentException>(dataChangeCallBack, dataChangeCallBackWithEvents);
				m_dataChangeCallBack = dataChangeCallBack;
				m_dataChangeCallBackWithEvents = dataChangeCallBackWithEvents;
				m_model = model;
				m_modelTemplate = modelTemplate;
				m_isCalculated = false;
				m_isEnabled = false;
				m_isNoCheckValueCheck = false;
				m_extremeCheckValue = extremeCheckValue;
				m_checkName = string.Empty;
				m_checkUserName = string.Empty;
				m_checkValue = 0;
				Reload();
			}
			catch (Exception e)
			{
				Application.Current.Properties["AplicationStartException"] = e;
				m_dialogService.ShowException(e);
			}
		}
		public IXEP_OneCheckResult Model
		{
			get { return m_model; }
			// Any assignment, even of the same model, validates it and then refreshes all display
			// fields.
			private set
			{
				XEP_Exceptions.CheckNull<ArgumentNullException>(Language.CHECK_VIEW_MODEL_MODEL_NULL, value);
				m_model = value;
				UpdateViewModel();
			}

		}
		public void Update(IXEP_OneCheckResult model, IXEP_SdfTemplateSetting modelTemplate, double extremeCheckValue)
		{
			XEP_Exceptions.CheckNull<ArgumentNullException>(Language.CHECK_VIEW_MODEL_MODEL_NULL, model);
			XEP_Exceptions.CheckNull<ArgumentNullException>(Language.CHECK_VIEW_MODEL_MODEL_TEMPLATE_NULL, modelTemplate);
			// The template and extreme value must be set before Model, because the Model setter
			// refreshes from m_modelTemplate.
			m_modelTemplate = modelTemplate;
			m_extremeCheckValue = extremeCheckValue;
			Model = model;
		}

		/// <summary>
		/// Marker CheckValue for rows whose template is not marked Calculated.
		/// </summary>
		public const double c_invalidCheck = -1.0;
		public const string c_pnCheckUserName = "CheckUserName";
		public const string c_pnCheckValue = "CheckValue";
		public const string c_pnIsCalculated = "IsCalculated";
		public const string c_pnExtremeCheckValue = "ExtremeCheckValue";
		public const string c_pnIsSelected = "IsSelected";
		public const string c_pnIsEnabled = "IsEnabled";
		public const string c_pnIsNoCheckValueCheck = "IsNoCheckValueCheck";
		
		string m_checkName;
		public string CheckName
		{
			get { return m_checkName; }
		}

		string m_checkUserName;
		public string CheckUserName
		{
			get { return m_checkUserName; }
		}

		
		double m_checkValue;
		public double CheckValue
		{
			get { return m_checkValue; }
		}
		double m_extremeCheckValue;
		public double ExtremeCheckValue
		{
			get { return m_extremeCheckValue; }
		}

		bool m_isCalculated;
		public bool IsCalculated
		{
			get { return m_isCalculated; }
		}
		
		bool m_isSelected;
		public bool IsSelected
		{
			get { return m_isSelected; }
			set
			{
				// Only a real change runs the callback with events; in the table that callback
				// saves the selection and publishes clear and recalculation events.
				SetMember(value, ref m_isSelected, m_isSelected == value,
					PropertyNames: c_pnIsSelected,
					excludeRaiseProperty: () => m_dataChangeCallBackWithEvents(this, m_modelTemplate)
					);
			}
		}


		bool m_isEnabled;
		public bool IsEnabled
		{
			get { return m_isEnabled; }
		}

		bool m_isNoCheckValueCheck;
		public bool IsNoCheckValueCheck
		{
			get
			{
				return m_isNoCheckValueCheck;
			}
		}

		/// <summary>
		/// Always runs the plain callback and raises IsSelected, even when the value is unchanged,
		/// and publishes no events itself.
		/// </summary>
		public void SetSelected(bool value)
		{
			m_isSelected = value;
			m_dataChangeCallBack(this,m_modelTemplate);
			RaisePropertyChanged(c_pnIsSelected);
		}


		void UpdateViewModel()
		{
			m_checkUserName = m_modelTemplate.UserCheckName;
			m_checkName = m_model.CheckName;
			m_isCalculated = m_model.IsCalculated;
			// Selection is read back from the template's Calculated flag, so any value set earlier
			// is replaced by whatever the template holds at refresh time.
			m_isSelected = m_modelTemplate.Calculated;
			m_isEnabled = m_modelTemplate.Enabled;
			m_isNoCheckValueCheck = m_modelTemplate.NoCheckValueCheck;
			// Example: Calculated false gives CheckValue -1.0 whatever the model holds.
			if (m_modelTemplate.Calculated)
			{
				m_checkValue = m_model.CheckValue;
			}
			else
			{
				m_checkValue = c_invalidCheck;				
			}

			RaisePropertyChanged(c_pnCheckUserName);
			RaisePropertyChanged(c_pnCheckValue);
			RaisePropertyChanged(c_pnIsCalculated);
			// ExtremeCheckValue is raised too, since Update may have changed it.
			RaisePropertyChanged(c_pnExtremeCheckValue);
			RaisePropertyChanged(c_pnIsSelected);
			RaisePropertyChanged(c_pnIsEnabled);
			RaisePropertyChanged(c_pnIsNoCheckValueCheck);


		}
		void Reload()
		{
			UpdateViewModel();
		}

	}
}
