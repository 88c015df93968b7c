using System.Windows.Data;
using PrideLor.Animation;
using PrideLor.BackGroundWorkerHelp;
using PrideLor.Info;
using PrideLor.OneTimeRunner;
using PrideLor.Services;
using PrideLor.UnitTest;
using PrideLor.Validation;

namespace PrideLor.Infrastructure
{
    /// <summary>
    /// Factory class for creating common library objects.
    /// </summary>
    public static class OBVOLOR_CommonLibFactory
    {
        #region Methods

        #region Construction
        /// <summary>
        /// Create a new instance of the worker progress change class.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IXEP_WorkerProgressChange<T> CreateWorkerProgressChange<T>()
        {
            return new OBVOLOR_WorkerProgressChange<T>();
        }

        /// <summary>
        /// Create new aplication information class
        /// </summary>
        /// <param name="isUnitTest"></param>
        /// <param name="isConsoleRun"></param>
        /// <param name="isDebugRun"></param>
        /// <returns></returns>
        public static IXEP_AplicationInfo CreateAplicationInfo(bool isUnitTest, bool isConsoleRun, bool isDebugRun)
        {
            return new XEP_AplicationInfo(isUnitTest, isConsoleRun, isDebugRun);
        }

        /// <summary>
        /// Create new dialog service.
        /// </summary>
        /// <returns></returns>
        public static IXEP_DialogService CreateDialogService()
        {
            // Each call creates a separate instance. Nothing is shared or cached.
            return new OBVOLOR_ModalDialogService();
        }

        /// <summary>
        /// For test purpose only
        /// </summary>
        /// <returns></returns>
        public static IXEP_DialogService CreateDialogServiceMoq()
        {
            // Returned as the interface, so callers must cast back to read Messages and Erros.
            return new OBVOLOR_ModalDialogServiceMoq();
        }

        /// <summary>
        /// Create unit test helper
        /// </summary>
        /// <returns></returns>
        public static IXEP_UTHelper GetUTHelper()
        {
            // UnitTestPath is still unset and must be assigned before GetUTDirectory.
            return new OBVOLOR_UTHelper();
        }

        /// <summary>
        /// Create animation provider
        /// </summary>
        /// <returns></returns>
        public static IXEP_AnimationProvider CreateAnimator()
        {
            return new OBVOLOR_AnimationProvider();
        }

        /// <summary>
        /// Create fly animation provider
        /// </summary>
        /// <returns></returns>
        public static IXEP_FlyAnimationProvider CreateFlyAnimationProvider()
        {
            return new OBVOLOR_FlyAnimationProvider();
        }

        /// <summary>
        /// Creates a new IXEP_OneTimeRunner instance that ensures the specified action is executed only once.
        /// </summary>
        /// <remarks>Once the associated action has been run, further invocations of the runner do nothing.
        /// This is useful for scenarios such as initialization routines where repeated execution is undesirable.</remarks>
        /// <returns>An IXEP_OneTimeRunner that runs the configured action a single time. Subsequent invocations of the runner
        /// have no effect.</returns>
        public static IXEP_OneTimeRunner CreateOneTimeRunner()
        {
            // Fce is unset, so Run does nothing until an action is assigned.
            return new OBVOLOR_OneTimeRunner();
        }

        /// <summary>
        /// Returned through IXEP_ShowValidationError, not the range interface that PrepareValidator
        /// works with.
        /// </summary>
        public static IXEP_ShowValidationError  CreateShowValidationErrorRange(string superTitle, 
                                                                                string propName, 
                                                                                double min, 
                                                                                double max, 
                                                                                IValueConverter conventor = null)
        {
            // min and max are stored as given. No ordering between them is checked.
            OBVOLOR_ShowValidationErrorRange validator = new OBVOLOR_ShowValidationErrorRange
            {
                SuperTitle = superTitle,
                PropertyName = propName,
                Min = min,
                Max = max,
                Conventor = conventor
            };

            return validator;
        }


        #endregion Construction

        #endregion Methods
    }
}
