using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// extensions
    /// </summary>
    public static class ApplicationPayLoadExtensions
    {
        /// <summary>
        /// cast payload
        /// </summary>
        /// <typeparam name="T">type of payload</typeparam>
        /// <param name="payLoad">payload</param>
        /// <returns>cast payload to T</returns>
        public static T GetPayload<T>(this ApplicationPayload payLoad) where T : class
        {
            // A payload of another type casts to null and fails the guard, so a wrong T throws
            // instead of returning null.
            return Guard.IsNotNull(payLoad as T, nameof(payLoad));
        }
    }
}
