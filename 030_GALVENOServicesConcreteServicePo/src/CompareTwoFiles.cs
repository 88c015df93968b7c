/*
 * Compares a test output file with a check file and appends the verdict to a log. CompareTwoFiles
 * holds the two paths, a relative tolerance that defaults to 1e-3, and the rule for comparing
 * values. CompareTwoXmlFiles supplies Run, which walks both XML trees and sets Result to Ok or
 * NotOk. Callers set RelativeTolerance before Run and read Result after it; the base Run does
 * nothing and leaves Result untouched.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class CompareTwoFiles
    {
        private string tstFile;
        public string TSTFile
        {
            get { return tstFile; }
            set { tstFile = value; }
        }

        private string chkFile;
        public string CHKFile
        {
            get { return chkFile; }
            set { chkFile = value; }
        }
        
        private string logFile;
        public CompareResult Result { get; protected set; }

        private double relTolerance;
        public double RelativeTolerance
        {
            get { return relTolerance; }
            set { relTolerance = value; }
        }

        public CompareTwoFiles(string tstFile, string chkFile, string logFile)
        {
            this.tstFile = tstFile;
            this.chkFile = chkFile;
            this.logFile = logFile;
            this.relTolerance = 1e-3;
        }

        public virtual void Run()
        { }

        /// <summary>
        /// An exact string match passes first. Otherwise both strings are parsed with the invariant
        /// culture, so 1,000 reads as 1000 and 5- as -5. The tolerance comes from the test value
        /// only: inside (-0.01, 0.01) it is the absolute 1e-6, and elsewhere it is
        /// |vtst·relTolerance|. For example, test 100 against check 100.05 gives tolerance 0.1 and
        /// difference 0.05, so it passes; test 0.005 against check 0.0052 gives difference 2e-4,
        /// which is not below 1e-6, so it fails.
        /// </summary>
        protected bool CompareValue(string tstVal, string chkVal)
        {
            if (tstVal.Equals(chkVal))
                return true;
            double min = -0.01;
            double max = 0.01;
            double toler = 0.0;
            double vtst = 0.0; double vchk = 0.0;
            bool pt = double.TryParse( tstVal, NumberStyles.Float | NumberStyles.AllowTrailingSign | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out vtst);
            bool pc = double.TryParse( chkVal, NumberStyles.Float | NumberStyles.AllowTrailingSign | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out vchk);

            if (pt & pc) // obe jsou cisla
            {
                if (min < vtst && vtst < max) // jsou v oblasti nul
                {
                    toler = 1e-6; // absolutni Tolerance je mala .. abs(a-b) < 1e-6
                }
                else
                {
                    toler = vtst * relTolerance; // relativni Tolerance abs(a-b)/b < 1e-3
                    toler = Math.Abs(toler);
                }
                double diffVal = vtst - vchk;
                diffVal = Math.Abs(diffVal);
                // The comparison is strict, so a difference exactly equal to the tolerance fails.
                if (diffVal < toler) // diff je mensi
                    return true; // OK TEST VALUE OK

                if (Math.Abs(vtst) < 1e-12 && Math.Abs(vchk) < 1e-12)
                    return true; // OK TEST VALUE
                return false; //RETURN FALSE HERE - test does not pass
            }
            else
            {
                // Reached when either side is not a number; the strings already differed at the
                // top, so this returns false.
                return tstVal.Equals(chkVal);
            }
        }

        protected void WriteToLog(List<string> logText)
        {
            // A null logFile skips logging; otherwise the lines are appended, and the file is
            // created if it does not exist.
            if (logFile != null) System.IO.File.AppendAllLines(logFile, logText);
        }
    }

    public class CompareTwoXmlFiles : CompareTwoFiles
    {
        public CompareTwoXmlFiles(string tstFile, string chkFile, string logFile) : base(tstFile, chkFile, logFile)
        { }

        public override void Run()
        {
            XElement test = XElement.Load(TSTFile) ;
            XElement check = XElement.Load(CHKFile);
            // The serialized forms are compared first; identical text skips the walk and goes
            // straight to the OK log entry.
            string s = test.ToString();
            string k = check.ToString();

            if (!s.Equals(k)) // basic string comparisiono
            {
                // Descendants come in document order, and the i-th test element is paired with the
                // i-th check element, so one extra or missing element shifts every later pair.
                IEnumerable<XElement> testElement = test.Descendants() ;
                XElement[] checkElement = check.Descendants().ToArray();
                int i = 0;
                foreach (XElement e1 in testElement) // cyklus pres element testovaciho souboru
                {
                    XElement e2 = null;
                    try
                    {
                        // A check file with fewer descendants ends up here: the index overruns,
                        // and the catch logs the unmatched test element and sets NotOk.
                        e2 = checkElement[i]; // porovnavam a nesedi mi pocet elementu v listu checkElement
                    }
                    catch (IndexOutOfRangeException ix)
                    {
                        string report = string.Format("{0}", ix.Message);
                        var t = new List<string>();
                        t.Add(string.Empty);
                        t.Add(string.Format("Files {0,-20} {1,-20} test not OK", this.TSTFile, this.CHKFile));
                        t.Add(string.Format("{0,-10} {1,0}", "Not found in chkfile", e1.ToString()));
                        WriteToLog(t);
                        Result = CompareResult.NotOk;
                        return;
                    }
                    
                    i = i + 1;
                    var c = e1.Elements();
                    int cnt = c.Count();
                    // Only leaf elements are compared, because a parent's Value concatenates the
                    // text of all its descendants. The first mismatch logs both elements and stops
                    // with NotOk.
                    if (cnt == 0)
                    {
                        string s1 = e1.Value;
                        string so = e2.Value;
                        bool ok =  CompareValue(s1,so);
                        if (!ok)
                        {
                            var l = new List<string>();
                            l.Add(string.Empty);
                            l.Add(string.Format("Files {0,-20} {1,-20} test not OK", this.TSTFile, this.CHKFile));
                            l.Add(string.Format("{0,-10} {1,0}", "Correct", e1.ToString()));
                            l.Add(string.Format("{0,-10} {1,0}", "Incorrect", e2.ToString()));
                            l.Add(string.Empty);
                            WriteToLog(l);
                            Result = CompareResult.NotOk;
                            return;
                        }
                    }
                } // end cycle
            } // end basic string comparison
            // this will log OK global
            
                List<string> t2 = new List<string>();
                // Reached when the texts matched or every paired leaf passed CompareValue.
                t2.Add(string.Format("Files {0,0} {1,0} test OK", this.TSTFile, this.CHKFile));
                WriteToLog(t2);
                Result = CompareResult.Ok;
        }
    }
}
