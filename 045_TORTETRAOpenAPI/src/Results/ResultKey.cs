/*
 * Describes which result to load. Most properties read and write straight through to a wrapped
 * CXEP_ResultKey, casting between the API enums and the engine's integers. EntityName, CaseType
 * and CaseId are held only in this object. Later, ResultsAPI.ConvertKey resolves them to internal
 * ids and writes those ids into the wrapped key. RibRecalculationType is derived from ResultType
 * and Dimension and has no setter.
 */
using System;
using System.Runtime.InteropServices;

using Results64Enums;
using ExternalResultsAPI;

namespace TORTETRA.OpenAPI.Results
{
    [Guid("154FD586-ADBD-4175-BB30-FC4DEEE26C49")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ResultKey
    {
        private CXEP_ResultKey EP_Key;

        #region Constructors
        public ResultKey()
        {
            EP_Key = new CXEP_ResultKey();
        }

        internal ResultKey(CXEP_ResultKey ep_ResultKey)
        {
            EP_Key = ep_ResultKey;
        }
        #endregion

        #region Properties
        public eDimension Dimension
        {
            get { return (eDimension)EP_Key.GetDimension(); }
            set { EP_Key.SetDimension((int)value); }
        }

        /// <summary>
        /// Kept here and not in the wrapped key. ResultsAPI.GetElementDsId looks it up in the
        /// model, using EntityType to choose which lookup to run.
        /// </summary>
        public String EntityName { get; set; }

        public eDsElementType EntityType
        {
            get { return (eDsElementType)EP_Key.GetEntityType(); }
            set { EP_Key.SetEntityType((uint)value); }
        }

        public eResLocation Location
        {
            get { return (eResLocation)EP_Key.GetLocation(); }
            set { EP_Key.SetLocation((int)value); }
        }

        public byte Magnitude
        {
            get { return EP_Key.GetMagnitude(); }
            set { EP_Key.SetMagnitude(value); }
        }

        /// <summary>
        /// Reading and writing use different engine calls: GetResultTypeID to read, and
        /// SetResultType with a Guid to write.
        /// </summary>
        private ApiGuid ResultTypeID
        {
            get { return (ApiGuid)EP_Key.GetResultTypeID(); }
            set { EP_Key.SetResultType((Guid)value); }
        }

        /// <summary>
        /// The setter maps belveNixInnerForces_Extended to belveNixInnerForces, so the extended type is
        /// never stored in the wrapped key.
        /// </summary>
        public eResultType ResultType
        {
            // Reads the integer type from the engine's result type object and casts it. After
            // setting belveNixInnerForces_Extended, this getter returns belveNixInnerForces.
            get { return (eResultType)EP_Key.GetResultType().GetFemResultType(); }
            set { EP_Key.SetResultType(ConvertResultType(value)); }
        }

        /// <summary>
        /// Only the extended inner-forces value is remapped. Every other value passes through as
        /// its plain integer.
        /// </summary>
        private int ConvertResultType(eResultType resultType)
        {
            if (resultType == eResultType.belveNixInnerForces_Extended)
            {
                resultType = eResultType.belveNixInnerForces;
            }

            return (int)resultType;
        }

        public eRibRecalculationType RibRecalculationType
        {
            get
            {
                // The result type is checked first, and only types not listed here fall through to
                // the dimension test. For example, belveNixBeamDeformation gives eDontRecalculate
                // whatever the dimension, while belveNixStress with eDim_1D gives
                // eRecalculateForChecks.
                switch (this.ResultType)
                {
                    case eResultType.belveNixBeamDeformation:
                    case eResultType.belveNixBeamRelativeDeformation:
                        return eRibRecalculationType.eDontRecalculate;
                    case eResultType.belveNixBeamInnerForces:
                        return eRibRecalculationType.eRecalculateForInnerForces;
                    case eResultType.eResultTypeReactionsSupport0D:
                    case eResultType.eResultTypeIntensitySupport1D:
                    case eResultType.eResultTypeReactionsSupport1D:
                        return eRibRecalculationType.eRecalculateForChecks;
                    default:
                        break;
                }

                // Result types outside the switch recalculate for checks only on 1D keys. Any
                // other dimension gives eDontRecalculate.
                if (Dimension == eDimension.eDim_1D)
                {
                    return eRibRecalculationType.eRecalculateForChecks;
                }

                return eRibRecalculationType.eDontRecalculate;
            }
        }

        public eCoordSystem CoordSystem
        {
            get { return (eCoordSystem)EP_Key.GetCoordSystem(); }
            set { EP_Key.SetCoordSystem((int)value); }
        }

        /// <summary>
        /// CaseType chooses which model lookup turns CaseId into an internal id in
        /// ResultsAPI.GetCaseDsId, and which header TypeOfLoadsHeader builds. It also decides
        /// whether ModifyResultTypeForRequest swaps stress for slab stress.
        /// </summary>
        public eDsElementType CaseType { get; set; }

        public ApiGuid CaseId { get; set; }
        #endregion

        public string TextOutput()
        { return EP_Key.GetTextOutput(); }

        /// <summary>
        /// Returns the field itself. ConvertKey's SetEntityID and SetCase writes therefore land in
        /// this key's engine object.
        /// </summary>
        internal CXEP_ResultKey GetEP_Key()
        { return EP_Key; }
    }
}
