/*
 * Result of one check for one combination. It takes the check's name and calculation ID from the
 * check info, then the combination's name, ID and force. Callers set CheckValue and the two flags
 * through the interface.
 */
using XEP_CheckManager.Model.Infrastructure;
using XEP_CheckManager.Model.Interfaces;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_OneCheckResult : IXEP_OneCheckResult
    {
		public XEP_OneCheckResult()
		{
            this.CombiName = string.Empty;
            this.CheckValue = 0;
            // This force is a placeholder until UpdateCombiData replaces it with the combination's
            // own instance.
            this.Force = XEP_CheckManagerFactory.CreateForce();
            this.IsCalculated = false;
            this.IsExtreme = false;

            this.CheckName = string.Empty;
            this.ClcID = -1;
            this.CombiID = -1;
		}

        public override string ToString()
        {
            return "CheckName:" + this.CheckName + "|" +
                   "ClcID:" + ClcID.ToString() + "|" + 
                   "CombiID:" + CombiID.ToString() + "|" +
                   "CombiName:" + CombiName + "|" +
                   "IsCalc:" + IsCalculated.ToString() + "|" +
                   "IsEx:" + IsExtreme.ToString() + "|" +
                   "CheckValue:" + CheckValue.ToString();
        }

        public bool IsCalculated { get; set; }

        public bool IsExtreme { get; set; }

        public string CombiName { get; set; }

        public double CheckValue { get; set; }

        public IXEP_Force Force { get; set; }

        public string CheckName { get; set; }

        public int ClcID { get; set; }

        public int CombiID { get; set; }

        public void UpdateCombiData(IXEP_OneCombiResult combi)
        {
            CombiName = combi.CombiName;
            CombiID = combi.CombiId;
            // The reference is shared, so later changes to the combination's force, for example
            // through its CreateFrom, show here too.
            Force = combi.Force;
        }

        public void CreateFrom(IXEP_SDFCheckInfo check)
        {
            // Fills only the check side; the combination fields keep their defaults until
            // UpdateCombiData runs.
            CheckName = check.CheckName;
            ClcID = check.ID;
        }
    }
}
