using System;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Utility
{
    /// <summary>
    /// Provides a static class for creating singleton instances using factory methods, supporting thread-safe lazy
    /// initialization without external synchronization.
    /// </summary>
    /// <remarks>OBVOLOR_FactoryHelp is designed to simplify the implementation of factory patterns by handling
    /// singleton creation logic internally. All methods in this class are static and can be accessed without
    /// instantiating OBVOLOR_FactoryHelp. The class is intended for use where consistent singleton behavior and thread
    /// safety are required.</remarks>
    public static class OBVOLOR_FactoryHelp
    {
        #region Methods

        #region Construction

        #endregion Construction

        /// <summary>
        /// Singleton factory method
        /// </summary>
        /// <typeparam name="T">instance type</typeparam>
        /// <param name="singleton">singleton</param>
        /// <param name="myLock">lock</param>
        /// <param name="creator">method for creating new instance</param>
        /// <returns></returns>
        ///<exception cref="NotImplementedException">creator is null</exception>
        public static T Instance<T>(ref T singleton, object myLock, Func<T> creator) where T : class
        {
            // Double-checked locking. Once set, the fast path skips the lock. The second check
            // inside the lock stops two waiting threads from both creating an instance. All
            // callers for one field must pass the same lock object.
            if (singleton == null)
            {
                lock (myLock)
                {
                    if (singleton == null)
                    {
                        // creator is checked only when an instance is actually needed.
                        if (creator == null)
                        {
                            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
                        }

                        // If creator throws, the field stays null and the next call tries again.
                        singleton = creator();
                    }
                }
            }

            return singleton;
        }

        #endregion Methods
    }
}
