/*
 * Holds one row of a stress limitation check: combination and extreme names, the forces, the
 * stress and its limit with a UC value, and the component the row refers to. All values are fixed
 * at construction, and GetCombinationName builds the row's label from the names. The EC subclass
 * adds a check type, six setup values and a boolean flag.
 */
using System;

namespace MelnoVex.Results
{
    public abstract class StressLimitationResultsLineVM
    {
        protected StressLimitationResultsLineVM(string combiName, string extremeName, string modelTypeDescr, InternalForcesVM forces, double sigma, double sigma_lim, double uc, int idComponent, int ownerId, int type, ResponseResultVM responseResult)
        {
            CombiName = combiName;
            Forces = forces;
            Sigma = sigma;
            Sigma_lim = sigma_lim;
            UC = uc;
            IdCompoment = idComponent;
            // The int is cast with no range check, so a number with no matching member is kept as
            // that raw value.
            CompomentType = (ModulusResultsComponentType)type;
            ExtremeName = extremeName;
            OwnerId = ownerId;
            ModelTypeDescr = modelTypeDescr;
            ResponseResults = responseResult;
        }

        public string ExtremeName { get; private set; }
        public string CombiName { get; private set; }
        public InternalForcesVM Forces { get; private set; }
        public double Sigma { get; private set; }
        public double Sigma_lim { get; private set; }
        public double UC { get; private set; }
        public int IdCompoment { get; private set; }
        public int OwnerId { get; private set; }
        public ModulusResultsComponentType CompomentType { get; private set; }
        public string ModelTypeDescr { get; private set; }
        public ResponseResultVM ResponseResults { get; private set; }

        public string GetCombinationName(bool addModelType = true)
        {
            string modelTypeStr = String.Empty;
            // The description is appended only when it is non-empty and addModelType is true.
            if (String.IsNullOrEmpty(ModelTypeDescr) == false && addModelType)
            {
                modelTypeStr = "-" + ModelTypeDescr;
            }
            // Example: CombiName "C1", ExtremeName "E3" and ModelTypeDescr "Long" give
            // "C1/E3-Long". With addModelType false or an empty description the result is "C1/E3".
            // A null CombiName concatenates as empty, giving "/E3".
            return CombiName + "/" + ExtremeName + modelTypeStr;
        }

    }

    /// <summary>
    /// EC variant that keeps the check type, the six K setup values and PretensionDuringTens
    /// exactly as passed, with no processing.
    /// </summary>
    public class StressLimitationResultsLineECVM : StressLimitationResultsLineVM
    {
        public StressLimitationResultsLineECVM(string combiName, string extremeName, string modelTypeDescr, EStressLimitCheckTypeEC stressLimitCheckType, InternalForcesVM forces, double sigma, double sigma_lim, double uc, double k1SetupValue, double k2SetupValue, double k3SetupValue, double k4SetupValue, double k5SetupValue,
            double k6SetupValue, int idComponent, int ownerId, int type, ResponseResultVM responseResult, bool pretensionDuringTens ) : base(combiName, extremeName, modelTypeDescr, forces, sigma, sigma_lim, uc, idComponent, ownerId, type, responseResult)
        {
            CheckType = stressLimitCheckType;
            K1SetupValue = k1SetupValue;
            K2SetupValue = k2SetupValue;
            K3SetupValue = k3SetupValue;
            K4SetupValue = k4SetupValue;
            K5SetupValue = k5SetupValue;
            K6SetupValue = k6SetupValue;
            PretensionDuringTens = pretensionDuringTens;
        }

        public EStressLimitCheckTypeEC CheckType { get; private set; }
        public double K1SetupValue { get; private set; }
        public double K2SetupValue { get; private set; }
        public double K3SetupValue { get; private set; }
        public double K4SetupValue { get; private set; }
        public double K5SetupValue { get; private set; }
        public double K6SetupValue { get; private set; }
        public bool PretensionDuringTens { get; private set; }
    }
}
