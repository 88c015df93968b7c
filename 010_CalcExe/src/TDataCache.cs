/*
 * Holds a calculation's data as a string-keyed dictionary filled from EMD text, plus concurrent
 * maps of library items and members. Text from files or strings is parsed by EMDReader.ReadData
 * and merged into this dictionary by EMDReader.MergeChilds. Library text goes instead to
 * EMDReader.LoadLibrary, which fills LibraryItems. LoadFromDirectory sets DataCacheDir, which the
 * relative-name loaders later put in front of each name. ReleaseMemory writes idle members into a
 * temporary folder owned by this instance, and the finalizer deletes that folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO;
using System.Linq.Expressions;

using Equations4;
using System.Data;
using System.IO.Compression;

namespace CalcExe
    {
    public class TDataCache : Dictionary<String, Object>, IStructure
        {
        /// <summary>
        /// Prefix for the relative-name loaders; names are appended to it directly, so it needs a
        /// trailing separator.
        /// </summary>
        public String DataCacheDir;
        public String CacheTempFolder;

        public ConcurrentDictionary<String, TStructure> LibraryItems = new ConcurrentDictionary<string, TStructure>();
        public ConcurrentDictionary<String, TMember> Members = new ConcurrentDictionary<string, TMember>();

        public TDataCache() 
            {
            // A fresh GUID gives every cache its own folder, so two caches never write into the
            // same place; the trailing backslash lets file names be appended directly.
            CacheTempFolder = SF.CalcExeDiskCache + Guid.NewGuid().ToString() + "\\";

            }
        ~TDataCache()
            {
            // Removes the folder and every file written into it once the cache is finalized.
            if (Directory.Exists(CacheTempFolder)) { Directory.Delete(CacheTempFolder, true); }
            }

        /// <summary> from directory *.emd files</summary>
        public void LoadFromDirectory(String Dir)
            {
            DataCacheDir = Dir;
            // Each line of LibItemList.txt is a file name relative to Dir and is loaded as a
            // library item; without that list only Materials.emd and BasicReinf.emd are tried.
            if (File.Exists(Dir + "LibItemList.txt")) // jestli je takový soubor, pak výhra, jinak hrůza
                {
                foreach (String FileName in File.ReadAllLines(Dir + "LibItemList.txt"))
                    {
                    LoadLibItemFromEMD(Dir + FileName);
                    }
                }
            else
                {
                if (File.Exists(Dir + "Materials.emd")) { LoadLibItemFromEMD(Dir + "Materials.emd");}
                if (File.Exists(Dir + "BasicReinf.emd")) { LoadLibItemFromEMD(Dir + "BasicReinf.emd"); }
                }
            DirectoryInfo DI = new DirectoryInfo(Dir);
            // Every top-level .emd file except Materials.emd is then merged as ordinary data, so
            // BasicReinf.emd, when present, feeds both LibraryItems and this dictionary.
            foreach (FileInfo FI in DI.GetFiles("*.emd", SearchOption.TopDirectoryOnly))// Materials.emd je už mergnutý při LoadLibItemFromEMD jako LibraryItems 
                {
                if (FI.Name != "Materials.emd") { EMDReader.MergeChilds(this, EMDReader.ReadData(this, null, File.ReadAllText(FI.FullName))); }
                }
            }

        public void LoadFromStream(IEnumerable<string> Params)
            {
            foreach (String Data in Params)
                {
                EMDReader.MergeChilds(this, EMDReader.ReadData(this, null, Data));
                }
            }

        /// <summary>
        /// Names are relative to DataCacheDir; before LoadFromDirectory sets it, the prefix is null
        /// and the names resolve against the working directory.
        /// </summary>
        public void LoadFromEMD(IEnumerable<string> RelFileNames)
            {
            foreach (String FileName in RelFileNames)
                {
                EMDReader.MergeChilds(this, EMDReader.ReadData(this, null, File.ReadAllText(DataCacheDir + FileName)));
                }
            }

        public void LoadFile_Stream(String Data)
            {
            EMDReader.MergeChilds(this, EMDReader.ReadData(this, null, Data));
            }
        public void LoadFile_EMD(String RelFileName)
            {
            EMDReader.MergeChilds(this, EMDReader.ReadData(this, null, File.ReadAllText(DataCacheDir + RelFileName)));
            }

        /// <summary>
        /// Returns true whenever LoadLibrary comes back without an exception.
        /// </summary>
        public bool LoadLibItemFromStream(String Data)
            {
            EMDReader.LoadLibrary(this, Data, LibraryItems);
            return true;
            }

        public bool LoadLibItemFromEMD(String FileName)
            {
            EMDReader.LoadLibrary(this, File.ReadAllText(FileName), LibraryItems);
            return true;
            }

        public void ReleaseMemory()
            {
            // Makes concurrent ReleaseMemory calls on the same cache run one after another.
            lock (this)
                {
                try
                    {
                    if (!Directory.Exists(CacheTempFolder))
                        {
                        Directory.CreateDirectory(CacheTempFolder);
                        }
                    }
                catch (Exception E)
                    {
                    {
                    // Maps each referenced member key to the keys of the members that reference
                    // it.
                    Dictionary<string, List<string>> membersReferenced = new Dictionary<string, List<string>>();
                    foreach (TMember m in Members.Values)
                        {
                        foreach (String mrKey in m.GetReferencedMembers())
                            {
                            if (!membersReferenced.ContainsKey(mrKey)) { membersReferenced[mrKey] = new List<string>(); }
                            membersReferenced[mrKey].Add(m.Key);
                            }
                        }
                    List<String> ToRemove = new List<string>();
                    // Picks 2D members that are still in memory, have a zero usage count and are
                    // referenced by no other member; they are removed from Members in a separate
                    // loop after the filter has finished.
                    foreach (TMember m in Members.Values.Where(M => !M.IsSwappedOnDisk && M.UsageCount == 0 && !membersReferenced.ContainsKey(M.Key) && M.MemberType == eMemberType.Member2D))
                        {
                        m.ClearMember();
                        ToRemove.Add(m.Key);
                        }
                    foreach (String K in ToRemove)
                        {
                        TMember m;
                        Members.TryRemove(K, out m);
                        }
                    }

                    Program.ExceptionAdd(E);
                    }

                // Every member still in memory with a zero usage count is written into
                // CacheTempFolder, which is created above if it is missing.
                foreach (TMember m in Members.Values.Where(M => !M.IsSwappedOnDisk && M.UsageCount == 0))
                    {
                    m.SwapToDisk(CacheTempFolder);
                    }
                }
            }
        }
    }
