/*
 * Handler result with separate OK and cancel flags, both false until set.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationUserConfirmEventResult : ApplicationCallBackResult
    {
        public bool IsOk { get; set; }

        public bool IsCancel { get; set; }
    }
}
