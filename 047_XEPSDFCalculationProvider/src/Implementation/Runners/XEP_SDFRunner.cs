/*
 * Runs SDF check calculations and drawings through the Equations4 TMasterCLC engine and turns each
 * run into an XEP_SDFResult. Each result is tagged with its combination, check, layout and
 * combination type. The engine's file path comes from the context's check settings. Most methods
 * load a fresh TMasterCLC on every call, while RunCalc_Reuse takes one from the caller and
 * RunDraw_Reuse takes a cached one from the shared XEP_TCalculationProxy. Every path ends in
 * CreateResult, which fills the result through XEP_SDFResultCreator using the check value
 * provider.
 */
using System.Collections.Generic;
using Equations4;
using XEP_SDFCalculationProvider.Implementation.Help;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf.ResultContext;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Implementation.Runners
{
    public class XEP_SDFRunner
    {
        #region private members
        /// <summary>
        /// Layout ID written into the contexts of calculation results, which have no layout; only
        /// the draw methods pass a real layoutID.
        /// </summary>
        private const int c_UnusedLayoutID = -1;

        private readonly IXEP_CheckValueProvider m_clcCheckValueProvider;
        /// <summary>
        /// Cache keyed by file path and used only by RunDraw_Reuse, so repeated drawings of one
        /// check share one engine object.
        /// </summary>
        private readonly XEP_TCalculationProxy m_calcObjProxy;

        #endregion private members

        #region constructor
        public XEP_SDFRunner(IXEP_CheckValueProvider provider, XEP_TCalculationProxy calcObjProxy)
        {
            this.m_clcCheckValueProvider = provider;
            m_calcObjProxy = calcObjProxy;
        }

        #endregion constructor

        #region runs
        /// <summary>
        /// This is an iterator method, so nothing runs until enumeration starts, not even the
        /// settings lookup, and each step computes one combination. One engine object is loaded
        /// once and recalculated for each entry of CombiInfo in order; with three combinations the
        /// file is loaded once and RunCalculate runs three times.
        /// </summary>
        public IEnumerable<IXEP_SDFResult> RunAllCombi(IXEP_SDFCalculationContext calcCtx, int clcID)
        {
            var calc = new XEP_SDFCalc();

            var clcItem = calcCtx.ChecksSettings.GetInfo4Calculation(clcID);
            TMasterCLC clc = new TMasterCLC(clcItem.ClcFilePath);

            var mCombiIDs = calcCtx.ChecksSettings.CombiInfo;

            foreach (var combiInfo in mCombiIDs)
            {
                calc.RunCalculate(clc, calcCtx, combiInfo.CombiID);
                yield return CreateResult(clc, XEP_SectionCheckInterfacesFactory.CreateResultContext(combiInfo.CombiID, clcID, c_UnusedLayoutID, combiInfo.CombiType));
            }
        }

        /// <summary>
        /// Lazily yields one result per check key through RunCalc, so each check loads its own
        /// engine object for the same combination.
        /// </summary>
        public IEnumerable<IXEP_SDFResult> RunAllClc(IXEP_SDFCalculationContext calcCtx, int combiID, int combiType)
        {
            var clcKeys = calcCtx.ChecksSettings.GetChecksKeyInfo4Calculation();
            foreach (var clcID in clcKeys)
            {
                yield return RunCalc(calcCtx, clcID, combiID, combiType);
            }
        }
        #endregion runs

        #region calc
        public XEP_SDFResult RunCalc(IXEP_SDFCalculationContext calcCtx, int clcID, int combiID, int combiType)
        {
            var calc = new XEP_SDFCalc();

            // The check ID must have calculation info here, because ClcFilePath is read without a
            // null check.
            var clcItem = calcCtx.ChecksSettings.GetInfo4Calculation(clcID);
            TMasterCLC clc = new TMasterCLC(clcItem.ClcFilePath);

            calc.RunCalculate(clc, calcCtx, combiID);
            return CreateResult(clc, XEP_SectionCheckInterfacesFactory.CreateResultContext(combiID, clcID, c_UnusedLayoutID, combiType));
        }

        /// <summary>
        /// The passed engine object is used as given. clcID only labels the result and is never
        /// used to find a file, so the caller must pass the engine that matches clcID.
        /// </summary>
        public XEP_SDFResult RunCalc_Reuse(TMasterCLC calc, IXEP_SDFCalculationContext calcCtx, int clcID, int combiID, int combiType)
        {
            var calcObject = new XEP_SDFCalc();
            calcObject.RunCalculate(calc, calcCtx, combiID);
            return CreateResult(calc, XEP_SectionCheckInterfacesFactory.CreateResultContext(combiID, clcID, c_UnusedLayoutID, combiType));
        }
        #endregion calc

        #region draw
        public XEP_SDFResult RunDraw(IXEP_SDFCalculationContext calcCtx, int clcID, int combiID, int layoutID, string langCode, int combiType)
        {
            var calc = new XEP_SDFCalc();

            var clcItem = calcCtx.ChecksSettings.GetInfo4Calculation(clcID);
            TMasterCLC clc = new TMasterCLC(clcItem.ClcFilePath);

            calc.RunDraw(clc, calcCtx, combiID, layoutID, langCode);
            return CreateResult(clc, XEP_SectionCheckInterfacesFactory.CreateResultContext(combiID, clcID, layoutID, combiType));
        }
        public XEP_SDFResult RunDraw_Reuse(IXEP_SDFCalculationContext calcCtx, int clcID, int combiID, int layoutID, string langCode, int combiType)
        {
            var calc = new XEP_SDFCalc();

            var clcItem = calcCtx.ChecksSettings.GetInfo4Calculation(clcID);
            // The proxy creates the object on the first request for this path and returns that
            // same object on later calls.
            var clc = m_calcObjProxy.GetCalcObjectForClc(clcItem.ClcFilePath);

            calc.RunDraw(clc, calcCtx, combiID, layoutID, langCode);
            return CreateResult(clc, XEP_SectionCheckInterfacesFactory.CreateResultContext(combiID, clcID, layoutID, combiType));
        }
        #endregion draw
        #region create

        /// <summary>
        /// CreateResult
        /// </summary>
        /// <param name="calc">Clc containing data to be processed</param>
        /// <returns>Result of type XEP_SDFResult</returns>
        private XEP_SDFResult CreateResult(TMasterCLC calc, IXEP_ResultContext context)
        {
            var result = new XEP_SDFResult(context);
            XEP_SDFResultCreator.CreateResult(calc, m_clcCheckValueProvider, context.ClcID, result);
            return result;
        }
        #endregion create
    }
}
