/*
 * One load combination's result: its name and ID, a copied force and load, a computed CheckValue
 * with two flags, and one check result per check in Items. Extreme returns the check result with
 * the largest CheckValue.
 */
using System.Collections.Generic;
using System.Linq;
using XEP_CheckManager.Model.Infrastructure;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Math;
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_OneCombiResult : IXEP_OneCombiResult
    {
        public XEP_OneCombiResult()
        {
            this.CombiName = string.Empty;
            this.CombiId = -1;
            this.CheckValue = 0;
            this.Items = new List<IXEP_OneCheckResult>();
            this.IsCalculated = false;
            this.IsExtreme = false;
            // Force and Load are created here and later filled in place by CreateFrom, so
            // references handed out earlier stay valid.
            this.Force = XEP_CheckManagerFactory.CreateForce();
            this.Load = XEP_CheckManagerFactory.CreateLoad();
        }

        public override string ToString()
        {
            return "Name: " + CombiName + "|" +
                   "ID: " + CombiId.ToString() + "|" +
                   "Force:" + Force.ToString() + "|" + 
                   "IsCalc:" + IsCalculated.ToString() + "|" +
                   "IsEx:" + IsExtreme.ToString() + "|" +
                   "CheckValue:" + CheckValue.ToString();
        }

        public bool IsCalculated { get; set; }

        public bool IsExtreme { get; set; }

        public string CombiName { get; set; }

        public int CombiId { get; set; }

        public double CheckValue { get; set; }

        public List<IXEP_OneCheckResult> Items { get; set; }

        public IXEP_Force Force { get; set; }

        public IXEP_Load Load { get; set; }

        public IXEP_OneCheckResult Extreme()
        {
            // Searches all check results, using CheckValue as the key.
            return XEP_MathUtils.FindMaxValue<IXEP_OneCheckResult>(Items.ToList(), (IXEP_OneCheckResult item) => item.CheckValue);
        }

        public void CreateFrom(IXEP_EmdInternalForcesData force, IXEP_EmdLoadCombiData load)
        {
            // The ID is zero-based but shown from one. The parentheses make it a numeric sum, so
            // LoadName CO1 with ID 0 gives CO1/1, not CO1/01.
            CombiName = load.LoadName + "/" + (force.ID + 1);
            CombiId = force.ID;

            // Resets the two flags but leaves CheckValue and Items unchanged.
            IsCalculated = false;
            IsExtreme = false;

            Force.CreateFrom(force);
            Load.CreateFrom(load);
        }
    }
}
