using System;
using System.Collections.Generic;
using System.Linq;

using PrideLor.Exceptions;
using PrideLor.Services;

using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
    /// <summary>
    /// Keeps template settings and the check infos built from them under one shared integer key
    /// space: general templates take keys 0 to n-1 and overall templates continue from n, so a key
    /// names exactly one template and its check.
    /// </summary>
    public class XEP_SDFCalcCheckSettings : IXEP_SDFCalcCheckSettings
    {
        #region Private and protected variable declaration
        /// <summary>
        /// The SDF layout provider service.
        /// </summary>
        private readonly IXEP_SDFLayoutProvider m_layoutProvider;

        /// <summary>
        /// The checks with no check value.
        /// </summary>
        private readonly IDictionary<int, IXEP_SDFCheckInfo> m_noCheckValueChecks;


        /// <summary>
        /// Copy of active layout in the CLC files.
        /// </summary>
        private readonly IDictionary<int, IXEP_SDFCheckInfo> m_activeLayoutBackup;
        #endregion Private and protected variable declaration

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_SDFCalcCheckSettings"/> class.
        /// </summary>
        /// <param name="layoutProvider">The layout provider.</param>
        public XEP_SDFCalcCheckSettings(IXEP_SDFLayoutProvider layoutProvider)
            {
            // Only held here and handed to the static builders, so every rebuild in PrepareAll
            // reads layouts through the same provider.
            m_layoutProvider = layoutProvider;

            Templates = new Dictionary<int, IXEP_SdfTemplateSetting>();
            OverallTemplates = new Dictionary<int, IXEP_SdfTemplateSetting>();
            CombiInfo = new List<IXEP_CombiInfo>();
            SelectedChecks = new Dictionary<int, IXEP_SDFCheckInfo>();
            AllChecks = new Dictionary<int, IXEP_SDFCheckInfo>();
            OverallChecks = new Dictionary<int, IXEP_SDFCheckInfo>();

            // Checks whose template is marked NoCheckValueCheck go here instead of SelectedChecks,
            // so one key never sits in both.
            m_noCheckValueChecks = new Dictionary<int, IXEP_SDFCheckInfo>();
            // Survives rebuilds: PrepareAll restores each new check's active layout from this by
            // check name, then refills it with the new checks.
            m_activeLayoutBackup = new Dictionary<int,IXEP_SDFCheckInfo>();
            }
        #endregion Constructor

        #region IXEP_SDFCalcCheckSettings Members
        /// <summary>
		/// Dialog service to inform the user.
		/// </summary>
		public IXEP_DialogService DialogService { get; set; }

        /// <summary>
        /// Error if any.
        /// </summary>
        public string Error { get; set; }
        #endregion IXEP_SDFCalcCheckSettings Members

        /// <summary>
        /// Contains info about Combinations from emod
        /// </summary>
        public IList<IXEP_CombiInfo> CombiInfo { get; set; }

        #region Structure equilibration Checks
        /// <summary>
        /// Contains checks to be calculated.
        /// </summary>
        protected IDictionary<int, IXEP_SDFCheckInfo> SelectedChecks { get; set; }

        /// <summary>
        /// Contains all calculation checks - SDF.
        /// </summary>
        protected IDictionary<int, IXEP_SDFCheckInfo> AllChecks { get; set; }

        /// <summary>
        /// Contains all calculation checks - Overall.
        /// </summary>
        protected IDictionary<int, IXEP_SDFCheckInfo> OverallChecks { get; set; }


        /// <summary>
        /// Contains templates to be calculated.
        /// </summary>
        protected IDictionary<int, IXEP_SdfTemplateSetting> Templates { get; private set; }

        /// <summary>
        /// Contains templates to be calculated for overall checks.
        /// </summary>
        protected IDictionary<int, IXEP_SdfTemplateSetting> OverallTemplates { get; private set; }


        #region SDF Check Template
        /// <summary>
        /// Gets the templates.
        /// </summary>
        /// <param name="selector">The selector.</param>
        public IEnumerable<KeyValuePair<int, IXEP_SdfTemplateSetting>> GetTemplates(Func<KeyValuePair<int, IXEP_SdfTemplateSetting>, bool> selector)
            {
            // Lazy query over the live dictionary; it is evaluated only when enumerated, so a
            // later SetTemplates changes what it yields.
            return Templates.Where(item => selector(item));
            }

        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <param name="clcID">The CLC ID.</param>
        public IXEP_SdfTemplateSetting GetTemplate(int clcID)
            {
            if (Templates.ContainsKey(clcID))
                {
                return Templates[clcID];
                }

            return null;
            }

        /// <summary>
        /// Gets the templates count.
        /// </summary>
        public int GetTemplatesCount()
            {
            return Templates.Count();
            }

        /// <summary>
        /// Sets the templates.
        /// </summary>
        /// <param name="templates">The templates.</param>
        /// <param name="templatesOverall">The templates overall.</param>
        public void SetTemplates(IEnumerable<IXEP_SdfTemplateSetting> templates, IEnumerable<IXEP_SdfTemplateSetting> templatesOverall)
            {
            // Keys are renumbered from zero on every call, so keys taken from an earlier set may
            // now point to a different template.
            Templates.Clear();
            int id = 0;
            foreach (IXEP_SdfTemplateSetting template in templates)
                {
                Templates.Add(id, template);
                id++;
                }

            OverallTemplates.Clear();
            // Overall templates are optional; null leaves OverallTemplates empty while general
            // keys stay 0 to n-1.
            if (templatesOverall != null)
                {
                foreach (IXEP_SdfTemplateSetting template in templatesOverall)
                    {
                    // Numbering continues after the general templates, e.g. 3 general and 2
                    // overall templates give keys 0,1,2 and 3,4.
                    OverallTemplates.Add(id, template);
                    id++;
                    }
                }
            }
        #endregion SDF Check Template

        #region Overall Check Template
        /// <summary>
        /// Gets the overall templates.
        /// </summary>
        /// <param name="selector">The selector.</param>
        public IEnumerable<KeyValuePair<int, IXEP_SdfTemplateSetting>> GetOverallTemplates(Func<KeyValuePair<int, IXEP_SdfTemplateSetting>, bool> selector)
            {
            return OverallTemplates.Where(item => selector(item));
            }

        /// <summary>
        /// Gets the overall template.
        /// </summary>
        /// <param name="clcID">The CLC ID.</param>
        public IXEP_SdfTemplateSetting GetOverallTemplate(int clcID)
            {
            if (OverallTemplates.ContainsKey(clcID))
                {
                return OverallTemplates[clcID];
                }

            return null;
            }
        #endregion Overall Check Template
        #endregion Structure equilibration Checks

        #region Calculation procedure
        /// <summary>
        /// Repairs the isSelected values in templates.
        /// </summary>
        /// <param name="isSelectedItems">The is selected items.</param>
        public void RepairIsSelected(IDictionary<int, bool> isSelectedItems)
            {
            // Throws unless a flag is given for every general template, compared by count only;
            // keys not found in Templates are skipped below.
            XEP_Exceptions.CheckBool<ArgumentException>(isSelectedItems == null || (isSelectedItems.Count != Templates.Count));

            foreach (KeyValuePair<int, bool> keyValue in isSelectedItems)
                {
                if (Templates.ContainsKey(keyValue.Key))
                    {
                    Templates[keyValue.Key].Calculated = keyValue.Value;
                    }
                }

            // Rebuilds the selected and no-check-value sets from the new flags; its bool result is
            // dropped, so failures show only in Error.
            PrepareSelectedAndNoCheckValueChecks();
            }

        /// <summary>
        /// Prepares the selected and no check value checks.
        /// </summary>
        public bool PrepareSelectedAndNoCheckValueChecks()
            {
            try
                {
                // Both sets are rebuilt from scratch, so a template whose flag was cleared drops
                // out.
                SelectedChecks.Clear();
                m_noCheckValueChecks.Clear();
                Error = string.Empty;

                foreach (KeyValuePair<int, IXEP_SdfTemplateSetting> item in Templates)
                    {
                    if (item.Value.NoCheckValueCheck)
                        {
                        // Relies on AllChecks having the same keys as Templates; a missing key
                        // throws and is caught below, which leaves the sets partly filled.
                        m_noCheckValueChecks[item.Key] = AllChecks[item.Key];
                        }
                    else if (item.Value.Calculated)
                        {
                        SelectedChecks[item.Key] = AllChecks[item.Key];
                        }
                    }

                return true;
                }
            catch (Exception ex)
                {
                // Failure is reported through Error and the false result, not by throwing.
                Error = "Incorrect template creation: " + Environment.NewLine + "Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine + "Application will be terminated !";

                return false;
                }
            }

        /// <summary>
        /// Prepares all checks collection.
        /// </summary>
        public bool PrepareAll()
            {
            try
                {
                AllChecks.Clear();
                OverallChecks.Clear();
                Error = string.Empty;

                // General checks first with keys from 0, matching the Templates keys given by
                // SetTemplates.
                Add2Checks(AllChecks, Templates.Values, m_layoutProvider, 0);
                // Must run after the general checks get their layouts, since it checks restored
                // ids against Layouts, and before overall checks, which are not backed up.
                ReadActiveLayoutFromBackup();

                // Starts at AllChecks.Count so overall keys follow the general ones, matching the
                // OverallTemplates keys.
                Add2Checks(OverallChecks, OverallTemplates.Values, m_layoutProvider, AllChecks.Count);

                // Runs last because it reads AllChecks by template key.
                return PrepareSelectedAndNoCheckValueChecks();
                }
            catch (Exception ex)
                {
                Error = "Incorrect template creation: " + Environment.NewLine + "Error: " + Environment.NewLine + ex.ToString() + Environment.NewLine + "Application will be terminated !";

                return false;
                }
            }

        /// <summary>
        /// Gets the overall info.
        /// </summary>
        public IXEP_SDFCheckInfo GetOverallInfo()
            {
            // Throws when there are no overall checks; only the first one is returned.
            return OverallChecks.First().Value;
            }

        /// <summary>
        /// Gets the info 4 all check.
        /// </summary>
        /// <param name="selector">The selector.</param>
        /// <returns></returns>
        public IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> GetAllChecksInfo(Func<KeyValuePair<int, IXEP_SDFCheckInfo>, bool> selector)
            {
            return AllChecks.Where(item => selector(item));
            }

        /// <summary>
        /// Gets the all checks count.
        /// </summary>
        /// <returns></returns>
        public int GetAllChecksInfoCount()
            {
            return AllChecks.Count();
            }

        /// <summary>
        /// Gets the info4 all check.
        /// </summary>
        /// <param name="clcID">The CLC ID.</param>
        public IXEP_SDFCheckInfo GetInfo4AllCheck(int clcID)
            {
            if (AllChecks.ContainsKey(clcID))
                {
                return AllChecks[clcID];
                }

            return null;
            }

        /// <summary>
        /// Gets the info 4 calculation.
        /// </summary>
        /// <param name="clcID">The CLC ID.</param>
        public IXEP_SDFCheckInfo GetInfo4Calculation(int clcID)
            {
            if (SelectedChecks.ContainsKey(clcID))
                {
                return SelectedChecks[clcID];
                }

            if (OverallChecks.ContainsKey(clcID))
                {
                return OverallChecks[clcID];
                }

            if (m_noCheckValueChecks.ContainsKey(clcID))
                {
                return m_noCheckValueChecks[clcID];
                }

            return null;
            }

        /// <summary>
        /// Gets the info 4 calculation.
        /// </summary>
        /// <param name="selector">The selector.</param>
        /// <returns></returns>
        public IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> GetInfo4Calculation(Func<KeyValuePair<int, IXEP_SDFCheckInfo>, bool> selector)
            {
            // Order of the result is selected, then overall, then no-check-value checks.
            List<KeyValuePair<int, IXEP_SDFCheckInfo>> selectedChecks = SelectedChecks.Where(item => selector(item)).ToList();

            selectedChecks = selectedChecks.Concat(OverallChecks.Where(item => selector(item)).ToList()).ToList();

            return selectedChecks.Concat(m_noCheckValueChecks.Where(item => selector(item))).ToList();
            }
        #region SDF Checks return
        /// <summary>
        /// Gets the checks info 4 calculation count.
        /// </summary>
        public int GetChecksInfo4CalculationCount()
            {
            // Counts only selected checks; overall and no-check-value checks are left out.
            return SelectedChecks.Count();
            }

        /// <summary>
        /// Gets the keys of the checks to process.
        /// </summary>
        public IEnumerable<int> GetChecksKeyInfo4Calculation()
            {
            return (from item in SelectedChecks
                    select item.Key);
            }

        /// <summary>
        /// Gets the name of the layout based on clc and active layout.
        /// </summary>
        /// <param name="clcId">The clc id.</param>
        public string GetLayoutName4ActiveLayout(int clcId)
            {
            // General checks are searched first, then overall ones; keys never clash because the
            // two ranges do not overlap.
            if (AllChecks.ContainsKey(clcId))
                {
                return AllChecks[clcId].GetName4ActiveLayout();
                }

            if (OverallChecks.ContainsKey(clcId))
                {
                return OverallChecks[clcId].GetName4ActiveLayout();
                }

            return null;
            }

        /// <summary>
        /// Gets the name of the clc layout name for clc ID.
        /// </summary>
        /// <param name="clcId">The clc id.</param>
        /// <param name="name">The name.</param>
        public int GetLayoutId4Name(int clcId, string name)
            {
            if (AllChecks.ContainsKey(clcId))
                {
                return AllChecks[clcId].GetLayoutId4Name(name);
                }

            if (OverallChecks.ContainsKey(clcId))
                {
                return OverallChecks[clcId].GetLayoutId4Name(name);
                }

            // Returns 0 both when the clc id is unknown and when no active layout has that name,
            // so 0 cannot be told apart from a real first layout.
            return 0;
            }
        #endregion SDF Checks return

        #region Overall return
        /// <summary>
        /// Gets the active layout names.
        /// </summary>
        /// <param name="clcId">The CLC id.</param>
        public List<string> GetLayoutNames4ClcId(int clcId)
            {
            if (AllChecks.ContainsKey(clcId))
                {
                List<string> names = new List<string>();
                foreach (IXEP_SDFLayoutInfo name in AllChecks[clcId].Layouts.Values)
                    {
                    // Only active layouts are listed for general checks, while overall checks
                    // below list all of them.
                    if (!name.IsActive)
                        {
                        continue;
                        }

                    names.Add(name.ActName);
                    }
                return names;
                }

            if (OverallChecks.ContainsKey(clcId))
                {
                List<string> names = new List<string>();
                foreach (IXEP_SDFLayoutInfo name in OverallChecks[clcId].Layouts.Values)
                    {
                    names.Add(name.ActName);
                    }
                return names;
                }

            return null;
            }

        /// <summary>
        /// Gets the layout id for clc id.
        /// </summary>
        /// <param name="clcId">The clc id.</param>
        public int GetLayoutId4ClcId(int clcId)
            {
            if (AllChecks.ContainsKey(clcId))
                {
                return AllChecks[clcId].ActiveLayout;
                }
            if (OverallChecks.ContainsKey(clcId))
                {
                return OverallChecks[clcId].ActiveLayout;
                }

            // -1 marks an unknown clc id, since real layout ids start at 0.
            return -1;
            }

        /// <summary>
        /// Sets the layout id for clc id.
        /// </summary>
        /// <param name="clcId">The clc id.</param>
        /// <param name="layout">The layout.</param>
        public void SetLayoutId4ClcId(int clcId, int layout)
            {
            if (AllChecks.ContainsKey(clcId))
                {
                AllChecks[clcId].ActiveLayout = layout;
                }
            if (OverallChecks.ContainsKey(clcId))
                {
                OverallChecks[clcId].ActiveLayout = layout;
                }
            }
        #endregion Overall return
        #endregion Calculation procedure

        #region Private and protected methods
        /// <summary>
        /// Reads the active layout from backup.
        /// </summary>
        private void ReadActiveLayoutFromBackup()
            {
            // On the first build the backup is empty, so each check keeps its default layout 0.
            if (m_activeLayoutBackup.Count != 0)
                {
                foreach (KeyValuePair<int, IXEP_SDFCheckInfo> oneCheck in AllChecks)
                    {
                    // Matched by check name, not key, because keys are renumbered on each rebuild;
                    // when names repeat, the first match wins.
                    IXEP_SDFCheckInfo info = m_activeLayoutBackup.Values.Where(item => item.CheckName == oneCheck.Value.CheckName).FirstOrDefault();

                    // A stored layout id is applied only if the new layout list still has it, else
                    // the check keeps layout 0.
                    if (info != null && oneCheck.Value.Layouts.ContainsKey(info.ActiveLayout))
                        {
                        oneCheck.Value.ActiveLayout = info.ActiveLayout;
                        }
                    }
                }

            // copy new values
            m_activeLayoutBackup.Clear();
            // The backup holds the same check objects as AllChecks, so later layout changes
            // through SetLayoutId4ClcId are also seen at the next rebuild.
            foreach (KeyValuePair<int, IXEP_SDFCheckInfo> item in AllChecks)
                {
                m_activeLayoutBackup[item.Key] = item.Value;
                }
            }

        /// <summary>
        /// Fills the Step of the Routine structure with predefined values from templates.	
        /// </summary>
        /// <param name="checks">The calculation checks.</param>
        /// <param name="templates">The templates.</param>
        /// <param name="layoutProvider">The layout provider.</param>
        /// <param name="startIndex">The start index.</param>
        private static void Add2Checks(IDictionary<int, IXEP_SDFCheckInfo> checks, IEnumerable<IXEP_SdfTemplateSetting> templates, IXEP_SDFLayoutProvider layoutProvider, int startIndex)
            {
            // Each template gets the next key in enumeration order; this must stay in step with
            // the numbering in SetTemplates.
            int index = startIndex;
            foreach (IXEP_SdfTemplateSetting template in templates)
                {
                // Opens the clc file to read its display name, so a missing or unreadable file
                // throws here and aborts the whole build.
                string checkName = GetClcName(template.GetFullName);

                // Template.Result becomes the check value variable name.
                AddCheck(checks, template.GetFullName, template.Result, checkName, index);

                index++;
                }

            RetrieveLayouts(checks, layoutProvider);
            }

        /// <summary>
        /// Adds the check.
        /// </summary>
        /// <param name="checks4Job">The checks4 job.</param>
        /// <param name="clcFilePath">The CLC file path.</param>
        /// <param name="checkVariableName">Name of the check variable.</param>
        /// <param name="checkName">Name of the check.</param>
        /// <param name="index">The index.</param>
        private static void AddCheck(IDictionary<int, IXEP_SDFCheckInfo> checks4Job, string clcFilePath, string checkVariableName, string checkName, int index)
            {
            // A new dictionary made here is local only and is lost when the method returns.
            if (checks4Job == null)
                {
                checks4Job = new Dictionary<int, IXEP_SDFCheckInfo>();
                }

            XEP_SdfCheckInfo check = new XEP_SdfCheckInfo(index, clcFilePath, checkVariableName, checkName);
            // Add throws on a duplicate key, which the callers avoid by clearing the dictionary
            // first.
            checks4Job.Add(index, check);
            }

        /// <summary>
        /// Retrieves the layouts.
        /// </summary>
        /// <param name="checks4Job">The checks4 job.</param>
        /// <param name="layoutProvider">The layout provider.</param>
        private static void RetrieveLayouts(IDictionary<int, IXEP_SDFCheckInfo> checks4Job, IXEP_SDFLayoutProvider layoutProvider)
            {
            foreach (IXEP_SDFCheckInfo check in checks4Job.Values)
                {
                Dictionary<int, IXEP_SDFLayoutInfo> layouts = new Dictionary<int, IXEP_SDFLayoutInfo>();
                // Each check gets layout ids 0 to count-1 by its position in the clc file.
                List<IXEP_SDFLayoutInfo> layoutList = layoutProvider.GetClcLayouts(check.ClcFilePath);

                for (int index = 0; index < layoutList.Count; index++)
                    {
                    layouts.Add(index, layoutList[index]);
                    }

                check.Layouts = layouts;
                }
            }

        /// <summary>
        /// Gets the name of the CLC.
        /// </summary>
        /// <param name="clcPath">The CLC path.</param>
        private static string GetClcName(string clcPath)
            {
            Equations4.TMasterCLC clc = new Equations4.TMasterCLC(clcPath);
            // The form name is picked in the current UI culture's language, using its three-letter
            // Windows language name.
            return clc.ParentCalc.Header.FormNames[clc.ParentCalc.Header.GetLanguageIndex(System.Globalization.CultureInfo.CurrentCulture.ThreeLetterWindowsLanguageName)];
            }
        #endregion Private and protected methods
        }
    }
