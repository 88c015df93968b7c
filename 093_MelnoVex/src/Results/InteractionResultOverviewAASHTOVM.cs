/*
 * Plain holder for one AASHTO shear and torsion interaction overview row: an id, the shear and
 * torque values with their resistance parts, a ratio and an optional effective shear outline.
 */
namespace MelnoVex.Results
{
    public class InteractionResultOverviewAASHTOVM
    {
        /// <summary>
        /// The outline starts as null and stays so until a caller assigns it; the numeric fields
        /// keep their default of 0.
        /// </summary>
        public InteractionResultOverviewAASHTOVM()
        {
            ShearEffectiveOutline = null;
        }
        public int Id { get; set; }
        public double Vu { get; set; }
        public double Tu { get; set; }
        public double Veff { get; set; }
        public double Vc { get; set; }
        public double Vc_elastic { get; set; }
        public double Vs { get; set; }
        public double Vn { get; set; }
        public double Vr { get; set; }
        public double U { get; set; }
        public Points2dArrayVM ShearEffectiveOutline { get; set; }
    }
}
