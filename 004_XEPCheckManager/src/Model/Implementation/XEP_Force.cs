/*
 * Value object for the six internal force components of one combination. It is zeroed at creation
 * and filled by copying from an EMD internal-force record.
 */
using XEP_CheckManager.Model.Interfaces;
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_Force : IXEP_Force
    {

		public XEP_Force()
		{
            this.N = 0;
            this.My = 0;
            this.Mz = 0;
            this.Mx = 0;
            this.Vy = 0;
            this.Vz = 0;
		}

        public override string ToString()
        {
            // Pipe-separated text using the current culture, for example N: 0|My: 0|Mz: 0|Mx:
            // 0|Vy: 0|Vz: 0 for a new instance.
            return "N: " + N.ToString() + "|" + 
                   "My: " + My.ToString() + "|" + 
                   "Mz: " + Mz.ToString() + "|" + 
                   "Mx: " + Mx.ToString() + "|" +
                   "Vy: " + Vy.ToString() + "|" +
                   "Vz: " + Vz.ToString();
        }

        public double N { get; set; }

        public double My { get; set; }

        public double Mz { get; set; }

        public double Mx { get; set; }

        public double Vy { get; set; }

        public double Vz { get; set; }

        public void CreateFrom(IXEP_EmdInternalForcesData load)
        {
            // Doubles are copied by value, so later changes to the source record do not reach this
            // object.
            this.N = load.N;
            this.My = load.My;
            this.Mz = load.Mz;
            this.Mx = load.Mx;
            this.Vy = load.Vy;
            this.Vz = load.Vz;
        }
    }
}
