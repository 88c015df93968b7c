using System;

namespace PrideLor.OneTimeRunner
{
    /// <summary>
    /// Class for function that needs to be run only once
    /// </summary>
    internal class OBVOLOR_OneTimeRunner : IXEP_OneTimeRunner
    {
        #region Fields
        bool m_runned;
        #endregion Fields

        #region Properties

        public Action Fce { get; set; }
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Class for function that needs to be run only once ,
        /// </summary>
        public OBVOLOR_OneTimeRunner()
        {
            m_runned = false;
        }

        #endregion Construction

        public void Run()
        {
            if(m_runned)
            {
                return;
            }

            // A null Fce does not count as run, so Run works once Fce has been set.
            if (Fce != null)
            {
                Fce();

                // The flag is set only after Fce returns. If Fce throws, it stays unrun and the
                // next Run calls it again.
                m_runned = true;
            }
        }
        #endregion Methods
    }
}
