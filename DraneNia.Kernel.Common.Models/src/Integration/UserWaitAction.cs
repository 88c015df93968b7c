using System;

namespace DraneNia.Kernel.Common.Models.Integration
{
    /// <summary>
    /// action a host runs when the child sends the message
    /// </summary>
    public class UserWaitAction
    {
        public string Message { get; set; }

        public Action Action { get; set; }
    }
}
