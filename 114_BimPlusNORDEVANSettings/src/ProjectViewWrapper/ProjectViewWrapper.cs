using msclr.interop;
using System.Windows.Forms;


namespace ProjectViewWrapper
{
   /// <summary>
   /// Callers reach the single ProjectViewWrapper instance through the static GetProjectViewWrapper
   /// and use only this abstract surface.
   /// </summary>
   public abstract class IProjectViewWrapper
    {
        /// <summary>
        /// Get the reference to the IProjectViewWrapper.
        /// </summary>
        /// <returns>IProjectViewWrapper.</returns>
        public static IProjectViewWrapper GetProjectViewWrapper()
        {
            return ProjectViewWrapper.GetProjectViewWrapper();
        }

        /// <summary>
        /// Copy the current 3D view into clipboard
        /// </summary>
        /// <returns>true if successful, false otherwise</returns>
        public abstract bool CopyCurrentViewIntoClipboard();
    }


    /// <summary>
    /// Wrapper object for everything to do with TORTETRA Engineer's 3D drawing window aka Project View.
    /// </summary>
    public partial class ProjectViewWrapper:IProjectViewWrapper
    {
        /// <summary>
        /// Get the reference to the ProjectViewWrapper.
        /// </summary>
        /// <returns>IProjectViewWrapper.</returns>
        public static IProjectViewWrapper GetProjectViewWrapper()
        {
            // Returns the one instance created by the static field initializer, so every caller
            // shares it.
            return m_This;
        }
        //----------------------------------------------------------
        // PRIVATE METHODS
        //----------------------------------------------------------
        #region PRIVATE METHODS
        ProjectViewWrapper()
        {
        }

        /// <summary>
        /// Created once when the type is initialized; the private constructor leaves this as the
        /// only instance.
        /// </summary>
        private static readonly ProjectViewWrapper m_This = new ProjectViewWrapper();
        #endregion
    }
}
