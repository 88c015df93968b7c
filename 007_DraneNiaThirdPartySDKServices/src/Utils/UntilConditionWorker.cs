using System;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal partial class UntilConditionWorker : IUntilConditionWorker
    {
        public void DoUntilNoException<TException>(Action worker, DraneNia.ThirdParty.SDK.Models.Utils.UntilConditionWorkerSettings settings) where TException : Exception
        {
            DoUntil<object, TException>(
                () =>
                {
                    worker();
                    return null;
                },
                (result) => { return true; }, 
                settings
            );
        }
    }
}
