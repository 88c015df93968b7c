/*
 * Holds one free reinforcement bar of the active layout as an editable table row.
 * UpdateViewModelItem copies the model's values into local fields and raises change notifications.
 * Each editable property setter goes through SetMember with SetPropertyCallBack, which writes all
 * editable values back through UpdateModelItem and then hands the model to the owning collection's
 * callback. NameID is only read from the model. Material changes only through UpdateViewModelItem
 * or through ReadData, which touches the local field alone, so the collection can use an unsaved
 * instance to carry the default material for a new bar.
 */
using System;
using System.ComponentModel.DataAnnotations;
using PrideLor.Exceptions;
using PrideLor.Services;
using PrideLor.SharedInterface;
using ZalraVan.UI.ResTrans;
using ZalraVanProperties.Model.Abstract.FreeBars;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeBars
{
    public class XEP_FreeBarViewModel : XEP_CollectionItemViewModel<IXEP_FreeBarProperties>
    {
        #region Fields

        private double m_positionY;
        private double m_positionZ;
        private double m_barDiameter;
        private bool m_isDetailing;
        private string m_material;
        private string m_nameID;

        private const string c_pnPositionY = nameof(PositionY);
        private const string c_pnPositionZ = nameof(PositionZ);
        private const string c_pnBarDiameter = nameof(BarDiameter);
        private const string c_pnIsDetailing = nameof(IsDetailing);
        private const string c_pnMaterial = nameof(Material);
        private const string c_pnBarNameID = nameof(NameID);

        #endregion Fields

        #region Constructors

        /// <summary>
        /// These defaults hold until UpdateViewModelItem runs. The 0.004 diameter sits exactly on
        /// the lower bound of the Range on BarDiameter, so a fresh item passes validation.
        /// </summary>
        public XEP_FreeBarViewModel(IXEP_DialogService diaSer, IXEP_FreeBarProperties model) : base("AplicationStartException", model, diaSer)
        {
            try
            {
                m_positionY = 0;
                m_positionZ = 0;
                m_barDiameter = 0.004;
                m_isDetailing = false;
                m_material = string.Empty;
                m_nameID = string.Empty;
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Joins the base text with every value as "|Name:value" segments, e.g. a fresh item gives
        /// ...|PositionY:0|PositionZ:0|BarDiameter:0.004|IsDetailing:False|NameID:|Material:, with
        /// numbers formatted by the current culture.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() +
                "|PositionY:" + PositionY.ToString() +
                "|PositionZ:" + PositionZ.ToString() +
                "|BarDiameter:" + BarDiameter.ToString() +
                "|IsDetailing:" + IsDetailing.ToString() +
                "|NameID:" + NameID.ToString() +
                "|Material:" + Material;
        }

        /// <summary>
        /// Sets only the local material and notifies the binding. Nothing is written to the model
        /// here, so the value reaches m_model only when a later setter triggers UpdateModelItem,
        /// and a later UpdateViewModelItem replaces it.
        /// </summary>
        public void ReadData(string material)
        {
            m_material = material;
            RaisePropertyChanged(c_pnMaterial);
        }

        #endregion Methods

        #region Properties

        public string NameID => m_nameID;

        public double PositionY
        {
            get { return m_positionY; }
            set
            {
                // Edits are routed through SetMember with SetPropertyCallBack, so a change made in
                // the table reaches m_model and the collection's callback instead of staying
                // local.
                SetMember(ref value, ref m_positionY, m_positionY == value, null, SetPropertyCallBack, c_pnPositionY);
            }
        }

        public double PositionZ
        {
            get { return m_positionZ; }
            set
            {
                SetMember(ref value, ref m_positionZ, m_positionZ == value, null, SetPropertyCallBack, c_pnPositionZ);
            }
        }

        /// <summary>
        /// The accepted range is 0.004 to 0.05 inclusive. A value outside it gets the localized
        /// BarDiameter_EM message as its validation error.
        /// </summary>
        [Range(0.004, 0.05, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "BarDiameter_EM")]
        public double BarDiameter
        {
            get { return m_barDiameter; }
            set
            {
                SetMember(ref value, ref m_barDiameter, m_barDiameter == value, null, SetPropertyCallBack, c_pnBarDiameter);
            }
        }

        public bool IsDetailing
        {
            get { return m_isDetailing; }
            set { SetMember(ref value, ref m_isDetailing, m_isDetailing == value, null, SetPropertyCallBack, c_pnIsDetailing); }
        }

        public string Material => m_material;

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Fields are written directly rather than through the setters, so loading from the model
        /// does not run SetPropertyCallBack and push the values back. The six notifications that
        /// follow refresh the bound cells; model Detailing maps to IsDetailing and Name maps to
        /// NameID.
        /// </summary>
        public override void UpdateViewModelItem()
        {
            m_positionY = m_model.PositionY;
            m_positionZ = m_model.PositionZ;
            m_barDiameter = m_model.BarDiameter;
            m_isDetailing = m_model.Detailing;
            m_material = m_model.Material;
            m_nameID = m_model.Name;

            RaisePropertyChanged(c_pnPositionY);
            RaisePropertyChanged(c_pnPositionZ);
            RaisePropertyChanged(c_pnBarDiameter);
            RaisePropertyChanged(c_pnIsDetailing);
            RaisePropertyChanged(c_pnMaterial);
            RaisePropertyChanged(c_pnBarNameID);
        }

        /// <summary>
        /// Writes every editable value at once, not just the one that changed. NameID is not
        /// written back because the view model has no way to change it.
        /// </summary>
        protected override void UpdateModelItem()
        {
            m_model.PositionY = PositionY;
            m_model.PositionZ = PositionZ;
            m_model.BarDiameter = BarDiameter;
            m_model.Detailing = IsDetailing;
            m_model.Material = Material;
        }

        /// <summary>
        /// The model is updated before the callback, so the collection, which reads ID, Name, the
        /// positions and the diameter from the passed model, sees the new values.
        /// </summary>
        private void SetPropertyCallBack()
        {
            UpdateModelItem();
            if (m_dataChangeCallBack != null)
                m_dataChangeCallBack(m_model);
        }

        #endregion Overrides
    }
}
