/*
 * Holds five values passed in the order cmin, cminb, cmindur, cnom, ccalc. Nothing here derives
 * one from another, so callers must supply consistent values.
 */
namespace MelnoVex
{
    public class ConcreteCoverValues
    {
        public ConcreteCoverValues(double cmin, double cminb, double cmindur, double cnom, double ccalc)
        {
            CMin = cmin;
            CMinB = cminb;
            CMinDur = cmindur;
            CNom = cnom;
            CCalc = ccalc;
        }

        public double CMin { get; private set; }
        public double CMinB { get; private set; }
        public double CMinDur { get; private set; }
        public double CNom { get; private set;}
        public double CCalc { get; private set; }
    }
}
