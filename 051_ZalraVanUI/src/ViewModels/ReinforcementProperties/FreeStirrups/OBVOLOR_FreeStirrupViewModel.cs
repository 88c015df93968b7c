using System.Collections.Generic;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
    /// <summary>
    /// One free stirrup in the table: material, detailing, angle, spacing and diameter of its
    /// stirrup data; edits are written back and reported to the table. Without a model it is the
    /// template of a new stirrup, filled by ReadData.
    /// </summary>
    public class OBVOLOR_FreeStirrupViewModel : XEP_CollectionItemViewModel<IXEP_FreeStirrupProperties>
    {
        private string m_material = string.Empty;
        private bool m_isDetailing;
        private double m_angle;
        private double m_spacing;
        private double m_diameter;
        private IList<IXEP_StirrupBranch> m_branches = new List<IXEP_StirrupBranch>();

        public OBVOLOR_FreeStirrupViewModel(IXEP_DialogService diaSer)
            : base("AplicationStartException", null, diaSer)
        {
        }

        public bool CanUserModifyProperties { get; set; }

        public string Material => m_material;

        public bool IsDetailing
        {
            get { return m_isDetailing; }
            set { SetMember(ref value, ref m_isDetailing, m_isDetailing == value, null, SetPropertyCallBack, nameof(IsDetailing)); }
        }

        public double Angle
        {
            get { return m_angle; }
            set { SetMember(ref value, ref m_angle, m_angle == value, null, SetPropertyCallBack, nameof(Angle)); }
        }

        public double Spacing
        {
            get { return m_spacing; }
            set { SetMember(ref value, ref m_spacing, m_spacing == value, null, SetPropertyCallBack, nameof(Spacing)); }
        }

        public double Diameter
        {
            get { return m_diameter; }
            set { SetMember(ref value, ref m_diameter, m_diameter == value, null, SetPropertyCallBack, nameof(Diameter)); }
        }

        /// <summary>
        /// The template's branches, for a new stirrup.
        /// </summary>
        public IList<IXEP_StirrupBranch> Branches => m_branches;

        public void ReadData(string material, bool isDetailing, double angle, IList<IXEP_StirrupBranch> branches)
        {
            m_material = material;
            m_isDetailing = isDetailing;
            m_angle = angle;
            m_branches = branches;
            RaisePropertyChangedBase();
        }

        public override void UpdateViewModelItem()
        {
            m_material = m_model.StirrupData.Material;
            m_isDetailing = m_model.StirrupData.Detailing;
            m_angle = m_model.StirrupData.Angle;
            m_spacing = m_model.StirrupData.Spacing;
            m_diameter = m_model.StirrupData.StirrupsDiameter;
            RaisePropertyChangedBase();
        }

        protected override void UpdateModelItem()
        {
            m_model.StirrupData.Detailing = m_isDetailing;
            m_model.StirrupData.Angle = m_angle;
            m_model.StirrupData.Spacing = m_spacing;
            m_model.StirrupData.StirrupsDiameter = m_diameter;
        }

        /// <summary>
        /// Values set on the template, or set by the table on a stirrup the user may not modify,
        /// are only shown.
        /// </summary>
        private void SetPropertyCallBack()
        {
            if (m_model == null || !CanUserModifyProperties)
            {
                return;
            }
            UpdateModelItem();
            m_dataChangeCallBack?.Invoke(m_model);
        }
    }
}
