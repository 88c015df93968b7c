/*
 * Holds the state of one socket client: a data cache of members, calculation executors indexed
 * both by integer ID and by path, and tasks indexed by ID. Callers load the cache, then members
 * with their places, forces, deformations and general data, then executors, and finally call
 * Calculate or GenerateMFs. Both of those first wait for any task stored under the executor's ID.
 * Calculate runs missing prerequisite calculations recursively before the requested one. When
 * Program.CloseSessions is set, a timer closes the session once no message has been recorded for
 * more than 120 seconds, and Close releases the socket, errors, cached data and the session
 * control.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CalcExe
{
    class TSession
    {
        /// <summary>
        /// Fixed 1,048,576-byte (1 MiB) buffer allocated once per session; none of this class's
        /// methods read or write it.
        /// </summary>
        internal byte[] Data = new byte[1048576];
        internal string IncompleteMessage = "";
        /// <summary>
        /// Starts at -1; none of this class's methods change it.
        /// </summary>
        internal int OddByte = -1;

        /// <summary>
        /// Set by CancelAll and reset to false by Clear; this class never reads it.
        /// </summary>
        internal bool IsCancelled = false;
        internal TSessionControl SessionControl;
        internal System.Net.Sockets.Socket Socket;
        internal bool IsClosed = false;

        public TDataCache DataCache;
        private System.Threading.Timer ConnectionTestTimer;

        internal ConcurrentBag<string> Input = new ConcurrentBag<string>();
        internal ConcurrentBag<string> Output = new ConcurrentBag<string>();
        internal ConcurrentBag<string> Errors = new ConcurrentBag<string>();
        /// <summary>
        /// CLC_IDs and CLC_Paths often hold the same executor instance under two keys, and Clear
        /// empties both.
        /// </summary>
        internal ConcurrentDictionary<int, TCLCExecutor> CLC_IDs = new ConcurrentDictionary<int, TCLCExecutor>();
        internal ConcurrentDictionary<string, TCLCExecutor> CLC_Paths = new ConcurrentDictionary<string, TCLCExecutor>();
        /// <summary>
        /// Keyed by the same integers as CLC_IDs, because Wait(ExecutorID) looks up the task stored
        /// under an executor's ID before that executor is used.
        /// </summary>
        internal ConcurrentDictionary<int, System.Threading.Tasks.Task> Tasks = new ConcurrentDictionary<int, System.Threading.Tasks.Task>();

        /// <summary>
        /// Starts at DateTime.MaxValue, so TimerTick computes a negative span and never closes the
        /// session before UpdateLastMessageTime has been called once.
        /// </summary>
        DateTime LastMessageTime = DateTime.MaxValue;

        //==============================================================================================
        public TSession(System.Net.Sockets.Socket _Socket)
        {
            Socket = _Socket;
            DataCache = new TDataCache();

            if (Program.CloseSessions)
            {
                // First tick after 5 s, then every 5 s. The timer exists only if
                // Program.CloseSessions was true when the session was constructed.
                ConnectionTestTimer = new System.Threading.Timer(TimerTick, null, 5000, 5000);
            }
        }
        //==============================================================================================
        public void CancelAll()
        {
            IsCancelled = true;
        }
        //==============================================================================================
        public void Close()
        {
            // The timer is nulled after disposal so a second Close skips this step; Close may
            // itself be running on the timer's callback.
            if (ConnectionTestTimer != null)
            {
                ConnectionTestTimer.Dispose();
                ConnectionTestTimer = null;
            }

            // The socket is closed only while it still reports a connection.
            if (Socket.Connected)
                Socket.Close();

            // Errors must be logged before Clear, because Clear replaces the Errors bag with an
            // empty one and the collected messages would be lost.
            LogSessionErrors();
            Clear();

            // SessionControl is not assigned in this class, so it must be set before Close runs.
            // Its disposal is passed through Invoke rather than called directly from this thread.
            SessionControl.Invoke(new Action(delegate () { SessionControl.Dispose(); }));

            IsClosed = true;

            // The report is saved last, after the session is marked closed.
            SaveReport();
        }
        //==============================================================================================
        public void Clear()
        {
            IsCancelled = false;

            // The bags are replaced with new instances rather than emptied.
            Errors = new ConcurrentBag<string>();
            Input = new ConcurrentBag<string>();
            Output = new ConcurrentBag<string>();

            DataCache.Clear();

            // Each cached member gets ClearMember before the dictionary that holds them is
            // emptied.
            foreach (TMember Member in DataCache.Members.Values)
                Member.ClearMember();
            DataCache.Members.Clear();
 
            CLC_IDs.Clear();
            CLC_Paths.Clear();
            Tasks.Clear();
        }
        //==============================================================================================
        public void UpdateLastMessageTime()
        {
            LastMessageTime = DateTime.Now;
        }
        //==============================================================================================
        public TMember ClearMember(string MemberID)
        {
            TMember Member;

            // Returns the removed member, or the default TMember value when MemberID was not
            // cached; ClearMember on the member runs only on a successful removal.
            if (DataCache.Members.TryRemove(MemberID, out Member))
                Member.ClearMember();

            return Member;
        }
        //==============================================================================================
        public void LoadDataCache_Stream(string DataCacheDir, IEnumerable<string> Params)
        {
            // A backslash is appended so relative names can be concatenated directly; "Data"
            // becomes "Data\". The EMD and library loaders below depend on this prefix, so one of
            // these two methods must run first.
            DataCache.DataCacheDir = DataCacheDir + "\\";
            DataCache.LoadFromStream(Params);
        }
        //==============================================================================================
        public void LoadDataCache_EMD(string DataCacheDir, IEnumerable<string> RelFileNames)
        {
            DataCache.DataCacheDir = DataCacheDir + "\\";
            DataCache.LoadFromEMD(RelFileNames);
        }
        //==============================================================================================
        public void LoadDataCacheFile_Stream(string Data)
        {
            DataCache.LoadFile_Stream(Data);
        }
        //==============================================================================================
        public void LoadDataCacheFile_EMD(string RelFileName)
        {
            DataCache.LoadFile_EMD(RelFileName);
        }
        //==============================================================================================
        public void LoadLibItem_Stream(IEnumerable<string> DataBlocks)
        {
            foreach (string DataBlock in DataBlocks)
                DataCache.LoadLibItemFromStream(DataBlock);
        }
        //==============================================================================================
        public void LoadLibItem_EMD(IEnumerable<string> RelPathFileNames)
        {
            // Each relative name is prefixed with DataCacheDir.
            foreach (string RelPathFileName in RelPathFileNames)
                DataCache.LoadLibItemFromEMD(DataCache.DataCacheDir + RelPathFileName);
        }
        //==============================================================================================
        public void InitExecutor(Equations4.TMasterCLC MasterCLC)
        {
            // The master executor is always registered under ID 0 and under its FileName, as one
            // instance.
            CLC_IDs[0] = CLC_Paths[MasterCLC.FileName] = new TCLCExecutor(this, MasterCLC);
        }
        //==============================================================================================
        public void LoadCLCFromFile(int CLCID, string FullPathFileName, eCheckCalculationType calcType = eCheckCalculationType.eStandart)
        {
            // Any executor already stored under this ID or path is replaced. CalcType is then set
            // on the new instance through the ID lookup.
            CLC_IDs[CLCID] = CLC_Paths[FullPathFileName] = new TCLCExecutor(this, FullPathFileName, true);
            CLC_IDs[CLCID].CalcType = calcType;
        }
        //==============================================================================================
        public void LoadCLCFromString(int CLCID, string Key, string Data)
        {
            // Key takes the place of a path in CLC_Paths, so GetExecutor reuses this executor only
            // if its built path equals Key.
            CLC_IDs[CLCID] = CLC_Paths[Key] = new TCLCExecutor(this, Data, false);
        }
        //==============================================================================================
        public void LoadMember_Places_Stream(string MemberID, string Data)
        {
            // Loading an existing member from a stream throws, while the EMD variant below
            // silently keeps the existing member.
            if (DataCache.Members.ContainsKey(MemberID))
                throw new Exception("LoadMember_Places_Stream!");

            TMember Member = new TMember(MemberID);
            Member.LoadPlaces(DataCache, Data);
            DataCache.Members[MemberID] = Member;            
        }
        //==============================================================================================
        public void LoadMember_Places_EMD(string MemberID, string RelPathFileName)
        {
            if (!DataCache.Members.ContainsKey(MemberID))
            {
                TMember Member = new TMember(MemberID);
                Member.LoadPlaces(DataCache, System.IO.File.ReadAllText(DataCache.DataCacheDir + RelPathFileName));
                DataCache.Members[MemberID] = Member;
            }
        }
        //==============================================================================================
        public void LoadMember_Forces_Stream(string MemberID, string Data)
        {
            // This and the following loaders index DataCache.Members directly, so they throw
            // KeyNotFoundException unless LoadMember_Places_* has created the member first.
            DataCache.Members[MemberID].LoadInternalForces(Data);
        }
        //==============================================================================================
        public void LoadMember_Forces_EMD(string MemberID, string RelPathFileName)
        {
            DataCache.Members[MemberID].LoadInternalForces(System.IO.File.ReadAllText(DataCache.DataCacheDir + RelPathFileName));
        }
        //==============================================================================================
        public void LoadMember_Forces_SLS_Stream(string MemberID, string Data)
        {
            DataCache.Members[MemberID].LoadInternalForces_SLS(Data);
        }
        //==============================================================================================
        public void LoadMember_Forces_SLS_EMD(string MemberID, string RelPathFileName)
        {
            DataCache.Members[MemberID].LoadInternalForces_SLS(System.IO.File.ReadAllText(DataCache.DataCacheDir + RelPathFileName));
        }
        //==============================================================================================
        public void LoadMember_ShiftedForces_Stream(string MemberID, string Data)
        {
            DataCache.Members[MemberID].LoadShiftedInternalForces(Data);
        }
        //==============================================================================================
        public void LoadMember_ShiftedForces_EMD(string MemberID, string RelPathFileName)
        {
            DataCache.Members[MemberID].LoadShiftedInternalForces(System.IO.File.ReadAllText(DataCache.DataCacheDir + RelPathFileName));
        }
        //==============================================================================================
        public void LoadMember_Deformations_Stream(string MemberID, string Data)
        {
            DataCache.Members[MemberID].LoadDeformations(Data);
        }
        //==============================================================================================
        public void LoadMember_Deformations_EMD(string MemberID, string RelPathFileName)
        {
            DataCache.Members[MemberID].LoadDeformations(System.IO.File.ReadAllText(DataCache.DataCacheDir + RelPathFileName));
        }
        //==============================================================================================
        public void LoadMember_General_Stream(string MemberID, IEnumerable<string> DataBlocks)
        {
            TMember Member = DataCache.Members[MemberID];

            foreach (string DataBlock in DataBlocks)
                Member.LoadGeneralFromStream(DataCache, DataBlock);
        }
        //==============================================================================================
        public void LoadMember_General_EMD(string MemberID, IEnumerable<string> RelPathFileNames)
        {
            TMember Member = DataCache.Members[MemberID];

            foreach (string RelPathFileName in RelPathFileNames)
                Member.LoadGeneralFromEMD(DataCache, DataCache.DataCacheDir + RelPathFileName);
        }
        //==============================================================================================
        public void LoadMember_General_XML(string MemberID, IEnumerable<string> RelPathFileNames)
        {
            TMember Member = DataCache.Members[MemberID];

            foreach (string RelPathFileName in RelPathFileNames)
                Member.LoadGeneralFromXML(DataCache, DataCache.DataCacheDir + RelPathFileName);
        }
        //==============================================================================================
        public void LoadMember_GeneralXML_Stream(string MemberID, IEnumerable<string> DataBlocks)
        {
            TMember Member = DataCache.Members[MemberID];

            foreach (string DataBlock in DataBlocks)
                Member.LoadGeneralXMLFromStream(DataCache, DataBlock);
        }
        //==============================================================================================
        public string Calculate(int ExecutorID, string MemberID, string LangCode, Equations4.TTraceHolder TraceDoc, bool createFastParsingResults)
        {
            // Blocks until the task stored under this executor ID has finished. A default
            // TCalcLimits is used, and the section and combination passed to prerequisites are
            // both 0.
            Wait(ExecutorID);
            return Calculate(CLC_IDs[ExecutorID], DataCache.Members[MemberID], LangCode, new TCalcLimits(), TraceDoc, createFastParsingResults);
        }
        //==============================================================================================
        private string Calculate(TCLCExecutor CLCExecutor, TMember Member, string LangCode, TCalcLimits Limits, Equations4.TTraceHolder TraceDoc, bool createFastParsingResults)
        {
            // StartUsing and StopUsing are paired in try/finally so the member's usage is released
            // even when a calculation throws. Errors are collected only when Program.TraceErrors
            // is set.
            try
            {
                Member.StartUsing(DataCache);
                RunPrerequisities(CLCExecutor, Member, LangCode, 0, 0);
                return CLCExecutor.CalculateMember(Member, LangCode, Limits, TraceDoc, Program.TraceErrors? Errors : null, createFastParsingResults);
            }
            finally
            {
                Member.StopUsing(DataCache);
                // A member whose UsageCount reads 0 after StopUsing is removed from the cache and
                // cleared, so later calls with that MemberID need it loaded again.
                if (Member.UsageCount == 0)
                    ClearMember(Member.Key);
            }
        }
        //==============================================================================================
        public List<Equations4.TParagraph> GenerateMFs(int ExecutorID, string MemberID, int SectionID, int CombiID, int Layout, string LangCode, Equations4.TTraceHolder TraceDoc, ref string XmlOutput)
        {
            // Unlike Calculate, this runs no prerequisites and never removes the member from the
            // cache.
            Wait(ExecutorID);
            TCLCExecutor CLCExecutor = CLC_IDs[ExecutorID];
            // The member is looked up before the try block, so a missing member throws before
            // StartUsing is called.
            TMember Member = DataCache.Members[MemberID];

            try
            {
                Member.StartUsing(DataCache);
                return CLCExecutor.GenerateMFs(Member, SectionID, CombiID, Layout, LangCode, TraceDoc, ref XmlOutput, Program.TraceErrors? Errors : null);
            }
            finally
            {
                Member.StopUsing(DataCache);
            }
        }
        //==============================================================================================
        public string[] GetLayoutNames(int ExecutorID, string LangCode)
        {
            Wait(ExecutorID);
            return CLC_IDs[ExecutorID].GetLayoutNames(LangCode);
        }
        //==============================================================================================
        public IEnumerable<string> GetUsedEsaIDs(int ExecutorID)
        {
            Wait(ExecutorID);
            return CLC_IDs[ExecutorID].GetUsedEsaIDs();
        }
        //==============================================================================================
        public void RunPrerequisities(TCLCExecutor MasterExecutor, TMember Member, string LangCode, int SectionID, int CombiID)
        {
            // Only prerequisites whose ResultKey is not yet in Member.Results are calculated. Each
            // nested Calculate runs its own executor's prerequisites first, so chains resolve
            // depth-first. Nested runs get no trace document and no fast-parsing results.
            foreach (Equations4.TPrerequisite Prerequisite in MasterExecutor.Prerequisities)
                if (!Member.Results.ContainsKey(Prerequisite.ResultKey))
                {
                    TCLCExecutor NestedExecutor = GetExecutor(MasterExecutor, Prerequisite.CLC);
                    TCalcLimits NestedLimits = GetLimit(Prerequisite.Type, SectionID, CombiID);
                    Calculate(NestedExecutor, Member, LangCode, NestedLimits, null, false);
                }
        }
        //==============================================================================================
        private TCLCExecutor GetExecutor(TCLCExecutor MasterExecutor, string RelativePathToCLC)
        {
            TCLCExecutor Executor;
            // The relative path is resolved against the master's directory: master "X\main.clc"
            // with "sub\a.clc" gives "X\sub\a.clc".
            string FullPathToCLC = System.IO.Path.GetDirectoryName(MasterExecutor.FullFileName) + "\\" + RelativePathToCLC;

            // Executors created here are cached by path only, not by ID, so they are reused by
            // later prerequisites but cannot be reached through CLC_IDs.
            if (!CLC_Paths.TryGetValue(FullPathToCLC, out Executor))
                Executor = CLC_Paths[FullPathToCLC] = new TCLCExecutor(this, FullPathToCLC, true);
            return Executor;
        }
        //==============================================================================================
        private TCalcLimits GetLimit(Equations4.ePrerequisiteType Type, int SectionID, int CombiID)
        {
            // Section bounds go in the first two arguments and combination bounds in the last two,
            // with Int32.MaxValue as an open upper limit. From Calculate, SectionID and CombiID
            // are 0, so a Combination prerequisite gets (0, MaxValue, 0, 0).
            switch (Type)
            {
                case Equations4.ePrerequisiteType.Member:
                    return new TCalcLimits(0, Int32.MaxValue, 0, Int32.MaxValue);
                case Equations4.ePrerequisiteType.Combination:
                    return new TCalcLimits(0, Int32.MaxValue, CombiID, CombiID);
                case Equations4.ePrerequisiteType.Section:
                    return new TCalcLimits(SectionID, SectionID, 0, Int32.MaxValue);
                case Equations4.ePrerequisiteType.SectionCombination:
                    return new TCalcLimits(SectionID, SectionID, CombiID, CombiID);
                default:
                    throw new Exception("Inner exception in TCLCExecutor.GetLimit - unknown ePrerequisiteType");
            }
        }
        //==============================================================================================
        public void Wait(params string[] IDs)
        {
            // Each ID is parsed with Convert.ToInt32, so a non-numeric ID throws FormatException.
            // IDs with no stored task are skipped, and with none found WaitAll returns at once.
            // The local list hides the field, hence this.Tasks.
            System.Threading.Tasks.Task Task;
            List<System.Threading.Tasks.Task> Tasks = new List<System.Threading.Tasks.Task>();
            foreach (string ID in IDs)
                if (this.Tasks.TryGetValue(Convert.ToInt32(ID), out Task))
                    Tasks.Add(Task);

            System.Threading.Tasks.Task.WaitAll(Tasks.ToArray());
        }
        //==============================================================================================
        private void Wait(int PreviousTaskID)
        {
            System.Threading.Tasks.Task Task;
            // Returns immediately when no task is stored under the ID. A faulted task makes
            // WaitAll throw AggregateException.
            if (Tasks.TryGetValue(PreviousTaskID, out Task))
                System.Threading.Tasks.Task.WaitAll(Task);
        }
        //==============================================================================================
        void TimerTick(object State)
        {
            // Runs on a timer thread. The session closes when more than 120 seconds have passed
            // since the last recorded message.
            TimeSpan Span = DateTime.Now - LastMessageTime;

            if (Span.TotalSeconds > 120)
                Close();
        }
        //==============================================================================================
        protected void LogSessionErrors()
        {
            // Errors is passed by ref so Program.LogSessionErrors may replace the bag. The stamp
            // is LastMessageTime as text, which is DateTime.MaxValue if no message was ever
            // recorded.
            Program.LogSessionErrors(LastMessageTime.ToString(), ref Errors);
        }
        //==============================================================================================
        protected void SaveReport()
        {
            Program.SaveReport();
        }
        //==============================================================================================

    }
}
