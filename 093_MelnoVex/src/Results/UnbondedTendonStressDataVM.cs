/*
 * Record of one unbonded tendon stress check: Name, PermanentStress, DeltaVariableStress,
 * DeltaSigmaPULS, LimitStress, FpEd, FpRd and CheckValue. All values come from the constructor,
 * and every setter is private, so an instance does not change after construction.
 */
namespace MelnoVex.Results
{
    public class UnbondedTendonStressDataVM
    {
        /// <summary>
        /// Arguments map to the properties in order, except that name comes last.
        /// </summary>
        public UnbondedTendonStressDataVM(double permanent, double deltaVariable, double deltaSigmaP, double limitStress, double fpEd, double fpRd, double checkValue, string name)
        {
            this.Name = name;
            this.PermanentStress = permanent;
            this.DeltaVariableStress = deltaVariable;
            this.DeltaSigmaPULS = deltaSigmaP;
            this.LimitStress = limitStress;
            this.FpEd = fpEd;
            this.FpRd = fpRd;
            this.CheckValue = checkValue;
        }

        public string Name { get; private set; }

        public double PermanentStress { get; private set; }

        public double DeltaVariableStress { get; private set; }

        public double DeltaSigmaPULS { get; private set; }

        public double LimitStress { get; private set; }

        public double FpEd { get; private set; }

        public double FpRd { get; private set; }

        public double CheckValue { get; private set; }
    }
}
