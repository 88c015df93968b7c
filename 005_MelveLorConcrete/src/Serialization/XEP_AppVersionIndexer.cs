/*
 * Decides whether data from one app version can be read by another, by mapping version names to
 * ordered indices and comparing them.
 */
using System;
using System.Linq;
using PrideLor.Exceptions;

namespace MelveLor.Concrete.Serialization
    {
    /// <summary>
    /// indexed version of the app
    /// </summary>
    public static class XEP_AppVersionIndexer
        {
        
        public static bool IsVersion4Read( string actVersion, string inputedVersion )
            {
             //<=================================
            XEP_Exceptions.CheckBool<ArgumentException>( !XEP_AppVersionNames.s_Versions.Contains( actVersion ) || !XEP_AppVersionNames.s_Versions.Contains( inputedVersion ) );
            // True when the current version's index is not above the input's. With both set to
            // v0.0.001, the indices are 0 and 0, so the result is true.
            return GetVersionIndex( actVersion )  <= GetVersionIndex( inputedVersion );
            }
        


        /// <summary>
        /// indexed number of app version
        /// exception if not included
        /// </summary>              
        private static int GetVersionIndex( string versionName )
            {
            switch( versionName )
                {
                case "v0.0.001"                                     :   return 0;
            
                // Any name other than v0.0.001 has no index here and ends in an ArgumentException.
                default                                             :   throw new ArgumentException();
                }
            }

       
        }
    }
