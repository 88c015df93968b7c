/*
 * Supplies the fixed strings and internal id that describe the selected load case, combination or
 * class in a calculation request. Instances come only from the static CreateCalculationRequest,
 * because the constructor is private. The case type selects one of three fixed header sets and the
 * model lookup that fills DsId.
 */
using System;

using Results64Enums;

using TORTETRA.OpenAPI.Results;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    /// <summary>
    /// Class store information about load case/combination/class for calculation request.
    /// </summary>
    internal class TypeOfLoadsHeader
    {
        #region Private constructor

        private TypeOfLoadsHeader()
        {
        }

        #endregion

        #region Properties

        public string Resource { get; set; }
        public string PropertyName { get; set; }
        public string PropertyGuid { get; set; }
        public string ValueName { get; set; }
        public string Value { get; set; }
        public int DsId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Method with ResultKey parameter returns TypeOfLoadsHeader,
        /// which will be set for load case/combination/class in calculation request. 
        /// </summary>
        public static TypeOfLoadsHeader CreateCalculationRequest(ResultKey key, Structure model)
        {
            // A null key throws ArgumentException. A null model is accepted and leaves DsId at -1.
            if (key == null)
            {
                throw new ArgumentException("Parameter cannot be null!");
            }

            // Stays -1 when model is null; otherwise it takes whatever the model lookup returns.
            int dsID = -1;

            switch (key.CaseType)
            {
                case eDsElementType.eDsElementType_LoadCase:

                    if (model != null)
                    {
                        dsID = model.FindLoadCaseDsId(key.CaseId);
                    }

                    // Value is the case code written into the request: 0 here, 1 for a combination
                    // and 2 for a class.
                    return new TypeOfLoadsHeader
                    {
                        Resource = "Load.20case",
                        PropertyName = "Load_case",
                        PropertyGuid = "{ED55E890-AF57-11D5-AA11-0050FC1D5C09}",
                        ValueName = "Load.20cases",
                        Value = "0",
                        DsId = dsID
                    };
                case eDsElementType.eDsElementType_Combination:
                    if (model != null)
                    {
                        dsID = model.FindCombinationDsId(key.CaseId);
                    }

                    return new TypeOfLoadsHeader
                    {
                        Resource = "Combination",
                        PropertyName = "Combination",
                        PropertyGuid = "{ED55E892-AF57-11D5-AA11-0050FC1D5C09}",
                        ValueName = "Combinations",
                        Value = "1",
                        DsId = dsID
                    };
                case eDsElementType.eDsElementType_Class:
                    if (model != null)
                    {
                        dsID = model.FindClassDsId(key.CaseId);
                    }

                    // Uses the same PropertyGuid as the combination header; only the names and
                    // Value differ.
                    return new TypeOfLoadsHeader
                    {
                        Resource = "Class",
                        PropertyName = "Class",
                        PropertyGuid = "{ED55E892-AF57-11D5-AA11-0050FC1D5C09}",
                        ValueName = "Classes",
                        Value = "2",
                        DsId = dsID
                    };
            }
            // Any other case type gives null, for example eDsElementType_NonlinearCombination, so
            // callers must handle a missing header.
            return null;
        }

        #endregion
    }
}
