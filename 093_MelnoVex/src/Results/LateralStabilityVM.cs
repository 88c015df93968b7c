/*
 * Defines the data objects for a lateral stability check and the result holder that gathers them.
 * Small immutable records each keep one outcome: a tilt-angle result, that result at a position, a
 * cracking-moment stress with its limit, a compression stress check with a derived utilization,
 * and a tensile stress with its position, each with the point where it applies. The beam geometry
 * and stage data classes supply the length, the support positions and the stage parameters.
 * LateralStabilityVM holds all of these, each null until assigned, and serves its forces and a
 * de-duplicated input force list with Settings forced to eAll.
 */
using MelnoVex.Document;
using IxveTix;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class SectionLateralStabilityOneResultVM
    {
        /// <summary>
        /// An immutable record; every value is fixed by the constructor.
        /// </summary>
        public SectionLateralStabilityOneResultVM(TypeSectionLateralStabilityResult type, double tiltAngle,
                double ma, double mr, double fs)
        {
            Type = type;
            TiltAngle = tiltAngle;
            Ma = ma;
            Mr = mr;
            Fs = fs;
        }

        public double TiltAngle { get; private set; }
        public double Ma { get; private set; }
        public double Mr { get; private set; }
        public double Fs { get; private set; }
        public TypeSectionLateralStabilityResult Type { get; private set; }
    }

    public class SectionLateralStabilityPositonResultVM
    {
        /// <summary>
        /// Pairs a position on the member with one immutable result.
        /// </summary>
        public SectionLateralStabilityPositonResultVM(double position, SectionLateralStabilityOneResultVM result)
        {
            Position = position;
            Result = result;
        }

        public double Position { get; private set; }
        public SectionLateralStabilityOneResultVM Result { get; private set; }
    }

    public class CrackingMomentResultVM
    {
        /// <summary>
        /// Builds the Point from the two coordinates, so callers pass plain numbers instead of a
        /// point object.
        /// </summary>
        public CrackingMomentResultVM(double stress, double limitStress, double pointX, double pointY)
        {
            Stress = stress;
            LimitStress = limitStress;
            Point = new Point2D(pointX, pointY);
        }

        public double Stress { get; private set; }
        public double LimitStress { get; private set; }
        public Point2D Point { get; private set; }
    }

    public class PressureConcreteStressCheckVM
    {
        public PressureConcreteStressCheckVM(double stress, double limitStress, double limitStressCoeff, double pointX, double pointY)
        {
            Stress = stress;
            LimitStress = limitStress;
            LimitStressCoeff = limitStressCoeff;
            Point = new Point2D(pointX, pointY);
        }

        public double Stress { get; private set; }
        public double LimitStress { get; private set; }
        public double LimitStressCoeff { get; private set; }
        public Point2D Point { get; private set; }

        public double UC
        {
            get
            {
                // The utilization is Stress / LimitStress; for example 12 / 15 gives 0.8. If
                // Precision.IsZero treats the limit as zero, the division is skipped and 10 is
                // returned instead.
                if (Precision.IsZero(LimitStress))
                {
                    return 10;                                                          // the utlization coeff is higher that max = 1.0
                }
                else
                {
                    return Stress / LimitStress;
                }
            }
        }
    }

    public class MaxTensileConcreteStressVM
    {
        public MaxTensileConcreteStressVM(double stress, double positionOnMember, double pointX, double pointY)
        {
            Stress = stress;
            PositionOnMember = positionOnMember;
            Point = new Point2D(pointX, pointY);
        }

        public double Stress { get; private set; }
        public Point2D Point { get; private set; }
        public double PositionOnMember { get; private set; }
    }

    /// <summary>
    /// Data for drawing picture of the beam geometry
    /// </summary>
    public class LateralStabilityBeamGeomVM
    {
        /// <summary>
        /// Keeps the supports list that was passed in rather than a copy, so later changes made by
        /// the caller show up here.
        /// </summary>
        public LateralStabilityBeamGeomVM(double length, List<double> supports)
        {
            Lenght = length;
            Supports = supports;
        }

        //it is on position = 0
        public double Lenght { get; private set; }

        //it is on position 0 and Length
        public List<double> Supports { get; private set; }       //each support has its position on the member
    }

    /// <summary>
    /// Gets data for one stage and displays them 
    /// </summary>
    public class LateralStabilityStageDataVM
    {
        public LateralStabilityStageDataVM(
           LateralStabilityStageType stageType,
           double loopTolerance,
           double sweepTolerance,
           double ei)
        {
            StageType = stageType;
            LoopTolerance = loopTolerance;
            SweepTolerance = sweepTolerance;
            Ei = ei;
        }

        /// <summary>
        /// Fills the values that only the seated stage uses; until this is called they stay 0. The
        /// constructor sets only the values that every stage has.
        /// </summary>
        public void SetSeatedStage(double alpha, double hr, double hcg, double zmax, double kTheata, double camber)
        {
            Alpha = alpha;
            Hr = hr;
            Hcg = hcg;
            Zmax = zmax;
            KTheta = kTheata;
            Camber = camber;
        }

        public LateralStabilityStageType StageType { get; private set; }
        public double LoopTolerance { get; private set; }
        public double SweepTolerance { get; private set; }
        public double Ei { get; private set; }

        public double Alpha { get; private set; }   //only for StageType.Seated
        public double Hr { get; private set; }       //only for StageType.Seated
        public double Hcg { get; private set; }       //only for StageType.Seated
        public double Zmax { get; private set; }       //only for StageType.Seated
        public double KTheta { get; private set; }       //only for StageType.Seated
        public double Camber { get; private set; }       //only for StageType.Seated
    }

    public class LateralStabilityVM : BaseCheckResultVM
    {
        /// <summary>
        /// Every result part starts null, and MaxTensileConcreteStress is null by default, so
        /// readers must check each one before use. InputInternalForcesTable in particular must be
        /// set before GetAllInputInternalForces is called.
        /// </summary>
        public LateralStabilityVM() : base()
        {
            InputInternalForcesTable = null;
            BeamGeomDataVM = null;
            StageDataVM = null;
            ExtremeResultAgainstFailure = null;
            ExtremeResultAgainstCracking = null;
            PressureConcreteStressCheck = null;
            CrackingMomentResult = null;
        }

        public override OutputType OutputType => OutputType.LateralStabilityChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                // No copy is made here: the InternalForces object itself receives Settings eAll
                // and is returned, so the change stays on it after the call.
                List<InternalForcesVM> lst = new List<InternalForcesVM>();

                InternalForces.Settings = InternalForcesSettings.eAll;

                lst.Add(InternalForces); 

                return lst;
            }
        }

        public List<InputInternalForcesVM> InputInternalForcesTable { get; set; }
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Walks InputInternalForcesTable in order and keeps an item only if
            // ExistInputInternalForcesInList finds no match among the items already kept, so the
            // first of any duplicates wins. Each kept item gets Settings eAll on the object
            // itself, not on a copy. A null table makes the foreach throw.
            List<InputInternalForcesVM> inputInternalForcesVMs = new List<InputInternalForcesVM>();
            foreach (InputInternalForcesVM item in InputInternalForcesTable)
            {
                if (ExistInputInternalForcesInList(item, inputInternalForcesVMs) == false)
                {
                    item.Settings = InternalForcesSettings.eAll;
                    inputInternalForcesVMs.Add(item);
                }
            }

            return inputInternalForcesVMs;
        }

        public LateralStabilityBeamGeomVM BeamGeomDataVM { get; set; }
        public LateralStabilityStageDataVM StageDataVM { get; set; }
        public SectionLateralStabilityPositonResultVM ExtremeResultAgainstFailure { get; set; }
        public SectionLateralStabilityPositonResultVM ExtremeResultAgainstCracking { get; set; }
        public PressureConcreteStressCheckVM PressureConcreteStressCheck { get; set; }
        public CrackingMomentResultVM CrackingMomentResult { get; set; }
        public MaxTensileConcreteStressVM MaxTensileConcreteStress { get; set; }
    }
}
