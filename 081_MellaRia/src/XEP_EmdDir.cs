/*
 * A single shared instance loads a leading member folder and the sibling folders linked to it,
 * then serves the active beam data through static accessors. Create loads everything in sequence,
 * while CreateParallel runs the same loads as tasks and waits for all of them. Both replace the
 * member dictionaries and finish by preparing section 0. In beam mode the leading folder is the
 * active beam. In tendon mode the active beam is picked per section from the leading tendon's beam
 * mapping, so SetCurrentSectionAndGetRealForBeam must run before PrepareDataForSection for the
 * same section.
 */
using System.Linq;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;

namespace MellaRia
{
    public sealed class XEP_EmdDir
    {
        /// <summary>
        /// The active beam directory: the leading folder's beam in beam mode, or, in tendon mode,
        /// whichever linked beam SetCurrentSectionAndGetRealForBeam last selected.
        /// </summary>
        private IXEP_EmdDirectory m_emdDir = null;
        /// <summary>
        /// Set only in beam mode; tendon-mode loads leave the previous value.
        /// </summary>
        private string m_emdDirPath = string.Empty;
        private bool m_isBeamLeading = true;
        /// <summary>
        /// Set only when the leading folder is a tendon; GetPlaceFile and the section mapping read
        /// it in that mode.
        /// </summary>
        private IXEP_TendonEmdDirectory m_leadingTendon = null;
        /// <summary>
        /// Keyed by the member name with its "_leading" suffix removed, such as "Beam2" for folder
        /// "Beam2_Tendon1".
        /// </summary>
        private System.Collections.Generic.Dictionary<string, IXEP_EmdDirectory> m_linkedMembersBeam = null;
        private System.Collections.Generic.Dictionary<string, string> m_linkedBeamsDirPath = null;
        private System.Collections.Generic.Dictionary<string, IXEP_TendonEmdDirectory> m_membersTendon = null;

        /// <summary>
        /// The private constructor means Instance is the only object, so Create writes the state
        /// every static accessor reads.
        /// </summary>
        private XEP_EmdDir() {}

        /// <summary>
        /// Lazy builds the instance on first access to Instance, and only once even if threads
        /// race.
        /// </summary>
        private static readonly System.Lazy<XEP_EmdDir> instance = new System.Lazy<XEP_EmdDir>(() => new XEP_EmdDir());

        public static XEP_EmdDir Instance
        {
            get
            {
                return instance.Value;
            }
        }

        /// <summary>
        /// Returns null when the folder does not exist and leaves earlier state untouched;
        /// otherwise it returns Instance after loading.
        /// </summary>
        public XEP_EmdDir Create(string emdDirPath)
        {
            var emdDirInfo = new System.IO.DirectoryInfo(emdDirPath);
            if (!emdDirInfo.Exists)
            {
                return null;
            }

            // The text after the last backslash: "...\\Model\\Tendon1" gives "Tendon1" and suffix
            // "_Tendon1"; with no backslash the whole path is used.
            var leadingMemberName = emdDirPath.Substring(emdDirPath.LastIndexOf('\\') + 1);
            var leadingMemberSuffix = "_" + leadingMemberName;
            // A leading folder whose name contains "Tendon" switches the singleton to tendon mode;
            // any other leading folder switches it to beam mode.
            m_isBeamLeading = !leadingMemberSuffix.Contains("Tendon");

            var modelDirParent = emdDirInfo.Parent;
            var modelDirectories = modelDirParent.GetDirectories();

            // Linked members are sibling folders whose names contain the suffix, such as
            // "Beam2_Tendon1". The leading folder "Tendon1" itself does not match.
            var linkedMembers =
                from dir in modelDirectories
                where dir.Name.Contains(leadingMemberSuffix)
                select dir;

            // New dictionaries on every call, so members from an earlier load are dropped.
            m_membersTendon = new System.Collections.Generic.Dictionary<string, JalteRex.EmdDirectory.Interface.IXEP_TendonEmdDirectory>();
            m_linkedMembersBeam = new System.Collections.Generic.Dictionary<string, JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory>();
            m_linkedBeamsDirPath = new System.Collections.Generic.Dictionary<string, string>();

            if (m_isBeamLeading)
            {
                m_emdDir = XEP_EmdFactory.CreateEmdDirectory();
                m_emdDirPath = emdDirPath;
                m_emdDir.Load(emdDirPath);
                m_emdDir.LoadSetups(emdDirPath);
                m_emdDir.LoadConStagesLibrary(emdDirPath);
            }
            else
            {
                m_leadingTendon = XEP_EmdFactory.CreateTendonEmdDirectory();
                m_leadingTendon.Load(emdDirPath);
                // The leading tendon is also reachable through GetTendon under its own folder
                // name.
                m_membersTendon.Add(leadingMemberName, m_leadingTendon);
            }

            foreach (var linkedMember in linkedMembers)
            {
                // Cuts at the last underscore: "Beam2_Tendon1" becomes "Beam2". A name containing
                // both "Tendon" and "Beam" is loaded into both dictionaries.
                var memberName = linkedMember.Name.Substring(0, linkedMember.Name.LastIndexOf('_'));
                if (memberName.Contains("Tendon"))
                {
                    m_membersTendon[memberName] = JalteRex.Infrastructure.XEP_EmdFactory.CreateTendonEmdDirectory();
                    m_membersTendon[memberName].Load(linkedMember.FullName);
                }
                if (memberName.Contains("Beam"))
                {
                    m_linkedMembersBeam[memberName] = JalteRex.Infrastructure.XEP_EmdFactory.CreateEmdDirectory();
                    m_linkedMembersBeam[memberName].Load(linkedMember.FullName); 
                    m_linkedMembersBeam[memberName].LoadSetups(linkedMember.FullName);
                    m_linkedBeamsDirPath[memberName] = linkedMember.FullName;
                }
            }

            // In tendon mode this returns -1 when tendon section 0 has no mapping, and preparation
            // is then skipped.
            if (SetCurrentSectionAndGetRealForBeam(0) >= 0) PrepareDataForSection(0);

            return Instance;
        }

