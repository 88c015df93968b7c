/*
 * Builds result requests for a calculation and combination and publishes them on the
 * start-refresh-result event. The ordinary path takes the layout id from the check settings and
 * the combination type from the EMD directory's load file. The footprint path takes the layout id
 * from the caller. It first reads member data, then attaches a calculation context from the
 * resolver, filled with the settings and the read EMD data. Both paths share the private overload,
 * which always marks the request for recalculation.
 */
namespace XEP_SectionCheckServices.Concrete
{
    using System;
    using System.Windows;
    using PrideLor.Services;
    using XEP_EmdReadWrite.Interfaces;
    using JalteRex.EmdDirectory.Interface;
    using JalteRex.Extensions;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Events.Sdf;
    using XEP_SectionCheckInterfaces.Infrastructure;
    using XEP_SectionCheckInterfaces.Sdf;
    using XEP_SectionCheckInterfaces.Sdf.Results;
    using XEP_SectionCheckInterfaces.Service;
    using XEP_SectionCheckInterfaces.Service.Calculation;

	public class XEP_SdfResultRequestService : IXEP_SdfResultRequestService
    {
        #region Private Fields
        private readonly IXEP_DialogService                                     m_dialogService;
        private readonly IXEP_SDFCalcCheckSettings                              m_setting;
        private readonly IXEP_EmdDirectory                                      m_emdDir;
        private readonly IXEP_EmdReadWriteService                               m_emdReadWrite;
        private readonly IXEP_Resolver<IXEP_SDFCalculationContext>              m_calcContextResolver;
        private readonly XEP_StartRefreshResultEvent 					        m_pubStartRefreshResult;
        #endregion

        #region Constructors
        public XEP_SdfResultRequestService(IXEP_DialogService diaSer, 
                                           IXEP_SDFCalcCheckSettings setting,
                                           IXEP_EmdReadWriteService readWrite,
                                           IXEP_EmdDirectory emdDir, 
                                           IXEP_Resolver<IXEP_SDFCalculationContext> calcContextResolver,
                                           IXEP_EventResolver<XEP_StartRefreshResultEvent> resRefresh)
        {
            // A failure here is stored under AplicationStartException and shown, and any field not
            // yet assigned, such as the publish event, stays null.
            try
            {
                m_dialogService                                             = diaSer;
                m_emdDir                                                    = emdDir;
                m_emdReadWrite                                              = readWrite;
                m_setting                                                   = setting;
                m_calcContextResolver                                       = calcContextResolver;
                m_pubStartRefreshResult                                     = resRefresh.Resolve();
            }
            catch (Exception oExc)
            {
                Application.Current.Properties["AplicationStartException"] = oExc;
                m_dialogService.ShowException(oExc, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            } 
        }
        #endregion

        #region Public Methods

        public void CreateRequest(int clcID, int combiID)
        {
            // The layout id is looked up for clcID in the settings, whereas the footprint variant
            // receives it as a parameter.
            var result                                                      = CreateRequest(clcID, combiID, m_setting.GetLayoutId4ClcId(clcID), m_emdDir.LoadFile.GetCombiType4CombiId(combiID));
            m_pubStartRefreshResult.Publish(result);
        }

        public void CreateRequest4FootPrintRun(int clcID, int combiID, int layoutID)
        {
            // Member data is read before the context is filled, because EmdData is copied from the
            // read/write service right after; on failure the error is shown and application
            // shutdown is requested.
            if(!m_emdReadWrite.ReadMemberData())
            {
                m_dialogService.ShowException(m_emdReadWrite.Error, OBVOLOR_eDialogImage.Error);
                Application.Current.Shutdown();
            }
            // The context comes from the resolver on each call and gets the settings and the
            // loaded EMD data before being attached to the request.
            var calcContext                                                 = m_calcContextResolver.Resolve();
            calcContext.ChecksSettings                                      = m_setting;
            calcContext.EmdData                                             = m_emdReadWrite.EmdData;
            var request                                                     = CreateRequest(clcID, combiID, layoutID, m_emdDir.LoadFile.GetCombiType4CombiId(combiID));
            request.CalcContext                                             = calcContext;
            m_pubStartRefreshResult.Publish(request);
        }

        private IXEP_SDFResultRequest CreateRequest(int clcID, int combiID, int layoutID,  int combiType)
        {
            // The factory takes combiID before clcID, the reverse of this method's parameter
            // order; DoRecalculate is set to true for every request built here.
            var request                                                     = XEP_SectionCheckInterfacesFactory.CreateResultRequest(XEP_SectionCheckInterfacesFactory.CreateResultContext(combiID, clcID, layoutID, combiType));
            request.DoRecalculate                                           = true;
            return request;
        }
        #endregion
    }
}
