using System; 
using System.Runtime.InteropServices;

using EnvESA80;

namespace TORTETRA.OpenAPI
{
    /*!
         Receiver of the EnvESA events. Implements the IDisposable scheme so that
         the connection point is released properly on dispose.
         */
    class MyEnvESAEvents : _IEnvESAEvents, IDisposable
	{
		// Record Connections Sentry Sign
		int cookie = -1;		
        /// <summary>
        /// Set by Advise. A cookie of -1 means the receiver is not connected.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint icp = null;

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public void Advise(ref EnvESA80.EnvESA ConnectEnvEsa)
		{
			// Get SL Interface
			System.Runtime.InteropServices.ComTypes.IConnectionPointContainer icpc = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectEnvEsa;
			// The connection point is found by the GUID of the events interface, so this class
			// must implement exactly that interface.
			Guid guid = typeof(_IEnvESAEvents).GUID;
			icpc.FindConnectionPoint(ref guid, out icp);
			
			// Connect the event receiver
			icp.Advise(this ,out cookie);
		}
		
		#region IDisposable Implementation

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private bool disposed = false;
		protected virtual void Dispose(bool itIsSafeToAlsoFreeManagedObjects)
		{
			if (!this.disposed)
			{
				// Unadvise runs only from Dispose, never from the finalizer, so the connection
				// stays until Dispose is called.
				if(itIsSafeToAlsoFreeManagedObjects)
				{					
					if(cookie != -1)
					{
						icp.Unadvise(cookie);
						// Resetting the cookie stops a second Unadvise on the same connection.
						cookie = -1;
					}
				}
				disposed = true;
			}
		}
		
		~MyEnvESAEvents()
		{
			Dispose(false);
		}

		#endregion

		/// <summary>
		/// AutoResetEvent releases one waiter per Set and then resets. A Set that happens before
		/// anyone waits stays signaled until one wait consumes it.
		/// </summary>
		public System.Threading.AutoResetEvent OnESAAppOpenWaitHandle = new System.Threading.AutoResetEvent(false);
		
		public void OnESAAppOpen()
		{
			// The waiter is released before the console write.
			OnESAAppOpenWaitHandle.Set();
			System.Console.WriteLine("TORTETRA Engineer is open ...");
		}

		/// <summary>
		/// Same single-release rule as OnESAAppOpenWaitHandle.
		/// </summary>
		public System.Threading.AutoResetEvent OnESAAppQuitWaitHandle = new System.Threading.AutoResetEvent(false);
        
		public void OnESAAppQuit()
		{
			OnESAAppQuitWaitHandle.Set();
			System.Console.WriteLine("TORTETRA Engineer quits now ...");
		}
	}

    /*! This class MyEnvESAAppEvents implements interface _IEnvESAAppEvents .
        It handles incoming multicast delegate messages of interface EnvESAApp
        such as OnOpenProject() and OnCloseProject().
         */
    class MyEnvESAAppEvents : _IEnvESAAppEvents, IDisposable
	{
		// Record Connections Sentry Sign
		int cookie = -1;		
        System.Runtime.InteropServices.ComTypes.IConnectionPoint icp = null;

        //! Connects this receiver to the events of the given EnvESAApp.
        /*!
         * \param ConnectEnvEsaApp A reference to the EnvESAApp object whose events are received.
         * \return Void
         */
        public void Advise(ref EnvESA80.EnvESAApp ConnectEnvEsaApp)
		{
			// Get SL Interface
			System.Runtime.InteropServices.ComTypes.IConnectionPointContainer icpc = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectEnvEsaApp;
			Guid guid = typeof(_IEnvESAAppEvents).GUID;
			icpc.FindConnectionPoint(ref guid, out icp);
			
			// Connect the event receiver
			icp.Advise(this ,out cookie);
		}
		
		#region IDisposable Implementation

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private bool disposed = false;
		
        //! Release the connection point.
        /*!
         * \param itIsSafeToAlsoFreeManagedObjects true when called from Dispose, false when called from the destructor.
         * \return Void
         */
        protected virtual void Dispose(bool itIsSafeToAlsoFreeManagedObjects)
		{
			if (!this.disposed)
			{
				if(itIsSafeToAlsoFreeManagedObjects)
				{					
					if(cookie != -1)
					{
						icp.Unadvise(cookie);
						cookie = -1;
					}
					// Unlike MyEnvESAEvents, here disposed becomes true only on the Dispose path,
					// not from the finalizer.
					disposed = true;
				}
			}
		}
		
		~MyEnvESAAppEvents()
		{
			Dispose(false);
		}

		#endregion

        //! To handle event notifications in the underlying binary infrastructure.
        /*! Receiver implementation of event OnOpenProject.
            The UUID of the newly open project is an argument.
         * \param Guid ProjectId UUID of a TORTETRA Engineer project.
         * \return Void
         */
        public void OnOpenProject(ref System.Guid ProjectId)
		{
			// These handlers only write to the console and keep no state.
			string projectIdStr = ProjectId.ToString();
			string str = "OnOpenProject id = " + projectIdStr;
			System.Console.WriteLine(str);
		}

        //! To handle event notifications in the underlying binary infrastructure.
        /*! Receiver implementation of event OnCloseProject.
            The UUID of the newly closed project is an argument.
         * \param Guid ProjectId UUID of a TORTETRA Engineer project.
         * \return Void
         */
        public void OnCloseProject(ref System.Guid ProjectId)
		{
			string projectIdStr = ProjectId.ToString();
			string str = "OnCloseProject id = " + projectIdStr;
			System.Console.WriteLine(str);
		}

        //! To handle event notifications in the underlying binary infrastructure.
        /*! Receiver implementation of event OnProjectViewOpen.
            The UUID of the project is an argument.
         * \param Guid ProjectId UUID of a TORTETRA Engineer project.
         * \return Void
         */
        public void OnProjectViewOpen(ref System.Guid ProjectId, int ViewID)
		{
            string projectIdStr = ProjectId.ToString();
			string str = "OnProjectViewOpen id = " + projectIdStr + ", ViewID" + ViewID.ToString();
			System.Console.WriteLine(str);
		}

        //! To handle event notifications in the underlying binary infrastructure.
        /*! Receiver implementation of event OnProjectViewClose.
            The UUID of the project is an argument.
         * \param Guid ProjectId UUID of a TORTETRA Engineer project.
         * \return Void
         */
        public void OnProjectViewClose(ref System.Guid ProjectId, int ViewID)
		{
			string projectIdStr = ProjectId.ToString();
            string str = "OnProjectViewClose id = " + projectIdStr + ", ViewID" + ViewID.ToString();
			System.Console.WriteLine(str);
		}

        //! To handle event notifications in the underlying binary infrastructure.
        /*! Receiver implementation of event OnChangeAppSkin.
            The UUID of the new application skin is an argument.
         * \param Guid AppSkinId UUID of the application skin.
         * \return Void
         */
        public void OnChangeAppSkin(ref System.Guid AppSkinId)
		{
			string appSkinIdStr = AppSkinId.ToString();
			string str = "OnChangeAppSkin Skinid = " + appSkinIdStr;
			System.Console.WriteLine(str);
		}
	}
}
