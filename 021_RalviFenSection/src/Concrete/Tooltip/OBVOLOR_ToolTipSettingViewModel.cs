/*
 * Holds the tooltip on/off switch and turns a change of IsToolTipActive into a call to one of two
 * host-supplied callbacks. The setter passes SetMember a check that both callbacks are assigned
 * and an action that calls Start for true and Stop for false.
 */
using System;
using System.Windows;
using PrideLor.Exceptions;
using PrideLor.Info;
using PrideLor.Services;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Concrete.Tooltip
{
    public class OBVOLOR_ToolTipSettingViewModel : XEP_Prism.Infrastructure.XEP_ObservableObject, IXEP_ToolTipSettingViewModel
    {
        private bool m_isToolTipActive;
        //***********************************************************
        private const string c_pnIsToolTipActive = "IsToolTipActive";

        public Action StartToolTipCallBack { private get; set; }
        public Action StopToolTipCallBack { private get; set; }


        //***********************************************************
        public OBVOLOR_ToolTipSettingViewModel()
        {
            // The flag starts active without calling StartToolTipCallBack, because the field is
            // written directly rather than through the property.
            m_isToolTipActive = true;
        }
        #region Properties
        //***********************************************************
        public bool IsToolTipActive
        {
            get { return m_isToolTipActive; }
            // The equality flag computed here is passed to SetMember with the validate and execute
            // lambdas and the property name.
            set { SetMember(ref value, ref m_isToolTipActive, m_isToolTipActive == value,
                () =>
                {//validate
                    XEP_Exceptions.CheckNull<InvalidOperationException>("", StartToolTipCallBack, StopToolTipCallBack);
                },
                () =>
                {//execute
                    // Reads the field rather than value, and calls Start when it is true and Stop
                    // when it is false.
                    if (m_isToolTipActive)
                        StartToolTipCallBack();
                    else
                        StopToolTipCallBack();
                }, c_pnIsToolTipActive);
            }
        }
        #endregion
    }
}