        public XEP_EmdDir CreateParallel(string emdDirPath)
        {
            var emdDirInfo = new System.IO.DirectoryInfo(emdDirPath);
            if (!emdDirInfo.Exists)
            {
                return null;
            }

            var leadingMemberName = emdDirPath.Substring(emdDirPath.LastIndexOf('\\') + 1);
            var leadingMemberSuffix = "_" + leadingMemberName;
            this.m_isBeamLeading = !leadingMemberSuffix.Contains("Tendon");

            var modelDirParent = emdDirInfo.Parent;
            var modelDirectories = modelDirParent.GetDirectories();

            var linkedMembers =
                from dir in modelDirectories
                where dir.Name.Contains(leadingMemberSuffix)
                select dir;

            m_membersTendon = new System.Collections.Generic.Dictionary<string, JalteRex.EmdDirectory.Interface.IXEP_TendonEmdDirectory>();
            m_linkedMembersBeam = new System.Collections.Generic.Dictionary<string, JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory>();
            m_linkedBeamsDirPath = new System.Collections.Generic.Dictionary<string, string>();

            var taskList = new System.Collections.Generic.List<System.Threading.Tasks.Task>();

            if (m_isBeamLeading)
            {
                // Each load runs on its own task. The fields are assigned inside the task, so they
                // are only reliable after WaitAll.
                taskList.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                    m_emdDir = XEP_EmdFactory.CreateEmdDirectory();
                    m_emdDirPath = emdDirPath;
                    m_emdDir.LoadParallel(emdDirPath);
                    m_emdDir.LoadSetups(emdDirPath);
                    m_emdDir.LoadConStagesLibrary(emdDirPath);
                }));
            }
            else
            {
                taskList.Add(System.Threading.Tasks.Task.Factory.StartNew(() => {
                    m_leadingTendon = JalteRex.Infrastructure.XEP_EmdFactory.CreateTendonEmdDirectory();
                    m_leadingTendon.LoadParallel(emdDirPath);
                    // Locked because the linked tendon entries below are written to the same
                    // dictionary while this task runs.
                    lock (m_membersTendon)
                    {
                        m_membersTendon.Add(leadingMemberName, m_leadingTendon);
                    }
                }));
            }

            foreach (var linkedMember in linkedMembers)
            {
                var memberName = linkedMember.Name.Substring(0, linkedMember.Name.LastIndexOf('_'));
                if (memberName.Contains("Tendon"))
                {
                    // The object is created and stored on the calling thread, so the dictionary
                    // entry exists before its data finishes loading in the task.
                    var tendon = JalteRex.Infrastructure.XEP_EmdFactory.CreateTendonEmdDirectory();
                    lock (m_membersTendon)
                    {
                        this.m_membersTendon[memberName] = tendon;
                    }
                    taskList.Add(System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        // The foreach variable is fresh on each pass, so every task loads its own
                        // folder.
                        tendon.LoadParallel(linkedMember.FullName);
                    }));
                }
                if (memberName.Contains("Beam"))
                {
                    var beam = JalteRex.Infrastructure.XEP_EmdFactory.CreateEmdDirectory();
                    // Written only from the calling thread, so no lock is taken here.
                    this.m_linkedMembersBeam[memberName] = beam;
                    taskList.Add(System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        beam.LoadParallel(linkedMember.FullName);
                        beam.LoadSetups(linkedMember.FullName);
                        lock (m_linkedBeamsDirPath)
                        {
                            m_linkedBeamsDirPath[memberName] = linkedMember.FullName;
                        }
                    }));
                }
            }
            try
            {
                // If any load fails, the nested AggregateExceptions are flattened into one and
                // rethrown, and section 0 is not prepared.
                System.Threading.Tasks.Task.WaitAll(taskList.ToArray());
            }
            catch (System.AggregateException exception)
            {
                throw exception.Flatten();
            }

            // Runs only after all tasks finish, because it reads the mapping and the linked beams.
            if (SetCurrentSectionAndGetRealForBeam(0) >= 0) PrepareDataForSection(0);

            return Instance;
        }

        /// <summary>
        /// Returns the currently active beam, which in tendon mode changes with each section
        /// selection.
        /// </summary>
        public static IXEP_EmdDirectory GetData()
        {
            return Instance.m_emdDir;
        }
        /// <summary>
        /// The place file always comes from the leading member, whichever beam is active.
        /// </summary>
        public static JalteRex.EmdFiles.Interface.IXEP_PlacesEmdFile GetPlaceFile()
        {  
            if (Instance.m_isBeamLeading == true)
            {
                return Instance.m_emdDir.PlaceFile;
            }
            else
                return Instance.m_leadingTendon.PlaceFile;
        }
        /// <summary>
        /// Beam mode returns the ID unchanged. In tendon mode, if tendon section 3 maps to "Beam2"
        /// section 7, the active beam becomes linked Beam2 and 7 is returned. A BeamID that is not
        /// a loaded linked beam makes the dictionary indexer throw.
        /// </summary>
        public static int SetCurrentSectionAndGetRealForBeam(int inputSectionID)
        {
            if (Instance.m_isBeamLeading == true)
            {
                return inputSectionID;
            }
            else
            {
                var beamInSectionData = Instance.m_leadingTendon.BeamMappingFile.GetBeamInSectionData(inputSectionID);
                if(beamInSectionData == null)
                {
                    return -1;
                }
                Instance.m_emdDir = Instance.m_linkedMembersBeam[beamInSectionData.BeamID];
                return beamInSectionData.BeamSectionID;
            }
        }

        public static void PrepareDataForSection(int inputSectionID)
        {
            if (Instance.m_isBeamLeading == true)
            {
                Instance.m_emdDir.PrepareDirectoryWithoutFileModifications(inputSectionID);
            }
            else
            {
                // The mapping is looked up again here, so the section ID passed in must be a
                // tendon section ID; Create passes tendon section 0 after
                // SetCurrentSectionAndGetRealForBeam has found its beam.
                var beamInSectionData = Instance.m_leadingTendon.BeamMappingFile.GetBeamInSectionData(inputSectionID);

                // m_emdDir is not reselected here, so this prepares the beam picked by the last
                // SetCurrentSectionAndGetRealForBeam call. An unmapped section is not handled
                // here, so callers check for -1 first, as Create does.
                Instance.m_emdDir.PrepareDirectoryWithoutFileModifications(beamInSectionData.BeamSectionID);
            }
        }

        /// <summary>
        /// Returns null for an unknown ID. Keys are the leading tendon's folder name and the linked
        /// tendon member names.
        /// </summary>
        public static JalteRex.EmdDirectory.Interface.IXEP_TendonEmdDirectory GetTendon(string id)
        {
            if (Instance.m_membersTendon.ContainsKey(id))
            {
                return Instance.m_membersTendon[id];
            }
            return null;
        }
    }
}
