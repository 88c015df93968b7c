/*
 * Holds an AASHTO maximum prestressing area check line, passing value, limit and check value to
 * the base with the fixed eMaxTotalPrestressReinfAs type and a DetailingItemVM built from
 * idComponent.
 */
namespace MelnoVex.Results
{
    public class MaxPrestressReinfAreaAASHTOVM : OneDetailingRulesLineVM
    {
        public MaxPrestressReinfAreaAASHTOVM(double value, double limitValue, double checkValue, int idComponent, double Ag, double Aps, double ApsFpe, double Fc, double Fpe) 
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMaxTotalPrestressReinfAs, new DetailingItemVM(idComponent))
        {
            // Parameters share the property names, so this. is needed to assign the properties
            // rather than the parameters.
            this.Ag = Ag;
            this.Aps = Aps;
            this.ApsFpe = ApsFpe;
            this.Fc = Fc;
            this.Fpe = Fpe;
        }

        public double Ag { get; set; }
        public double Aps { get; set; }
        public double ApsFpe { get; set; }
        public double Fc { get; set; }
        public double Fpe { get; set; }
    }
}
