/*
 * Drives a WPF harness that runs calculations from the MelnoVex library on a chosen XML input file
 * and turns the results into reports. The run button collects one input file, and optionally a
 * "~res.xml" result file, then builds a list of calculation types from the check boxes. It asks
 * CreateCalculator for a calculator, runs it, builds one document per type and shows the
 * calculator log with colour coding. The setup XML named in SetupPath is read again and passed as
 * text to every calculation and document call. TestAppSettings is loaded from a file before the
 * window is built and written back when the window closes, and the group check boxes are kept in
 * step with their sub-boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.IO;
using System.Xml.Serialization;
using MelnoVex;

namespace DCETestApp
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A relative name, so both loading and saving resolve it against the process working
        /// directory, not the executable folder.
        /// </summary>
        private const string _testAppSettings = "TestAppSettings.txt";

        public MainWindow()
        {
            // Runs before InitializeComponent and before DataContext is set, so TestAppSettings
            // already holds a value when the window becomes its own data context; the property
            // raises no change notification, so a later assignment would not reach bindings.
            LoadTestAppSettings();
            InitializeComponent();
            DataContext = this;

            // The button stays disabled until a run sets DocumentDirectoryInfo, which
            // DocumentDirectory_Click dereferences and which is null until then.
            DisableDocumentDirectoryButton();
            // Fills the annex combo and selects its first entry, so GetAnnexComboBoxValue always
            // has a selection to cast.
            SetAnnexComboBoxSource();
        }

        /// <summary>
        /// Serialized to _testAppSettings in OnClosing.
        /// </summary>
        public TestAppSettings TestAppSettings { get; set; }
        /// <summary>
        /// Set by CreateDocument to the parent folder of the document path reported by the
        /// calculator.
        /// </summary>
        public DirectoryInfo DocumentDirectoryInfo { get; private set; }

        /// <summary>
        /// Accepts one input XML, or an input plus a file ending in "~res.xml", and always prepares
        /// "&lt;input&gt;~res.xml" before calculating. The Resistance type runs on its own first,
        /// and then every other checked type runs in a single second call.
        /// </summary>
        private void RunChecks_Click(object sender, RoutedEventArgs e)
        {
            FlowDocument mcFlowDoc = new FlowDocument();
            // Replaces the log document, so CreateLogStatus appends only this run's lines.
            logStatus.Document = mcFlowDoc;
            // Only a run that finds or builds a document turns the button back on.
            DisableDocumentDirectoryButton();

            var filePaths = GetXmlFilePath();
            string filePath;
            if (filePaths.Count == 1)
            {
                filePath = filePaths[0];
                
                // For C:\data\beam.xml this gives C:\data\beam~res.xml; with no result file
                // chosen, any old one is deleted, so CreateDocument only sees a result file if
                // this run produces one.
                var file = Path.ChangeExtension(filePath, null) + "~res.xml";
                if (File.Exists(file))
                    File.Delete(file);
            }
            else if (filePaths.Count == 2)
            {
                string resFile;

                // The dialog's file order depends on the selection, so either entry may be the
                // result file.
                if (filePaths[0].EndsWith("~res.xml"))
                {
                    resFile = filePaths[0];
                    filePath = filePaths[1];
                }
                else if (filePaths[1].EndsWith("~res.xml"))
                {
                    resFile = filePaths[1];
                    filePath = filePaths[0];
                }
                else
                {
                    // Neither name ends in "~res.xml", so the message shows " - res file doesnt
                    // exist" with no type prefix and nothing is calculated.
                    ShowMessageBox(ErrorType.ResFile);
                    return;
                }

                var str = File.ReadAllText(resFile);
                // The chosen result text is copied to the input's own result name, e.g. picking
                // beam.xml and old~res.xml overwrites beam~res.xml with old~res.xml's contents.
                File.WriteAllText(Path.ChangeExtension(filePath, null) + "~res.xml",str);
            }
            else
            {
                // Reached on cancel (empty list) or when three or more files are picked; the log
                // has already been cleared and the button disabled.
                return;
            }

            

            if (!string.IsNullOrEmpty(filePath))
            {
                List<Calculation.Type> calculationType = new List<Calculation.Type>();
                // IsChecked.Value throws on a null (indeterminate) value, so these boxes are
                // expected to stay two-state; StiffnessCheck and DeflectionCheck below are
                // null-checked instead.
                if (Design.IsChecked.Value)
                {
                    calculationType.Add(Calculation.Type.Resistance);
                }
                // Resistance gets its own ExecuteCalculation call, so it has its own calculation,
                // documents and log output; the list is cleared so it is not repeated in the
                // second call.
                if (calculationType.Any())
                {
                    ExecuteCalculation(filePath, calculationType);
                    calculationType.Clear();
                }
                if (LinearStress.IsChecked.Value)
                {
                    calculationType.Add(Calculation.Type.Linear);
                }
                // Sub-checks count only while their group box is checked; ULSCheckboxChanged keeps
                // the group in step with them.
                if (ULS.IsChecked.Value)
                {
                    if (FlexureCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.ManualFlexureCheck);
                    }
                    if (ShearCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.Shear);
                    }
                    if (TorsionCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.Torsion);
                    }
                    if (InteractionCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.Interaction);
                    }
                    if (DetailingRulesCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.DetailingRules);
                    }
                    if (BrittleFailureCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.BrittleFailure);
                    }
                }
                if (SLS.IsChecked.Value)
                {
                    if (StressLimitationCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.StressLimitation);
                    }
                    if (CrackWidthCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.CrackWidth);
                    }
                }
                // An indeterminate state counts as unchecked here.
                if (StiffnessCheck.IsChecked != null)
                {
                    if (StiffnessCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.Stiffness);
                    }
                }
                if (DeflectionCheck.IsChecked != null)
                {
                    if (DeflectionCheck.IsChecked.Value)
                    {
                        calculationType.Add(Calculation.Type.Deflection);
                    }
                }
                if (Fatigue.IsChecked.Value)
                {
                    calculationType.Add(Calculation.Type.Fatigue);
                }
                if (AnchorageSection.IsChecked.Value)
                {
                    calculationType.Add(Calculation.Type.Anchorage);
                }
                if (InternalForces.IsChecked.Value)
                {
                    calculationType.Add(Calculation.Type.InternalForces);
                }

                // Runs even when nothing below the Design box is checked, passing an empty list,
                // so checking only Design leads to two ExecuteCalculation calls.
                ExecuteCalculation(filePath, calculationType);
            }
        }

        /// <summary>
        /// Reads every option box into flags, runs the calculator once for the whole list, then
        /// builds documents on success or shows an error; the log is shown in both cases.
        /// </summary>
        void ExecuteCalculation(string filePath, List<Calculation.Type> calculationType)
        {
            WrapperCalculatorBase wrapperCalculator = CreateCalculator();

            // For these design and stress flags a null IsChecked counts as enabled, while the
            // stiffness flags below count null as disabled.
            var isFlexureDesignEnabled = !FlexureDesign.IsChecked.HasValue || FlexureDesign.IsChecked.Value;
            var isShearDesignEnabled = !ShearDesign.IsChecked.HasValue || ShearDesign.IsChecked.Value;
            var isTorsionDesignEnabled = !TorsionDesign.IsChecked.HasValue || TorsionDesign.IsChecked.Value;
            var isCrackWidthDesignEnabled = !CrackWidthDesign.IsChecked.HasValue || CrackWidthDesign.IsChecked.Value;
            var isBrittleFailureEnabled = !BrittleFailureDesign.IsChecked.HasValue || BrittleFailureDesign.IsChecked.Value;
            // Parsed before the calculation starts, so non-numeric angle text throws out of the
            // click handler and nothing runs.
            var theta = GetTheta();
            bool isDetailingRulesIncludedInDesign = IsIncludeDetailingRules();

            var isNormalStressEnabled = !NormalStressCheck.IsChecked.HasValue || NormalStressCheck.IsChecked.Value;
            var isPrincipalStressEnabled = !PrincipalStressCheck.IsChecked.HasValue || PrincipalStressCheck.IsChecked.Value;
            var isMomentResultantStressEnabled = !MomentResultant.IsChecked.HasValue || MomentResultant.IsChecked.Value;

            var isShortTermStiffnessEnabled = ShortTermStiffnessCheck.IsChecked.HasValue && ShortTermStiffnessCheck.IsChecked.Value;
            var isLongTermStiffnessEnabled = LongTermStiffnessCheck.IsChecked.HasValue && LongTermStiffnessCheck.IsChecked.Value;

            // LoadXmlFile supplies the setup file's text, or an empty string when SetupPath is
            // blank; a path that names a missing file throws before the calculator is called.
            var result = wrapperCalculator.ExecuteCalculation(filePath, calculationType,
                theta, isFlexureDesignEnabled, isShearDesignEnabled, isTorsionDesignEnabled,
                isCrackWidthDesignEnabled, isDetailingRulesIncludedInDesign, isBrittleFailureEnabled,
                isNormalStressEnabled, isPrincipalStressEnabled, isMomentResultantStressEnabled,
                isShortTermStiffnessEnabled, isLongTermStiffnessEnabled,
                LoadXmlFile());

            // A false result means no documents are attempted for any type in the list.
            if (result)
            {
                CreateDocument(filePath, wrapperCalculator, calculationType);
            }
            else
            {
                ShowMessageBox(ErrorType.Calculation);
            }
            CreateLogStatus(wrapperCalculator.GetLog());
        }

        /// <summary>
        /// Parses ThetaAngle with the current culture and passes the value through
        /// Numeric.DegreeToRadian before handing it to the calculator.
        /// </summary>
        private double GetTheta()
        {
            return Numeric.DegreeToRadian(double.Parse(ThetaAngle.Text));
        }

        /// <summary>
        /// A null IsChecked falls back to true, matching the null-means-enabled rule used for the
        /// design flags.
        /// </summary>
        private bool IsIncludeDetailingRules()
        {
            if (IncludeDetailingRulesDesign.IsChecked != null)
            {
                return IncludeDetailingRulesDesign.IsChecked.Value;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Makes one document per calculation type from the input file and its "~res.xml" result
        /// file. After each attempt it looks for the document path the calculator reports, to set
        /// the output folder and copy the style sheets there.
        /// </summary>
        void CreateDocument(string filePath, WrapperCalculatorBase wrapperCalculator, List<Calculation.Type> documentTypes)
        {
            var isExtendedReport = ExtendedReport.IsChecked.GetValueOrDefault();

            foreach (var documentType in documentTypes)
            {
                // The same result path for every type; each type fails with a ResFile message if
                // the calculation left no result file.
                var resultFile = Path.ChangeExtension(filePath, null) + "~res.xml";
                var isXmlBuildSuccess = false;
                if (File.Exists(resultFile))
                {
                    // LoadXmlFile runs again for each type, so the setup file is reread and may
                    // throw mid-loop if it disappeared.
                    if (!wrapperCalculator.CreateDocument(filePath, resultFile, documentType, isExtendedReport, LoadXmlFile()))
                    {
                        ShowMessageBox(ErrorType.ReportCreation, documentType.ToString());
                    }
                    else
                    {
                        isXmlBuildSuccess = true;
                    }
                }
                else
                {
                    ShowMessageBox(ErrorType.ResFile, documentType.ToString());
                }

                // Leading backslashes are removed because Path.Combine drops the first part when
                // the second is rooted; "\out\beam.docx" becomes "<working dir>\out\beam.docx".
                var documentFile = wrapperCalculator.GetDocumentPath().TrimStart('\\');
                var documentFilePath = Path.Combine(Directory.GetCurrentDirectory(), documentFile);
                if (File.Exists(documentFilePath))
                {
                    DocumentDirectoryInfo = Directory.GetParent(documentFilePath);
                    DocumentDirectoryButton.IsEnabled = true;
                    CopyStylesToOutputDirectory(DocumentDirectoryInfo.FullName);
                }
                else if (isXmlBuildSuccess)
                {
                    // The XML step succeeded but the document file is absent: the folder is still
                    // offered and styles copied, and the DocxGeneration message names the type.
                    DocumentDirectoryInfo = Directory.GetParent(documentFilePath);
                    DocumentDirectoryButton.IsEnabled = true;
                    CopyStylesToOutputDirectory(DocumentDirectoryInfo.FullName);
                    ShowMessageBox(ErrorType.DocxGeneration, documentType.ToString());
                }
            }
        }

        /// <summary>
        /// Copies the .css files from the Styles folder beside the executable into the report
        /// folder, replacing same-named files. Subfolders are not searched, and a missing Styles
        /// folder silently skips the copy.
        /// </summary>
        private void CopyStylesToOutputDirectory(string outputDirectory)
        {
            // Define directories and file paths
            var sourceDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Styles");

            if (!Directory.Exists(sourceDirectory))
            {
                return;
            }

            // Copy all `.css` files from source to destination
            foreach (var file in Directory.GetFiles(sourceDirectory, "*.css"))
            {
                var fileName = Path.GetFileName(file);
                var destinationFile = Path.Combine(outputDirectory, fileName);
                File.Copy(file, destinationFile, overwrite: true);
            }
        }

        /// <summary>
        /// Appends a fixed suffix to the optional type name, e.g. ("Shear", ReportCreation) shows
        /// "Shear - creation of document ended with error"; an unlisted ErrorType shows just the
        /// type name.
        /// </summary>
        void ShowMessageBox(ErrorType errorType, string calculationType = "")
        {
            var errorString = calculationType;
            switch (errorType)
            {
                case ErrorType.Calculation:
                    errorString += " - calculation ended with error";
                    break;
                case ErrorType.ReportCreation:
                    errorString += " - creation of document ended with error";
                    break;
                case ErrorType.DocxGeneration:
                    errorString += " - report was not created";
                    break;
                case ErrorType.ResFile:
                    errorString += " - res file doesnt exist";
                    break;
                default:
                    break;
            }
            MessageBox.Show(errorString);
        }

        /// <summary>
        /// Returns an empty list on cancel, otherwise every selected name in the order the dialog
        /// reports them.
        /// </summary>
        List<string> GetXmlFilePath()
        {
            var filePaths = new List<string>();
            var dialog = new Microsoft.Win32.OpenFileDialog()
            {
                Multiselect = true,
                Title = "Select A File",
                Filter = "XML Files (*.xml)|*.xml"
            };
            if (dialog.ShowDialog() == true)
            {
                filePaths.AddRange(dialog.FileNames);
            }
            return filePaths;
        }

        private void EquationConvert_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// With OverwritePrompt off, an existing file can be chosen without a warning; SaveSetup
        /// receives isUpdate false and the selected annex as its integer value. SetupPath is filled
        /// directly when blank, and otherwise only replaced after the user confirms.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        { 
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = "Create Setup",
                Filter = "XML Files (*.xml)|*.xml",
                OverwritePrompt = false,
                FileName = "setup.xml"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                string path = saveFileDialog.FileName;
                if (!string.IsNullOrEmpty(path))
                {
                    CreateCalculator().SaveSetup(path, isUpdate: false, (int)GetAnnexComboBoxValue());

                    if (string.IsNullOrEmpty(SetupPath.Text))
                    {
                        SetupPath.Text = path;
                    }
                    else
                    {
                        var result = MessageBox.Show(
                            "Do you want to update the setup path with newly created setup?",
                            "Update Setup Path",
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question
                        );

                        if (result == MessageBoxResult.Yes)
                        {
                            SetupPath.Text = path;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same flow as Save_Click but on an existing file chosen to open, with isUpdate true.
        /// </summary>
        private void Update_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = "Update a setup file",
                Filter = "XML Files (*.xml)|*.xml",
            };

            if (openFileDialog.ShowDialog() == true)
            {
                string path = openFileDialog.FileName;
                CreateCalculator().SaveSetup(path, isUpdate: true, (int)GetAnnexComboBoxValue());

                if (string.IsNullOrEmpty(SetupPath.Text))
                {
                    SetupPath.Text = path;
                }
                else
                {
                    var result = MessageBox.Show(
                        "Do you want to update the setup path with updated setup?",
                        "Update Setup Path",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question
                    );

                    if (result == MessageBoxResult.Yes)
                    {
                        SetupPath.Text = path;
                    }
                }
            }
        }

        private void Save_Settigns_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = "Update a setup file",
                Filter = "XML Files (*.xml)|*.xml",
                OverwritePrompt = false
            };

            if (saveFileDialog.ShowDialog() == true)
            {

            }
        }

        private void Update_Settings_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = "Update a setup file",
                Filter = "XML Files (*.xml)|*.xml",
            };

            if (openFileDialog.ShowDialog() == true)
            {

            }
        }

        /// <summary>
        /// FullModel picks the code from the first checked box in the order EN, AASHTO, EC23, and
        /// SimpleModel gives a SimpleWrapperCalculator. FullModel with no code box checked, or
        /// neither model box checked, falls through to the EN calculator.
        /// </summary>
        WrapperCalculatorBase CreateCalculator()
        {
            if (FullModel.IsChecked.GetValueOrDefault())
            {
                if (EC_Code.IsChecked.GetValueOrDefault())
                {
                    return new WrapperCalculator(Calculation.Code.EN);
                }
                else if (AASHTO_Code.IsChecked.GetValueOrDefault())
                {
                    return new WrapperCalculator(Calculation.Code.AASHTO);
                }
                else if (EC23_Code.IsChecked.GetValueOrDefault())
                {
                    return new WrapperCalculator(Calculation.Code.EC23);
                }
            }
            else if (SimpleModel.IsChecked.GetValueOrDefault())
            {
                return new SimpleWrapperCalculator();
            }

            return new WrapperCalculator(Calculation.Code.EN);
        }

        WrapperCalculator CreateECCalculator()
        {
            return new WrapperCalculator(Calculation.Code.EN);
        }

        /// <summary>
        /// Passes the chosen file to WrapperXmlUpdate.Update and reports the boolean outcome in a
        /// message box.
        /// </summary>
        private void UpdateTestDataModel_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = "Update a xml file",
                Filter = "XML Files (*.xml)|*.xml",
            };

            if (openFileDialog.ShowDialog() == true)
            {
                string path = openFileDialog.FileName;
                var xmlUpdate = new WrapperXmlUpdate(); 
                if (!xmlUpdate.Update(path))
                {
                    MessageBox.Show("Update failed");
                    return;
                }
                MessageBox.Show("Success");
            }
        }

        /// <summary>
        /// Serializes the current TestAppSettings into the working-directory file, replacing it,
        /// after the base closing logic has run.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            XmlSerializer mySerializer = new XmlSerializer(typeof(TestAppSettings));
            FileStream fs = System.IO.File.Create(_testAppSettings);
            mySerializer.Serialize(fs, TestAppSettings);
            fs.Close();
        }

        /// <summary>
        /// Splitting on the characters of NewLine cuts at both '\r' and '\n', so on Windows "Error
        /// a\r\nok" gives "Error a", "" and "ok", each added as its own paragraph.
        /// </summary>
        private void CreateLogStatus(string message)
        {
            var lines = message.Split(Environment.NewLine.ToCharArray());
            
            foreach (var line in lines)
            {
                var paragraph = new Paragraph(new Run(line));

                // Prefix tests are case-sensitive; Error lines get a red background, Warning
                // yellow, Debug grey and others none.
                if (line.StartsWith("Error"))
                {
                    paragraph.Background = new SolidColorBrush(Color.FromRgb(255, 92, 92));
                }
                else if(line.StartsWith("Warning"))
                {
                    paragraph.Background = new SolidColorBrush(Color.FromRgb(255, 255, 150));
                }
                else if(line.StartsWith("Debug"))
                {
                    paragraph.Background = new SolidColorBrush(Color.FromRgb(230, 230, 230));
                }
                paragraph.Margin = new Thickness(0, 5, 0, 5);
                paragraph.Padding = new Thickness(0);
                logStatus.Document.Blocks.Add(paragraph);
            }
        }

        /// <summary>
        /// A missing file or one that fails to deserialize yields a fresh default TestAppSettings.
        /// </summary>
        private void LoadTestAppSettings()
        {
            if (File.Exists(_testAppSettings))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(TestAppSettings));
                StreamReader myFileStream = new StreamReader(_testAppSettings);
                try
                {
                    TestAppSettings = (TestAppSettings)mySerializer.Deserialize(myFileStream);
                }
                catch
                {
                    TestAppSettings = new TestAppSettings();
                }                
                myFileStream.Close();
            }
            else
            {
                TestAppSettings = new TestAppSettings();
            }
        }

        /// <summary>
        /// The IsLoaded guard ignores events raised while the XAML is still applying initial
        /// IsChecked values, when later named boxes may not yet be assigned.
        /// </summary>
        private void DesignCheckboxChanged(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                // Design is checked exactly when at least one of its five design sub-boxes is
                // checked.
                var setDesign = FlexureDesign.IsChecked.Value ||
                    ShearDesign.IsChecked.Value || TorsionDesign.IsChecked.Value || CrackWidthDesign.IsChecked.Value || BrittleFailureDesign.IsChecked.Value;

                ChangeGroupCheckBox(setDesign, Design);
            }
        }

        private void ULSCheckboxChanged(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                var setULS = FlexureCheck.IsChecked.Value || ShearCheck.IsChecked.Value || TorsionCheck.IsChecked.Value || InteractionCheck.IsChecked.Value || DetailingRulesCheck.IsChecked.Value || BrittleFailureCheck.IsChecked.Value;

                ChangeGroupCheckBox(setULS, ULS);
            }
        }

        private void SLSCheckboxChanged(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                var setSLS = StressLimitationCheck.IsChecked.Value || CrackWidthCheck.IsChecked.Value;
                ChangeGroupCheckBox(setSLS, SLS);
            }
        }

        private void StiffnessCheckboxChanged(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                // Stiffness sub-boxes may be null, so each is tested with HasValue before Value.
                var setStiffness = (ShortTermStiffnessCheck.IsChecked.HasValue && ShortTermStiffnessCheck.IsChecked.Value) || (LongTermStiffnessCheck.IsChecked.HasValue && LongTermStiffnessCheck.IsChecked.Value);
                ChangeGroupCheckBox(setStiffness, StiffnessCheck);
            }
        }

        private void LinearStressCheckboxChanged(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                var setLinearStress = NormalStressCheck.IsChecked.Value || PrincipalStressCheck.IsChecked.Value;
                ChangeGroupCheckBox(setLinearStress, LinearStress);
            }
        }

        /// <summary>
        /// Makes the group box mirror whether any sub-box is checked; it is only assigned when its
        /// state differs, and a null group state makes Value throw.
        /// </summary>
        private void ChangeGroupCheckBox(bool anyCheckBoxChecked, CheckBox checkBox)
        {
            if (anyCheckBoxChecked)
            {
                if (checkBox.IsChecked.Value == false)
                {
                    checkBox.IsChecked = true;
                }
            }
            else
            {
                if (checkBox.IsChecked.Value == true)
                {
                    checkBox.IsChecked = false;
                }
            }
        }

        void DisableDocumentDirectoryButton()
        {
            DocumentDirectoryButton.IsEnabled = false;
        }

        /// <summary>
        /// Only reachable once CreateDocument has set DocumentDirectoryInfo and enabled the button;
        /// the folder path is handed to Process.Start.
        /// </summary>
        private void DocumentDirectory_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(DocumentDirectoryInfo.FullName);
        }
        
        void SetAnnexComboBoxSource()
        {
            // Lists every EAnnexCode value and selects the first.
            AnnexEC_Combo.ItemsSource = Enum.GetValues(typeof(MelnoVex.Document.Checks.EAnnexCode)).Cast<MelnoVex.Document.Checks.EAnnexCode>();
            AnnexEC_Combo.SelectedItem = AnnexEC_Combo.Items[0];
        }

        /// <summary>
        /// A direct cast of the selected item, which Save_Click and Update_Click then cast to int
        /// for SaveSetup.
        /// </summary>
        MelnoVex.Document.Checks.EAnnexCode GetAnnexComboBoxValue()
        {
            return (MelnoVex.Document.Checks.EAnnexCode)AnnexEC_Combo.SelectedItem;
        }

        private void Save_model_one_extreme_Click(object sender, RoutedEventArgs e)
        {
            // Reads the extreme name before the dialog opens, so the text at click time is what
            // gets saved.
            var extremeText = ExtremeName.Text;

            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = "Save one extreme",
                Filter = "XML Files (*.xml)|*.xml",
                OverwritePrompt = false,
                FileName = "setup.xml"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                string path = saveFileDialog.FileName;
                if (!string.IsNullOrEmpty(path))
                {
                    // Uses whichever calculator the model and code boxes currently select.
                    CreateCalculator().SaveTestDataModelWithOneExtreme(path, extremeText);
                }
            }
        }

        /// <summary>
        /// Follows the same fill-or-confirm rule for SetupPath as Save_Click and Update_Click.
        /// </summary>
        private void SelectSetup_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = "Select Setup File",
                Filter = "XML Files (*.xml)|*.xml"
            };

            if (openFileDialog.ShowDialog() == true)
            {
                if (string.IsNullOrEmpty(SetupPath.Text))
                {
                    SetupPath.Text = openFileDialog.FileName;
                }
                else
                {
                    var result = MessageBox.Show(
                        "Do you want to replace the setup path with selected setup?",
                        "Selected Setup Path",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question
                    );

                    if (result == MessageBoxResult.Yes)
                    {
                        SetupPath.Text = openFileDialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the setup file's contents, not its path. A blank SetupPath gives an empty
        /// string; a missing file or read error is rethrown as a general Exception whose message
        /// starts "Error loading XML file: ", and is not caught by the callers here.
        /// </summary>
        private string LoadXmlFile()
        {
            if (string.IsNullOrEmpty(SetupPath.Text))
            {
                return string.Empty;
            }

            try
            {
                if (!File.Exists(SetupPath.Text))
                {
                    throw new FileNotFoundException("XML file not found at path: " + SetupPath.Text);
                }

                return File.ReadAllText(SetupPath.Text);
            }
            catch (Exception ex)
            {
                throw new Exception("Error loading XML file: " + ex.Message, ex);
            }
        }

        private void Convert_if_to_dce_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = "Save one extreme",
                Filter = "XML Files (*.xml)|*.xml",
                OverwritePrompt = false,
                FileName = "setup.xml"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                string path = saveFileDialog.FileName;
                if (!string.IsNullOrEmpty(path))
                {
                    // Converts using the calculator picked by the current model and code boxes,
                    // writing to the chosen path.
                    CreateCalculator().ConvertInternalForcesToDCESystem(path);
                }
            }
        }

        /// <summary>
        /// Chooses the suffix ShowMessageBox appends to the type name.
        /// </summary>
        public enum ErrorType
        {
            Calculation = 0,
            ReportCreation = 1,
            DocxGeneration = 2,
            ResFile = 3
        }
    }
}
