using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    /// <summary>
    /// One closed thin-walled part of the torsion model: its outline, opening, centre line, centre
    /// of gravity and the ends of the effective wall thickness.
    /// </summary>
    public class TorsionModelItemVM
    {
        public int Id { get; set; }
        public Point2D CgPoint { get; set; }
        public Points2dArrayVM Outline { get; set; }
        public Points2dArrayVM Opening { get; set; }
        public Points2dArrayVM CenterLine { get; set; }
        public Point2D TeffBegin { get; set; }
        public Point2D TeffEnd { get; set; }
    }

    /// <summary>
    /// Holds the torsion parts; Items starts empty rather than null.
    /// </summary>
    public class TorsionModelVM
    {
        public IList<TorsionModelItemVM> Items { get; set; } = new List<TorsionModelItemVM>();
    }

    /// <summary>
    /// Torsion check to EC2 6.3: design torsion, the resistances of concrete, stirrups, longitudinal bars and struts, and the utilisation.
    /// </summary>
    public class TorsionResultVM : BaseCheckResultVM
    {
        /// <summary>
        /// Number of the resisting part an overview row belongs to.
        /// </summary>
        public int Id { get; set; }
        public double TEd { get; set; }
        public double Mx { get; set; }
        public double VEd { get; set; }
        public double Delta_d { get; set; }
        public double TRd { get; set; }
        public double TRdc { get; set; }
        public double TRds { get; set; }
        public double TRdmax { get; set; }
        public double TRdsl { get; set; }
        public double TRdsw { get; set; }
        public double Ak { get; set; }
        public double Uk { get; set; }
        public double Tefi { get; set; }
        public double Fcd { get; set; }
        public double Fctd { get; set; }
        public double Fyd { get; set; }
        public double Fywd { get; set; }
        public double Asl { get; set; }
        public double Asw { get; set; }
        public double Alfacw { get; set; }
        public double Nu { get; set; }
        public double Theta { get; set; }
        public double Constanta2 { get; set; }
        public double U { get; set; }
        public bool IsNecessaryShearAndTorsion { get; set; }
        public Point2D ShearCentre { get; set; }
        public TorsionModelVM TorsionModel { get; set; }

        /// <summary>
        /// One result per resisting part; null when the section has a single part.
        /// </summary>
        public List<TorsionResultVM> OverViewResults { get; set; }

        public override OutputType OutputType => OutputType.TorsionChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                var forces = new List<InternalForcesVM>();
                if (InternalForces != null)
                {
                    InternalForces.Settings = InternalForcesSettings.eMx | InternalForcesSettings.eShear;
                    forces.Add(InternalForces);
                }

                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eMx | InternalForcesSettings.eShear);
        }
    }

    /// <summary>
    /// Torsion check to EC2 (2023): shear stresses from torsion and their resistances.
    /// </summary>
    public class TorsionResultEC23VM : BaseCheckResultVM
    {
        /// <summary>
        /// Number of the resisting part an overview row belongs to.
        /// </summary>
        public int Id { get; set; }
        public double TEd { get; set; }
        public double Mx { get; set; }
        public double VEd { get; set; }
        public double Delta_d { get; set; }
        public double TRd { get; set; }
        public double TautEd { get; set; }
        public double TautRd { get; set; }
        public double TautRdmax { get; set; }
        public double TautRdsl { get; set; }
        public double TautRdsw { get; set; }
        public double Ak { get; set; }
        public double Uk { get; set; }
        public double Teff { get; set; }
        public double Area { get; set; }
        public double Perimeter { get; set; }
        public double AslDistance { get; set; }
        public double Fcd { get; set; }
        public double Fyd { get; set; }
        public double Fywd { get; set; }
        public double Asl { get; set; }
        public double Asw { get; set; }
        public double Nu { get; set; }
        public double EpsX { get; set; }
        public double Theta { get; set; }
        public double U { get; set; }
        public int IdExtreme { get; set; }
        public Point2D ShearCentre { get; set; }
        public TorsionModelVM TorsionModel { get; set; }

        /// <summary>
        /// One result per resisting part; null when the section has a single part.
        /// </summary>
        public List<TorsionResultEC23VM> OverViewResults { get; set; }

        public override OutputType OutputType => OutputType.TorsionChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                var forces = new List<InternalForcesVM>();
                if (InternalForces != null)
                {
                    InternalForces.Settings = InternalForcesSettings.eMx | InternalForcesSettings.eShear;
                    forces.Add(InternalForces);
                }

                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eMx | InternalForcesSettings.eShear);
        }
    }

    /// <summary>
    /// Torsion check to AASHTO LRFD 5.7.3.6: factored torsion, nominal resistances and the resistance factor.
    /// </summary>
    public class TorsionResultAASHTOVM : BaseCheckResultVM
    {
        /// <summary>
        /// Number of the resisting part an overview row belongs to.
        /// </summary>
        public int Id { get; set; }
        public double Tu { get; set; }
        public double Mx { get; set; }
        public double Vu { get; set; }
        public double Delta_d { get; set; }
        public double Tn { get; set; }
        public double Tns { get; set; }
        public double Tnl { get; set; }
        public double Tr { get; set; }
        public double ResistanceFactor { get; set; }
        public double A0 { get; set; }
        public double As { get; set; }
        public double At { get; set; }
        public double Fy { get; set; }
        public double Fyt { get; set; }
        public double Ph { get; set; }
        public double Bv { get; set; }
        public double DuctDiameter { get; set; }
        public double LambdaDuct { get; set; }
        public double Theta { get; set; }
        public double Constant2 { get; set; }
        public double U { get; set; }
        public bool Opening { get; set; }
        public Point2D ShearCentre { get; set; }
        public TorsionModelVM TorsionModel { get; set; }

        /// <summary>
        /// One result per resisting part; null when the section has a single part.
        /// </summary>
        public List<TorsionResultAASHTOVM> OverViewResults { get; set; }

        public override OutputType OutputType => OutputType.TorsionChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                var forces = new List<InternalForcesVM>();
                if (InternalForces != null)
                {
                    InternalForces.Settings = InternalForcesSettings.eMx | InternalForcesSettings.eShear;
                    forces.Add(InternalForces);
                }

                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eMx | InternalForcesSettings.eShear);
        }
    }
}
