/*
 * Drives the user-info view model through a calculation end, a user-action alert and a data
 * reload. CalculationEnd stands in for the calculation service and only keeps the end callbacks,
 * so the test can fire them by hand. The stub is registered before the module is initialised, and
 * the view model is resolved before the callbacks are invoked, because resolving it registers
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using PrideLor.Info;
using Unity;
using XEP_Prism.Module;
using XEP_SectionCheckInterfaces.Events;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.UserInfo;
using XEP_UserInfoManager.Module;
using XEP_UserInfoManager.ResTrans;
using XEP_UserInfoManager.ViewModels;
using Xunit;

namespace SectionCheck.Tests
{
    public class UserInfoTests
    {
        /// <summary>
        /// Only the calculation-end callbacks, which the user info view model registers.
        /// </summary>
        private class CalculationEnd : IXEP_CalculationService
        {
            /// <summary>
            /// Collects every end callback, in registration order, so the test can call each one
            /// itself.
            /// </summary>
            public readonly List<Action<XEP_EndSdfCalculationEventPayload>> EndCallBacks = new List<Action<XEP_EndSdfCalculationEventPayload>>();
            public ICommand CancelCommand => null;
            public ICommand CalculateCommand => null;
            public void RegistrIsDataCacheDirtyCallBacks(params Action<bool>[] callBacks) { }
            public void RegistrCalculationStartCallBacks(params Action<IXEP_SDFCalculationContext>[] callBacks) { }
            public void RegistrCalculationEndCallBacks(params Action<XEP_EndSdfCalculationEventPayload>[] callBacks) => EndCallBacks.AddRange(callBacks);
            public void Dispose() { }
        }

        [Fact]
        public void UserInfo_StartAlertAfterCalculation_ThenActionAlert_ClearedOnReload()
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            container.RegisterInstance<IXEP_AplicationInfo>(new XEP_AplicationInfo(true, false, false));
            var calculation = new CalculationEnd();
            container.RegisterInstance<IXEP_CalculationService>(calculation);
            // Initialising the module registers the manager and the view model. The ones resolved
            // below use the stub service registered above.
            new XEP_UserInfoManagerModule(container).Initialize();
            var manager = container.Resolve<IXEP_UserInfoManager>();
            manager.AppStartUserInfo.AddDataName = "Layout 1";
            manager.AppStartUserInfo.IsStartReinfEmpty = true;
            var viewModel = container.Resolve<XEP_UserInfoViewModel>();

            // The end is signalled twice with a null payload. The content still lists each start
            // item once, and the header shows the start alert.
            calculation.EndCallBacks.ForEach(end => end(null));
            calculation.EndCallBacks.ForEach(end => end(null));

            Assert.Equal(Language.APP_START, viewModel.UserInfoHeader);
            // Each item begins with a line break and "*". The first comes from AddDataName "Layout
            // 1", the second from IsStartReinfEmpty being true.
            Assert.Equal(Environment.NewLine + "*" + string.Format(Language.OPEN_NEW_ADD_DATA, "Layout 1") + Environment.NewLine
                + "*" + Language.DEF_REINF_AUTO + Environment.NewLine, viewModel.UserInfoContent);

            // The first AddInfo of an action type is accepted and a repeat of the same type is
            // refused.
            Assert.True(manager.AddInfo(XEP_eUserAction4InfoType.eReinfModifiedNotSaved));
            Assert.False(manager.AddInfo(XEP_eUserAction4InfoType.eReinfModifiedNotSaved));
            // Showing the current alert switches the header to the text of the action just added.
            manager.ShowActualAlert();
            Assert.Equal(Language.REINF_MODIFICATION, viewModel.UserInfoHeader);

            // A reload with a null payload clears the content and resets the current id to -1.
            container.Resolve<IEventAggregator>().GetEvent<XEP_ReloadedEmdDataEvent>().Publish(null);
            Assert.Equal(string.Empty, viewModel.UserInfoContent);
            Assert.Equal(-1, manager.GetActualID());
        }
    }
}
