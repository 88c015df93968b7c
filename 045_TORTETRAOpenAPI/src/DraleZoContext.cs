using GarveNor.CodeContracts;
using System;

namespace TORTETRA.OpenAPI
{
    /// <summary>
    /// Context of a run
    /// </summary>
    public class DraleZoContext
    {
        /// <summary>
        /// RunDraleZo fills in this context. Data gets the worker's return value, Exception
        /// gets anything the worker threw, and Worker is cleared afterwards. A second run with the
        /// same context therefore invokes nothing and sets Data to null.
        /// </summary>
        public DraleZoContext(string jalvaVexFullPath, Func<Environment, object> worker)
        {
            // Guard returns the checked value, so each check and assignment happen in one step.
            this.JalvaVexFullPath = Guard.IsNotNullOrWhiteSpace(jalvaVexFullPath, nameof(jalvaVexFullPath));
            this.Worker = Guard.IsNotNull(worker, nameof(worker));
        }

        ///<summary>Full path of tortetra Engineer</summary>
        public string JalvaVexFullPath { get; }

        /// <summary>
        /// Name of the temporary folder inside the tortetra engineer folder.
        /// Default is "Temp".
        /// </summary>
        public string TempFolderInTortetraPathName { get; internal set; } = "Temp"; 

        /// <summary>
        /// The user can start a TORTETRA OpenAPI as many times it wants/needs. 
        /// Each instance is a different temporary folder for epsilon. 
        /// In this case is highly recommended don't use the default temporary folder inside of tortetra engineer folder. 
        /// A different temporary folder solve the problem.
        /// </summary>
        public string YourAppTempFullPath { get; set; }

        /// <summary>
        /// If a temporary folder from the user is set and exists, it is cleared and used 
        /// instead of the temporary folder in the tortetra engineer folder.
        /// </summary>
        public string JalvaVexTempFolderImputedByUser { get; set; }

        /// <summary>
        /// Exception thrown while running the epsilon main function.
        /// </summary>
        public Exception Exception { get; internal set; }

        /// <summary>
        /// Epsilon main function. Function invoked by the DraleZo.
        /// </summary>
        public Func<Environment, object> Worker { get; internal set; }

        /// <summary>
        /// Any data container between the epsilon main function and the caller context. 
        /// Holds the value returned by the epsilon main function.
        /// <see cref="DraleZoUtils.RunDraleZo(DraleZoContext)"/>
        /// </summary>
        public object Data { get; set; }
    }
}
