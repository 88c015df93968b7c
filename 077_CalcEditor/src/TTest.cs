using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Equations4;
using CalcEditor.Properties;


namespace CalcEditor
{
    /// <summary>
    /// Class of Calculation to define a result for one pair of Inputs. One Calculation can have many tests
    /// </summary>
    public class TTest : INotifyPropertyChanged
    {
        // -- public members 
        // all strings are raw, not encoded
        public string SampleTrace = "";   // output from calc run with all debug options on 
        public string GeneratedTrace = "";// same for the generated (new) calculation
        public string SampleLog = "";     // Calc's Log for sample test
        public TLog GeneratedLog = new TLog();  // Calc's Log for this server Run
        public string SampleXMLOutput = "";//  raw XML data for sample test
        public string GeneratedXMLOutput = "";// raw XML data for new test
        /// <summary>all errors on test execution
        /// Errors can contain multiline traces!!</summary>
        public List<string> Errors = new List<string>(); // errors during the current test execution
        public List<string> Warnings = new List<string>();//warnings during the current test execution
        internal XmlElement TestNode;               // test's xml data
        public TStructure IO;                      // test's Input Output structure
        public XmlNode DialogNode;                // Dialog Node for the dialog test
        public string LangCode;                // Dialog Language code for test, can be null

        private string _Description = "";// description, from the XML file
        private bool _DetectCollisions;  // flag if collisions are detected
        private string _Author = "";     // who created this test
        private bool _Active = true;     // activity flag - can be turned off and skipped
        private DateTime _Date = DateTime.Now;             // creation or last update date
        private bool _IsCalculated;

        // -- Operations 
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="Description">Test's Description. Used to identify the test</param>
        /// <param name="Author">The creator of the test</param>
        public TTest(string Description, string Author)
        {
            // Set the fields directly, not the properties: TestNode is null here, and every
            // property setter writes to TestNode, so going through a setter would throw a
            // NullReferenceException.
            _Description = Description;
            _Author = Author;
            _Date = DateTime.Now;
            _Active = true;
            _DetectCollisions = false;
        }

        /// <summary>
        /// Constructor. Reads the test's values. HTML Encoded!!
        /// </summary>
        public TTest(XmlElement _TestNode)
        {
            // TestNode must be set before any property below. Each setter writes its value back to
            // this node, so an absent attribute ends up in the XML with its default value (an
            // empty Description, Active="1", today's Date).
            TestNode = _TestNode;

            // read test main properties first
            if (_TestNode.Attributes["Description"] != null) Description = _TestNode.Attributes["Description"].Value;
            else Description = "";
            if (_TestNode.Attributes["Author"] != null) Author = _TestNode.Attributes["Author"].Value;
            else Author = "";
            if (_TestNode.Attributes["Active"] != null) Active = _TestNode.Attributes["Active"].Value == "1";
            else Active = true;
            // The Date setter writes the value back as "yyyy/MM/dd", so any time of day is lost in
            // the node.
            if (_TestNode.Attributes["Date"] != null) Date = CF.StrToDateTime(_TestNode.Attributes["Date"].Value, true);
            else Date = DateTime.Now;
            // Throws FormatException if the value is not an integer. When the attribute is absent,
            // Layout stays -1.
            if (_TestNode.Attributes["Layout"] != null) Layout = Convert.ToInt32(_TestNode.Attributes["Layout"].Value);
            // LangCode stays null when the attribute is absent.
            if (_TestNode.Attributes["LangCode"] != null) LangCode = _TestNode.Attributes["LangCode"].Value;
            if (_TestNode.Attributes["Collisions"] != null) DetectCollisions = _TestNode.Attributes["Collisions"].Value == "1";
            else DetectCollisions = false;

            // load all inputs and outputs
            foreach (System.Xml.XmlNode n in _TestNode.ChildNodes)
            {
                switch (n.Name)
                {
                    case "IO":   IO = ReadObject(n)as TStructure;break;             // Input Output structure
                    case "Dialog": DialogNode = _TestNode["Dialog"]; break;         // Dialog node - just store it for now
                    // A repeated Name overwrites the earlier entry. A child without a Name
                    // attribute throws a NullReferenceException.
                    case "Input":Inputs[n.Attributes["Name"].Value] = ReadObject(n);break;  // an Input Variable
                    case "Result": Results[n.Attributes["Name"].Value] = ReadObject(n); break;// an  Output Variable
                    case "MF": SampleMF = MetaFiles.LoadFromString(n.InnerText); break;// the Sample Metafile
                    case "Trace":SampleTrace = n.InnerText; break;                  // the Sample Trace
                    case "Log":SampleLog = n.InnerText;break;                       // the Sample Log
                    case "XML":SampleXMLOutput = n.InnerText;break;                 // the Sample XML raw output
                    // Any other child aborts loading, including an XML comment, whose node name is
                    // "#comment".
                    default: throw new Exception("Unknown node type in Calculation auto test file!");
                }
            }
        }

        #region Windows Forms UI binding
        public event PropertyChangedEventHandler PropertyChanged;// to notify the UI

