// Stand-in for Microsoft Excel's automation library (Microsoft.Office.Interop.Excel): the application, its
// workbooks and running a macro, as the OpenAPI's integration test (057) calls them. Excel is a host program that
// is not rebuilt: a workbook opens when its file is there, and its VBA macros cannot be run.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public object Run(object macro, object arg1, object arg2) =>
            throw new NotSupportedException("No VBA here to run the macro " + macro + ".");

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string filename) =>
            File.Exists(filename) ? new Workbook() : throw new FileNotFoundException("No workbook " + filename, filename);
    }

    public class Workbook
    {
        public void Close(object saveChanges)
        {
        }
    }
}
