/*
 * Wraps one wait action with an IsRun flag that starts false; the action itself cannot be
 * replaced.
 */
namespace DraneNia.Kernel.Common.Models.Integration
{
    public class UserWaitActionRunState
    {
        public UserWaitActionRunState(UserWaitAction userAction)
        {
            UserAction = userAction;
        }

        public UserWaitAction UserAction { get; }

        public bool IsRun { get; set; }
    }
}
