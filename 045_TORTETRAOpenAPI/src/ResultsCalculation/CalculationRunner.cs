/*
 * Turns a ResultKey into a result-table request. GetResultPaletteItem picks the data-source Guid
 * for the result type, XmlRequest builds the XML, and the service wrapper sends it and waits up to
 * the timeout. A result type with no palette entry is logged through the service wrapper and gives
 * false. A load-case request whose palette item has CalculateLoadCase false returns true without
 * sending anything. Only the three support reaction and intensity entries set that flag.
 */
using System;

using Results64Enums;

using TORTETRA.OpenAPI.Results;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Class which creates request for calculation, sends it and waits for response.
    /// </summary>
    internal class CalculationRunner
    {
        #region Constructors

        public CalculationRunner(Structure model, AdmToAdmServiceWrapper serviceWrapper)
        {
            Model = model;
            ServiceWrapper = serviceWrapper;
        }

        #endregion

        #region Proparties

        private Structure Model { get; }
        private AdmToAdmServiceWrapper ServiceWrapper { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Method creates XML request and sends it.
        /// Waits for response while default countdown (180 seconds) elapses.
        /// </summary>
        public bool RunCalculation(ResultKey key, int timeout = 180)
        {
            // A null item means the result type has no case in GetResultPaletteItem.
            ResultPaletteItem result = GetResultPaletteItem(key);

            if (result == null)
            {
                return false;
            }
            else if (!result.CalculateLoadCase && key.CaseType == eDsElementType.eDsElementType_LoadCase)
            {
                // Reached only for a load case on an item with CalculateLoadCase false, for
                // example beam inner forces for a load case. No request is sent and the call
                // reports success.
                return true;
            }

            XmlRequest requestBuilder = new XmlRequest(result, key, Model);
            string request = requestBuilder.CreateXmlRequest();

            // The timeout is passed through unchanged, and the service wrapper's result becomes
            // the return value.
            return ServiceWrapper.SendTaskResultTableAndWaitForResponse(request, timeout);
        }

        private ResultPaletteItem GetResultPaletteItem(ResultKey key)
        {
            // Every entry uses Guid.Empty as the presenter and -1 as the calculation type. Several
            // result types share one data source: beam deformation and relative deformation share
            // one, and all three slab stress and strain types share another.
            // belveNixInnerForces_Extended is never seen here, because the ResultKey setter stores
            // it as belveNixInnerForces.
            switch (key.ResultType)
            {
                case eResultType.belveNixBeamInnerForces:
                    {
                        return new ResultPaletteItem(new Guid("{72707FB6-A2F0-410F-B8AD-AD599AF8D71C}"), Guid.Empty, -1, false); //BEAMS - inner forces
                    }
                case eResultType.belveNixBeamDeformation:
                    {
                        return new ResultPaletteItem(new Guid("{7BAA470D-EC1C-4A2F-9C7B-DEFACACC2F53}"), Guid.Empty, -1, false); //BEAMS - deformation
                    }
                case eResultType.belveNixBeamRelativeDeformation:
                    {
                        return new ResultPaletteItem(new Guid("{7BAA470D-EC1C-4A2F-9C7B-DEFACACC2F53}"), Guid.Empty, -1, false); //BEAMS - relative deformation
                    }
                case eResultType.belveNixDeformations:
                    {
                        return new ResultPaletteItem(new Guid("{D9A2EB8A-F19B-4BF9-BA85-8FC3355FF4BA}"), Guid.Empty, -1, false); //SLABS - deformation
                    }
                case eResultType.belveNixInnerForces:
                    {
                        return new ResultPaletteItem(new Guid("{09909ED4-CD36-45BA-B008-19309D3CC1F2}"), Guid.Empty, -1, false); //SLABS - forces
                    }
                case eResultType.belveNixStress:
                case eResultType.eResultTypeSlabStress:
                case eResultType.belveNixStrains:
                    {
                        return new ResultPaletteItem(new Guid("{E02B1559-E5A6-4C2A-8623-817F73B5477A}"), Guid.Empty, -1, false); //SLABS - stress/strain
                    }
                case eResultType.eReactionsNodes:
                    {
                        return new ResultPaletteItem(new Guid("{CDD5AC28-B66C-4008-AF29-7E8907231187}"), Guid.Empty, -1, false); //Reactions in nodes
                    }
                case eResultType.eResultTypeReactionsSupport0D:
                case eResultType.eResultTypeIntensitySupport1D:
                case eResultType.eResultTypeReactionsSupport1D:
                    {
                        // Same data source as node reactions, but CalculateLoadCase is true, so
                        // these support types are still sent for load cases.
                        return new ResultPaletteItem(new Guid("{CDD5AC28-B66C-4008-AF29-7E8907231187}"), Guid.Empty, -1, true); //Reactions in supports
                    }
                default:
                    ServiceWrapper.LogError(string.Format("Undefined result type: {0}", key.ResultType));
                    return null;
            }
        }

        #endregion
    }
}
