using System;
using System.Linq;
using System.Runtime.InteropServices;
using ESA = EnvESA80;
using CmnDCL = DraneNia.Kernel.Common.Models;

namespace TORTETRA.OpenAPI
{
    //! \brief TORTETRA Engineer project.
    /*! Instances are obtained from OpenAPI.Environment.OpenProject, CreateProject or ImportProjectFromFile.
     *  The project is closed without saving when the object is finalized.
     */
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("8F328550-1412-4660-BA49-F404D057B196")]
    public class EsaProject
    {
        #region Constructors:
        /// <summary>
        /// Guid.Empty means no project. Both the finalizer and CloseAllProjects skip such objects.
        /// </summary>
        internal Guid MyProjectID;
        AdmToAdmServiceWrapper ServiceWrapper;

        //! Constructor for a project with the given UUID.
        /*!
         * \param serviceWrapper The service wrapper shared by all objects.
         * \param ProjId UUID of a TORTETRA Engineer project.
         */
        public EsaProject(object serviceWrapper, System.Guid ProjId)
        {
            // Model is created before the cast below, so an argument that is not an
            // AdmToAdmServiceWrapper throws InvalidCastException only after this.
            Model = new Structure();
            Model.SetServiceWrapper(serviceWrapper);

            ServiceWrapper = (AdmToAdmServiceWrapper)serviceWrapper;
            MyProjectID = ProjId;
        }

        //! Destructor using unmanaged code context.
        ~EsaProject()
        {
            // Closes without saving. CloseAllProjects suppresses this finalizer for projects it
            // has already closed.
            if (!MyProjectID.Equals(System.Guid.Empty))
            {
                CloseProject(SaveMode.SaveChangesNo);
            }
        }

        #endregion

        //! To have the TORTETRA Engineer project perform a calculation.
        /*!
         * \return Void
         */
        public void RunCalculation()
        {
            // No project ID is passed, so the wrapper alone decides which project is calculated.
            ServiceWrapper.RunCalculation();
        }

        //! To force the creation of a finite element mesh.
        /*!
         * \return Void
         */
        public void CreateMesh()
        {
            // No project ID is passed here either.
            ServiceWrapper.CreateMesh();
        }

        //! To close the Project.
        /*!
         * \param savemode How to handle unsaved changes; SaveMode.SaveChangesNo will not save anything.
         * \return true when the project was closed.
         */
        public bool CloseProject(SaveMode savemode)
        {
            ESA.TEnvESAApp_SaveChanges saveMode = (ESA.TEnvESAApp_SaveChanges)savemode;
            bool OK = ServiceWrapper.CloseProject(saveMode, MyProjectID); // id needed but we do have it.
            return OK;
        }

        //! UUID of this TORTETRA Engineer project.
        public ApiGuid ProjectID
        {
            // A new ApiGuid is produced on each get through the explicit conversion.
            get { return (ApiGuid)MyProjectID; }
        }

        public Structure Model { get; }
    }
}
