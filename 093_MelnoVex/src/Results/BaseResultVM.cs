/*
 * Abstract base for result view models. Each subclass reports one chapter through OutputType and
 * supplies its own output directory. ChapterFilename turns the reported OutputType into a fixed
 * name.
 */
using MelnoVex.Document;
using IxveTix;
using System;

namespace MelnoVex.Results
{
    public abstract class BaseResultVM
    {

        public string ChapterFilename
        {
            get
            {
                // Most names are the type name without the Chapter suffix, but CapacityChapter
                // gives Flexure and LinearStressChapter gives Linear. An OutputType with no case
                // throws NotImplementedException, so a new chapter type needs a case here before
                // anything reads ChapterFilename for it.
                switch (OutputType)
                {
                    case OutputType.CapacityChapter:
                        return "Flexure";
                    case OutputType.LinearStressChapter:
                        return "Linear";
                    case OutputType.DesignChapter:
                        return "Design";
                    case OutputType.StressLimitationChapter:
                        return "StressLimitation";
                    case OutputType.CrackWidthChapter:
                        return "CrackWidth";
                    case OutputType.CrackAsChapter:
                        return "CrackAs";
                    case OutputType.ShearChapter:
                        return "Shear";
                    case OutputType.TorsionChapter:
                        return "Torsion";
                    case OutputType.InteractionChapter:
                        return "Interaction";
                    case OutputType.FatigueChapter:
                        return "Fatigue";
                    case OutputType.DetailingRulesChapter:
                        return "DetailingRules";
                    case OutputType.BrittleFailureChapter:
                        return "BrittleFailure";
                    case OutputType.LateralStabilityChapter:
                        return "LateralStability";
                    case OutputType.StiffnessChapter:
                        return "Stiffness";
                    case OutputType.DeflectionChapter:
                        return "Deflection";
                    case OutputType.RecalcInternalForcesChapter:
                        return "RecalcInternalForces";
                    case OutputType.FailedExecuteChapter:
                        return "FailedExecute";

                    default:
                        throw new NotImplementedException();
                }
            }
        }
        public abstract OutputType OutputType { get; }
        /// <summary>
        /// The unit system and part id come in with each call rather than from this object's state.
        /// </summary>
        public abstract string GetOutputDirectory(UnitSystem unitSystem, ulong idPart);
    }
}
