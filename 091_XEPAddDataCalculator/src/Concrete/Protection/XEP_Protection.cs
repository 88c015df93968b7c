/*
 * Implements IXEP_Protection with a callback property that outside code can assign but only this
 * class can read.
 */
using System;
using XEP_AddDataCalculator.Abstract.Protection;

namespace XEP_AddDataCalculator.Concrete.Protection
{
    public class XEP_Protection : IXEP_Protection
    {
        public Action FailCallBack { private get; set; }

        #region IXEP_Protection

        public void Run()
        {
        }

        #endregion
    }
}
