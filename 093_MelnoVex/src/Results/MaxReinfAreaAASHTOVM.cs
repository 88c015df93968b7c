/*
 * Records an AASHTO maximum longitudinal reinforcement area check line, sending value, limit and
 * check value to the base with the fixed eMaxTotalLongReinfAs type and a new DetailingItemVM for
 * idComponent, and keeping the six inputs as properties.
 */
namespace MelnoVex.Results
{
    public class MaxReinfAreaAASHTOVM : OneDetailingRulesLineVM
    {
        public MaxReinfAreaAASHTOVM(double value, double limitValue, double checkValue, int idComponent, double As, double Ag, double Aps, double ApsFpu, double Fy, double Fpu) 
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxTotalLongReinfAs, new DetailingItemVM(idComponent))
        {
            this.As = As;
            this.Ag = Ag;
            this.Aps = Aps;
            this.ApsFpu = ApsFpu;
            this.Fy = Fy;
            this.Fpu = Fpu;
        }

        public double As { get; set; }
        public double Ag { get; set; }
        public double Aps { get; set; }
        public double ApsFpu { get; set; }
        public double Fy { get; set; }
        public double Fpu { get; set; }
    }
}
