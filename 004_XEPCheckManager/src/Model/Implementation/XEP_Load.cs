/*
 * Stores a load combination's identity and classification, copied from an EMD load-combination
 * record. The interface exposes only getters, so callers fill it through CreateFrom.
 */
using XEP_CheckManager.Model.Interfaces;
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_Load : IXEP_Load
    {

		public XEP_Load()
		{
            // Until CreateFrom runs, ID, LimitState and CombiType are -1, Type is 1 and CombiKey
            // is empty.
            this.ID = -1;
            this.Type = 1;
            this.LimitState = -1;
            this.CombiKey = string.Empty;
            this.CombiType = -1;
		}

        public int ID { get; set; }

        public int Type { get; set; }

        public int LimitState { get; set; }

        public string CombiKey { get; set; }

        public int CombiType { get; set; }

        public void CreateFrom(IXEP_EmdLoadCombiData load)
        {
            this.ID = load.ID;
            this.Type = load.Type;
            this.LimitState = load.LimitState;
            this.CombiKey = load.CombiKey;
            this.CombiType = load.CombiType;
        }
    }
}
