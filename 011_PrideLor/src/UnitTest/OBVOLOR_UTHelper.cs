/*
 * Finds a unit-test data folder by climbing up from a start directory and looking for the relative
 * path UnitTestPath two to five levels up. UnitTestPath must be set before GetUTDirectory is
 * called. The first candidate that exists is returned, and an InvalidOperationException is thrown
 * when none of the four exists.
 */
using System;
using System.IO;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.UnitTest
{
    /// <summary>
    /// Help library for unit testing
    /// </summary>
    internal class OBVOLOR_UTHelper : IXEP_UTHelper
    {
        #region Properties
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Help library for unit testing
        /// </summary>
        public OBVOLOR_UTHelper()
        {
        }
        #endregion Construction

        /// <summary>
        /// Combined with each ancestor by Path.Combine; a rooted value makes Path.Combine ignore
        /// the ancestor.
        /// </summary>
        public string UnitTestPath
        { get; set; }

        public DirectoryInfo GetUTDirectory(string defaultTestDirectory)
        {
            // Checked first, so a missing UnitTestPath fails before any directory lookup.
            XEP_Exceptions.CheckNull<InvalidOperationException>(Language.UT_PATH_HAS_TO_BE_SET, UnitTestPath);
            string defaultDirectory = defaultTestDirectory;

            // Only an exactly empty string falls back to the process working directory.
            if (defaultDirectory == "")
            {
                defaultDirectory = Environment.CurrentDirectory;
            }

            // Search order, for example from C:\a\b\c\d\e\bin with UnitTestPath "Data":
            // C:\a\b\c\d\Data, then C:\a\b\c\Data, then C:\a\b\Data, then C:\a\Data.
            DirectoryInfo cur2 = new DirectoryInfo(defaultDirectory);
            DirectoryInfo winPSACalc2 = cur2.Parent.Parent;
            DirectoryInfo directoryInfo2 = new DirectoryInfo(Path.Combine(winPSACalc2.FullName, UnitTestPath));

            if (directoryInfo2.Exists)
            {
                return directoryInfo2;
            }
            else
            {
                winPSACalc2 = cur2.Parent.Parent.Parent;
                directoryInfo2 = new DirectoryInfo(Path.Combine(winPSACalc2.FullName, UnitTestPath));

                if (directoryInfo2.Exists)
                {
                    return directoryInfo2;
                }
                else
                {
                    winPSACalc2 = cur2.Parent.Parent.Parent.Parent;
                    directoryInfo2 = new DirectoryInfo(Path.Combine(winPSACalc2.FullName, UnitTestPath));

                    if (directoryInfo2.Exists)
                    {
                        return directoryInfo2;
                    }
                    else
                    {
                        // Five levels up is the last candidate; if it does not exist either, the
                        // search stops with an exception.
                        winPSACalc2 = cur2.Parent.Parent.Parent.Parent.Parent;
                        directoryInfo2 = new DirectoryInfo(Path.Combine(winPSACalc2.FullName, UnitTestPath));

                        if (directoryInfo2.Exists)
                        {
                            return directoryInfo2;
                        }
                        else
                            throw new InvalidOperationException(Language.UT_DATA_DOES_NOT_EXISTS);
                    }
                }
            }
        }

        #endregion Methods
    }
}
