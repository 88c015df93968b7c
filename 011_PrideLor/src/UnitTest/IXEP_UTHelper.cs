/*
 * Unit-test helper contract: a settable path, plus a DirectoryInfo from a default directory name.
 */
using System.IO;

namespace PrideLor.UnitTest
{
    public interface IXEP_UTHelper
    {
        DirectoryInfo GetUTDirectory(string defaultTestDirectory);

        string UnitTestPath { get; set; }

    }
}