        void OnPropertyChanged(string PropName = null)
        {
            // With no subscribers, nothing is raised and the stack is never inspected.
            if (PropertyChanged != null)
            {
                // Takes the name from the caller. A property setter such as "set_Description" is
                // reduced to "Description", so this default only fits calls made directly from a
                // setter.
                if (PropName == null)
                    PropName = new System.Diagnostics.StackFrame(1).GetMethod().Name.Substring(4);//get "calling" methodname without four first chars
                PropertyChanged(this, new PropertyChangedEventArgs(PropName));
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                TestNode.SetAttribute("Description", value);
                OnPropertyChanged();
            }
        }
        public string Author
        {
            get { return _Author; }
            set
            {
                _Author = value;
                TestNode.SetAttribute("Author", value);
                OnPropertyChanged();
            }
        }
        public bool Active
        {
            get { return _Active; }
            set
            {
                // Changing Active or DetectCollisions discards the generated results, because they
                // no longer match the test's settings.
                _Active = value;
                TestNode.SetAttribute("Active", value ? "1" : "0");
                Clear();
                OnPropertyChanged();
            }
        }

        public bool DetectCollisions
        {
            get { return _DetectCollisions; }
            set
            {
                _DetectCollisions = value;
                TestNode.SetAttribute("Collisions", value ? "1" : "0");
                Clear();
                OnPropertyChanged();
            }
        }

        public DateTime Date
        {
            get { return _Date; }
            set
            {
                _Date = value;
                TestNode.SetAttribute("Date", value.ToString("yyyy/MM/dd"));
                OnPropertyChanged();
            }
        }

        public bool IsCalculated
        {
            get { return _IsCalculated; }
            // Raises "ResultImage" instead of "IsCalculated", so a bound list refreshes its status
            // image.
            set { _IsCalculated = value; OnPropertyChanged("ResultImage"); }
        }

        /// <summary>retrieves a Numeric or Graphics type image for the test</summary>
        public Image TestTypeImage
        {
            get
            {
                // A test counts as graphical only when its file held an "MF" sample.
                if (!IsGraphical)
                    return Properties.Resources.Numeric;
                else
                    return Properties.Resources.Graphics;
            }
        }

        /// <summary>Retrieves a success, failure or not calculated image for the test</summary>
        public Image ResultImage
        {
            get
            {
                // TestResult depends only on Errors. Before a run, Errors is empty, so the check
                // is skipped until the test is calculated.
                if (IsCalculated)
                    return TestResult ? Properties.Resources.Apply : Properties.Resources.Error;
                else return Properties.Resources.NotCalculated;
            }
        }
        #endregion

        // -- Properties 

        /// <summary>Inputs as they are allowed to be displayed in the Test files as XML. Encoded!</summary>
        public Dictionary<string, Object> Inputs = new Dictionary<string, Object>();

        /// <summary>Results as they are allowed to be displayed in the Sample files as XML. Encoded!</summary>
        public Dictionary<string, Object> Results = new Dictionary<string, Object>();

        /// <summary>Layout for the inputs presentation</summary>
        public int Layout = -1;

        /// <summary>This Test's result. True if the calculation yields the same results as the 
        /// loaded results/sample</summary>
        public bool TestResult
        { get { return Errors.Count == 0; } }

        /// <summary>(Get-only) Is this a graphical Calc Test</summary>
        public bool IsGraphical
        { get { return SampleMF != null; } }

        /// <summary>Sample metafile loaded from the test file</summary>
        public Metafile SampleMF;

        /// <summary>Metafile generated by the current test run</summary>
        public Metafile GeneratedMF;


        // -- internal methods 

        /// <summary>Resets Calculated, Errors, Test results and Output Values</summary>
        internal void Clear()
        {
            // Only generated data is reset; inputs, results and samples are kept. IsCalculated is
            // cleared last, so the image notification comes after the errors are gone.
            GeneratedLog.Clear();
            Warnings.Clear();
            Errors.Clear();
            GeneratedTrace = "";
            GeneratedMF = null;
            GeneratedXMLOutput = "";
            IsCalculated = false;
        }

        internal void TraceError(string Msg)
        {
            // Any error makes TestResult false.
            Errors.Add(Msg);
            GeneratedLog.TraceInfo(Msg);
        }

        internal void TraceWarning(string Msg)
        {
            // Warnings are logged but do not affect TestResult.
            Warnings.Add(Msg);
            GeneratedLog.TraceInfo(Msg);
        }

        object ReadObject(XmlNode N)
        {
            // Every variable node needs a Type attribute; without it this throws a
            // NullReferenceException.
            string Type = N.Attributes["Type"].Value;
            switch (Type)
            {
                case "Numeric": return CF.StrToDouble(N.Attributes["Value"].Value);
                case "String": return N.Attributes["Value"].Value;
                case "Bool": return CF.StrToBool(N.Attributes["Value"].Value);
                // Children are read recursively in document order. An Array with no children gives
                // an empty list.
                case "Array":
                    List<Object> NewArray = new List<Object>();
                    foreach (XmlNode X in N.ChildNodes)
                    {
                        NewArray.Add(ReadObject(X));
                    }
                    return NewArray;
                case "Struct":
                    // Both the Struct node and each of its children need a Name attribute.
                    TStructure NewStruct = new TStructure(N.Attributes["Name"].Value);
                    foreach (XmlNode X in N.ChildNodes)
                    {
                        NewStruct[X.Attributes["Name"].Value] = ReadObject(X);
                    }
                    return NewStruct;
                default: throw new Exception("Unknow variable type in TestIO file!");
            }
        }

    }
}
