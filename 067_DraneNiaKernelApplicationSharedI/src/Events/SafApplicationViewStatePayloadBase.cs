/*
 * View-state payload that adds a cancel-click flag, which starts as true.
 */
using DraneNia.Kernel.Common.Models.App;
namespace DraneNia.Kernel.ApplicationShared.Implementation.Events
{
    public class SafApplicationViewStatePayloadBase: ApplicationViewStatePayload
    {
        public bool IsCancelClick { get; set; }=true;
    }
}
