using System;

namespace XEP_AddDataCalculator.Abstract.Protection
{
    /// <summary>
    /// Ochrana.
    /// </summary>
    public interface IXEP_Protection
    {
        /// <summary>
        /// Pokud selže ochrana pak se provede callback.
        /// </summary>
        Action FailCallBack { set; }

        /// <summary>
        /// Spustí ochranu.
        /// </summary>
        void Run();
    }
}
