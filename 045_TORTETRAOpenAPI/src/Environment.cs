using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Linq.Expressions;
using System.Windows.Forms;
using GarveNor;

using ESA = EnvESA80;
using TORTETRA.OpenAPI.Models;
using CmnDCL = DraneNia.Kernel.Common.Models;

using DraneNia.AdmToAdm.AdmSignalR.Contracts;
using System.Security.Policy;
using System.Reflection.Emit;

namespace TORTETRA.OpenAPI
{
    //! \ingroup GeneralOpenAPI
    //! \namespace TORTETRA.OpenAPI
    //! \brief "TORTETRA.OpenAPI" is a namespace containing the public OpenAPI classes.
    /*! Always reference exactly the version of TORTETRA.OpenAPI.dll that you evaluate
        and that exists in the relevant TORTETRA Engineer installation directory.     
         */

    //! \brief Main class of the OpenAPI. Instantiation of _this_ class is needed to do anything.
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("01A31113-9353-44cc-A1F4-C6F1210E4B30")]
    public class Environment : IDisposable
	{
        static string ApiVer = "1.0.0.0";

        //! \brief Initiate a an instance of the Environment class.
        //! At its minimum, for TORTETRA Engineer version 14.0 and higher, this requires the directory path
        //! to the first level directory of an active TORTETRA Engineer installation and a request for the
        //! version of the APi to be instantiated.
        public Environment(string jalvaVexSystemPath, string appTempPath, string ReqAPIversion)
        {
            // Init throws on a version mismatch or a failed service start, so the constructor
            // throws instead of returning an object that cannot be used.
            Init(jalvaVexSystemPath, appTempPath, ReqAPIversion);
        }

		/// <summary>
		/// Objects made this way have no ServiceWrapper, so Init must be called before any other
		/// member.
		/// </summary>
		public Environment() { /* This _must_ exist, otherwise C/C++ programs crash */ }

		//!  Destructor for unmanaged code.
		~Environment()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(true) is optimal for readability and maintainability.
			Dispose(false);
		}

		// Implement IDisposable.
		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose, the finalizer must not run Dispose(false) again.
			GC.SuppressFinalize(this);
		}

		//! Set attribute disposed to true if it has completed.
		private bool disposed = false;
		/*!
		  Dispose version for children, as detailed in 
		  http://msdn2.microsoft.com/en-us/library/b1yfkh5e(VS.80).aspx
		  \param itIsSafeToAlsoFreeManagedObjects true when called from Dispose, false when called from the destructor.
		*/
        internal virtual void Dispose(bool itIsSafeToAlsoFreeManagedObjects)
		{
			// Only the first call does any work; later calls return at once.
			if (!this.disposed)
			{
				// Projects and the wrapper are released only on the Dispose path, not from the
				// finalizer.
				if (itIsSafeToAlsoFreeManagedObjects)
				{                    
                    // Cleanup:
                    CloseAllProjects(SaveMode.SaveChangesNo);
                    
                    // Projects are closed before this, because each close is sent through this
                    // wrapper.
                    ServiceWrapper.Dispose();
                    ServiceWrapper = null;
                }
				// The flag is also set on the finalizer path, so nothing is cleaned up later from
				// the same object.
				disposed = true;
			}
		}

        //! Installation directory of TORTETRA Engineer, also used to resolve assemblies.
        private string JalvaVexSystemPath;
        public string AppTempPath { get; private set; }

        //! Reference to service wrapper which controls the IPC communication channels to the TORTETRA.AdmServer process.
        AdmToAdmServiceWrapper ServiceWrapper;

        //! Retrieve error repository containing any errors that have occurred during AdmServer communication.
        public ErrorRepository ErrorRepository
        {
            get
            {
                // Throws NullReferenceException before Init or after Dispose, because
                // ServiceWrapper is null then.
                return ServiceWrapper.ErrorRepository;
            }
        }

        //! \brief Initialize instance of Environment class with required settings.
        public bool Init(string jalvaVexSystemPath, string appTempPath, string ReqAPIversion)
        {
            // The version is checked first, so a mismatch throws before any paths, handlers or
            // services are set up.
            CheckVersion(ReqAPIversion);

            // fix paths
            this.JalvaVexSystemPath = FixPath(jalvaVexSystemPath);
            // FixPath throws NullReferenceException on a null path.
            this.AppTempPath = FixPath(appTempPath);            

            // hook up the resolution to the partner API libraries
            AppDomain dom = AppDomain.CurrentDomain;
            // Each call to Init adds one more handler to the current AppDomain.
            dom.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);

            // Both paths passed here end with a backslash.
            ServiceWrapper = new AdmToAdmServiceWrapper(JalvaVexSystemPath, AppTempPath);            
            bool OK = ServiceWrapper.Create();

            // Failure reaches COM clients as an exception, so whenever Init returns, it returns
            // true.
            if (!OK) throw new System.Runtime.InteropServices.InvalidComObjectException("TORTETRA.OpenAPI.Environment construct failure");
            
            return (OK);
        }

        //! Throws when the requested API version differs from the version of this library.
        void CheckVersion(string ReqAPIversionStr)
        {
            Type myType = typeof(Environment);
            Assembly assembly = Assembly.GetAssembly(myType);
            // The comparison is exact and case-sensitive.
            if (ApiVer != ReqAPIversionStr)
            {
                string str = "TORTETRA.OpenAPI.Environment: requested version " + ReqAPIversionStr + " of TORTETRA.OpenAPI is not available in this library: " + Path.GetFullPath(assembly.Location) + ". This library contains version " + ApiVer + " .";
                throw new InvalidOperationException(str);
            }
        }
        //! Standard resolution call.
        Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string resolvedPath = "";
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            AssemblyName[] referencedAssemblies = myAssembly.GetReferencedAssemblies();

            // args.Name is a display name such as "Foo, Version=..., Culture=...", which gives
            // "Foo.dll". A simple name with no comma is taken whole.
            string assemblyName = (args.Name.IndexOf(",") < 0 ? args.Name : args.Name.Substring(0, args.Name.IndexOf(","))) + ".dll";

            string systemEngineerInstallationPath = Path.Combine(JalvaVexSystemPath, assemblyName);
            // A file in the installation directory takes precedence over the subfolder.
            if (File.Exists(systemEngineerInstallationPath)) resolvedPath = systemEngineerInstallationPath;

            if (File.Exists(systemEngineerInstallationPath) == false)
            {
                // This path is relative, so it is resolved against the process's current
                // directory, not the installation directory.
                string jalvaVexPartnerApiLibrarySubFolderPath = Path.Combine("OpenAPI_dll", assemblyName);
                if (File.Exists(jalvaVexPartnerApiLibrarySubFolderPath)) resolvedPath = jalvaVexPartnerApiLibrarySubFolderPath;
            }

            // Returning null lets the runtime try other handlers or report the load failure.
            if (String.IsNullOrWhiteSpace(resolvedPath)) return (null);

            // Load and return the assembly
            Assembly resolvedAssembly = Assembly.LoadFrom(resolvedPath);
            return resolvedAssembly;
        }

        //! Window state in which the TORTETRA Engineer application is started.
        /*!
            When an instance of TORTETRA.OpenAPI.Environment is instantiated, TORTETRA Engineer is not yet running.
            To start it, call RunJalvaVex with one of these window states.
             */
        public enum GuiMode
        {
            /// <summary>
            /// These numbers are cast directly to ESA.TEnvESAApp_ShowWindow, so each must equal the
            /// matching value there.
            /// </summary>
            ShowWindowHide = 0,
            ShowWindowShow = 1,         /*!< Same as SW_NORMAL. */
            ShowWindowShowNA = 2,
            ShowWindowShowNormal = 3,
            ShowWindowShowMinimized = 4,
            ShowWindowShowMinNoActive = 5
        }

        //! \brief Start TORTETRA Engineer.
        /*!
            When an instance of TORTETRA.OpenAPI.Environment is instantiated, TORTETRA Engineer is not yet running.
            To start it, call this function. Optionally you can tell it in which window state to start.
            If you explicitly give the window state, then any subsequently also explicitly given will have
            no effect. To non-interactively start it all alone in a dedicated window state and stick with 
            that, the guimode would have to be explicitly given.
            \param guimode Indicating which window state to start TORTETRA Engineer in.
            \return returns true on success
            Some exceptions raised by COM are:
            0x800706BA   -2147023174 : The RPC server is unavailable.
            \see GuiMode
            */
        public bool RunJalvaVex(GuiMode guimode)
        {
            int x = (int)guimode;
            // The conversion is by number, not by name.
            ESA.TEnvESAApp_ShowWindow gm = (ESA.TEnvESAApp_ShowWindow)x;
            bool OK = (ServiceWrapper.RunJalvaVex(gm));
            return OK;
        }

        //! \brief Open an existing TORTETRA Engineer project.
        /*!
            This will start the TORTETRA Engineer gui if it was not yet running.
            Best practice is to open it in a non-interactive way e.g. first like this:
            eng = esa.RunJalvaVex(notInteractive);

            \param path Path with back slashes pointing to the ESA/ESAXML file you want to open.            
            \return an instance of TORTETRA.OpenAPI.EsaProject class.
            Return value can be null if Project could not be opened.
            */
        public EsaProject OpenProject(string path)
        {
            System.Guid ProjectID;
            // ProjectID is meaningful only when OK is true.
            bool OK = ServiceWrapper.OpenProject(path, out ProjectID); // id is needed afterwards.
            if (OK) {
                EsaProject proj = new EsaProject(ServiceWrapper, ProjectID); 
                // Registering the project here is what lets CloseAllProjects and Dispose close it.
                ServiceWrapper.ApiProjectsList.Add(proj);
                return proj;                
            }
            else return null;
        }

        //! \brief Close all open projects.
        /*!
            \return Void
        */
        public void CloseAllProjects(SaveMode savemode)
        {
            foreach (EsaProject p in ServiceWrapper.ApiProjectsList)
            {
                // An empty ID means there is no server project to close.
                if (p.MyProjectID.Equals(System.Guid.Empty))
                    continue;

                p.CloseProject(savemode);

                // The project is already closed, so its finalizer must not close it again.
                GC.SuppressFinalize(p);
            }
        }

        //! \brief Close active open TORTETRA Engineer project.
        /*!
            Note that, as is the case with all versions of TORTETRA Engineer running in a non-interactive
            mode, there is no current active project normally.
            
            \param savemode Enumerated type how to handle eventually open unsaved edits.
            SaveChangesNo, SaveChangesSave, SaveChangesSaveAs, or SaveChangesAutoSave
            
            \return Status of whether the active project was closed or not.
            */
        public bool CloseActiveProject(SaveMode savemode)
        {
            // The conversion is by number, so SaveMode values must equal those of
            // TEnvESAApp_SaveChanges.
            ESA.TEnvESAApp_SaveChanges saveMode = (ESA.TEnvESAApp_SaveChanges)savemode;
            bool OK = ServiceWrapper.CloseActiveProject(saveMode);
            return OK;
        }

        //! \brief Create a new, empty, TORTETRA Engineer project.
        /*! The following types of project, each with its own GUID specifier will be created:
            00000000-0000-0000-0000-0100475C612E MODEL = Analysis//Structure
            00000000-0000-0000-0000-0200475C612E SD_XSECT
            00000000-0000-0000-0000-0300475C612E HISTAR
            00000000-0000-0000-0000-0400475C612E HISTOOL
            00000000-0000-0000-0000-0500475C612E LAYOUT2D
            00000000-0000-0000-0000-0600475C612E MODEL_STR_T1
            00000000-0000-0000-0000-0700475C612E MASTER
            00000000-0000-0000-0000-0800475C612E OTHERSTEEL
            00000000-0000-0000-0000-0900475C612E LAYOUT2D_LEGACY
            00000000-0000-0000-0000-0A00475C612E HISTAR3
            
            \param projectTypeID A Guid corresponding to one of the above described project types.
            \param newProjectID Return value is the unique Guid of the newly created project.
            \return EsaProject object of the newly created TORTETRA Engineer project.
            */
        public EsaProject CreateProject(System.Guid projectTypeID, out ApiGuid newProjectID)
        {
            System.Guid newProjectUuid;

            bool OK = ServiceWrapper.CreateProject(projectTypeID, out newProjectUuid); // id is needed afterwards.

            if (OK) {
            
                newProjectID = (ApiGuid)newProjectUuid;

                EsaProject proj = new EsaProject(ServiceWrapper, newProjectUuid);
                ServiceWrapper.ApiProjectsList.Add(proj);

                return proj;
            }

            // An out parameter must be assigned on every path. On failure it holds whatever the
            // wrapper returned.
            newProjectID = (ApiGuid)newProjectUuid;
            return null;
        }

        //! Type enumeration of possible project imports from external file formats.
        public enum TypeOfExtProject
        {
            /// <summary>
            /// Each member's numeric value indexes the GUID table in UpdateProject, so reordering
            /// or inserting members shifts that mapping.
            /// </summary>
            TypeXML,    /*!< XML = 0. ESAXML file exchange format. */
            TypeESA,    /*!< ESA = 1. TORTETRA Engineer project format. */
            TypeRevit,  /*!< Revit = 2. */
            TypeTekla,  /*!< Tekla = 3. */
            TypeIFC,    /*!< IFC = 4. */
            TypeAEF     /*!< AEF = 5. */
        }

        //! \brief Import project data from another file into a new project in TORTETRA Engineer (server).
        /*!
            \param importType What kind of project data is being imported? The enumeration type TypeOfExtProject specifies this. Some values are TypeESA, TypeXML, TypeIFC and TypeRevit. 
            \param projectPath This absolute path pointing to the project that we wish to import.
            \param newProjectID Unique ID for the new TORTETRA Engineer project as a Guid converted into an ApiGuid.
            \return EsaProject object of the newly created TORTETRA Engineer project.
            */
        public EsaProject ImportProjectFromFile(TypeOfExtProject importType, string projectPath, out ApiGuid newProjectID) 
        {
            System.Guid newProjectUuid;

            // On failure the error code is logged and null is returned instead of throwing.
            ESA.TEnvESAApp_Errors openStatus = ServiceWrapper.EnvESAApp.ImportProjectFromFile(projectPath, out newProjectUuid);

            if (openStatus == ESA.TEnvESAApp_Errors.eSucceeded)
            {
                newProjectID = (ApiGuid)newProjectUuid;
                EsaProject proj = new EsaProject(ServiceWrapper, newProjectUuid);
                ServiceWrapper.ApiProjectsList.Add(proj);
                return proj;
            }
            else
            {
                ServiceWrapper.LogError("ImportProjectFromFile failed! Error code is " + openStatus.ToString());
                newProjectID = (ApiGuid)newProjectUuid;
                return null;
            }
        }

        //! \brief Update internal project data against some external input model data file.
        /*!
            \param updateType What kind of project data are we updating from - which type of external file? The enumeration type TypeOfExtProject specifies this. Some values are TypeESA, TypeXML, TypeIFC and TypeRevit. 
            \param updateFilePath This absolute path pointing to the project that we wish to update.
            \param projectIDToUpdate Unique ID of the TORTETRA Engineer project to update.
            \return void
            */
        public void UpdateProject(TypeOfExtProject updateType, string updateFilePath, ApiGuid projectIDToUpdate)
        {
            // The order must follow TypeOfExtProject, because the enum value is used as the index.
            // For example, TypeIFC = 4 picks the fifth entry. A value outside 0..5 throws
            // IndexOutOfRangeException.
            System.Guid[] InputExtGuids = {
                System.Guid.Parse("3024AEBB-F97B-4C11-B376-4E9760D1C562"),
                System.Guid.Parse("8FAB15C8-E199-4bca-847A-A81920507B17"),
                System.Guid.Parse("AFA9833D-152B-4ce0-80D7-3551FF2C99FB"),
                System.Guid.Parse("D2B9877D-5382-45c9-BEBF-2C078C5A5FC2"),
                System.Guid.Parse("23C8CDBC-04E7-4576-9F7A-CBA54952E373"),
                System.Guid.Parse("C5726574-9488-4A3D-A790-DF0156943790")
            };
            ServiceWrapper.EnvESAApp.UpdateProject(InputExtGuids[(int)(updateType)], updateFilePath, (System.Guid)projectIDToUpdate);
        }

        #region SupportFunctions

        //! Append a path seperator to the final character of the path if it does not already exists. Required by the Engineer installation directory.
        string FixPath(string path)
        {
            // Only a backslash is recognized. "dir" becomes "dir\", while "dir/" becomes "dir/\".
            if (path.EndsWith("\\"))
                return (path);
            return (path + "\\");
        }

        #endregion
    }
}
