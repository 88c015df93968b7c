using MelnoVex.Document;
using IxveTix;
using System;

namespace MelnoVex.Results
{
    public abstract class BaseResultVM
    {

        /// <summary>
        /// Maps each output type to its chapter file name. An unmapped type throws when read, so a
        /// new OutputType needs a case here.
        /// </summary>
        public string ChapterFilename
        {
            get
            {
                switch (OutputType)
                {
                    case OutputType.Flexure:
                        return "Flexure";
                    case OutputType.Linear:
                        return "Linear";
                    case OutputType.Design:
                        return "Design";
                    case OutputType.StressLimitation:
                        return "StressLimitation";
                    case OutputType.CrackWidth:
                        return "CrackWidth";
                    case OutputType.CrackAs:
                        return "CrackAs";
                    case OutputType.Shear:
                        return "Shear";
                    case OutputType.Torsion:
                        return "Torsion";
                    case OutputType.Interaction:
                        return "Interaction";
                    case OutputType.Fatigue:
                        return "Fatigue";
                    case OutputType.DetailingRules:
                        return "DetailingRules";
                    case OutputType.BrittleFailure:
                        return "BrittleFailure";
                    case OutputType.LateralStability:
                        return "LateralStability";
                    case OutputType.Stiffness:
                        return "Stiffness";
                    case OutputType.Deflection:
                        return "Deflection";
                    case OutputType.RecalcInternalForces:
                        return "RecalcInternalForces";
                    case OutputType.FailedExecute:
                        return "FailedExecute";

                    default:
                        throw new NotImplementedException();
                }
            }
        }
        public abstract OutputType OutputType { get; }
        public abstract string GetOutputDirectory(UnitSystem unitSystem, ulong idPart);
    }
}
