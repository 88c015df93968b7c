/*
 * Holds the parts of an ApiCommand besides its identification: the selected objects, the SAF file,
 * the result settings and the export settings. Each part has a CreateDefault with empty lists,
 * empty strings and false flags, which ApiCommand.CreateDefault puts together. Lists passed as
 * null become empty, so objects built by these constructors never hold a null list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// The ids of the objects a selection command is about: nodes, members and loads.
    /// </summary>
    public sealed class ApiSelection
    {
        /// <summary>
        /// E.g. new ApiSelection(null, ids, null) gives empty Nodes and Loads; Members is the very
        /// list passed in, not a copy.
        /// </summary>
        public ApiSelection(List<string> nodes, List<string> members, List<string> loads)
        {
            Nodes = nodes ?? new List<string>();
            Members = members ?? new List<string>();
            Loads = loads ?? new List<string>();
        }

        /// <summary>
        /// JsonProperty lets the JSON reader set these private setters.
        /// </summary>
        [JsonProperty]
        public List<string> Nodes { get; private set; }

        [JsonProperty]
        public List<string> Members { get; private set; }

        [JsonProperty]
        public List<string> Loads { get; private set; }

        /// <summary>
        /// Same result as passing three nulls to the constructor.
        /// </summary>
        public static ApiSelection CreateDefault()
        {
            return new ApiSelection(new List<string>(), new List<string>(), new List<string>());
        }
    }

    /// <summary>
    /// The SAF file of a command: its folder and its name.
    /// </summary>
    public sealed class ApiFileInfo
    {
        /// <summary>
        /// The folder and the file name are kept apart and are not combined or checked here.
        /// </summary>
        public ApiFileInfo(string directoryFullPath, string safFileName)
        {
            DirectoryFullPath = directoryFullPath;
            SafFileName = safFileName;
        }

        [JsonProperty]
        public string DirectoryFullPath { get; private set; }

        [JsonProperty]
        public string SafFileName { get; private set; }

        public static ApiFileInfo CreateDefault()
        {
            // Empty strings, not null.
            return new ApiFileInfo(string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Which results a SAF export carries, and for which loads and members.
    /// </summary>
    public sealed class ApiResultSetting
    {
        /// <summary>
        /// The four flags are stored independently; nothing here makes the other flags depend on
        /// IsExportResults.
        /// </summary>
        public ApiResultSetting(bool isExportResults, bool isReadDangerousCombinations, bool isExportInternalForces1D, bool isExportInternalForces2DOnEdge, List<string> loads, List<string> members)
        {
            IsExportResults = isExportResults;
            IsReadDangerousCombinations = isReadDangerousCombinations;
            IsExportInternalForces1D = isExportInternalForces1D;
            IsExportInternalForces2DOnEdge = isExportInternalForces2DOnEdge;
            Loads = loads ?? new List<string>();
            Members = members ?? new List<string>();
        }

        /// <summary>
        /// Unlike the lists, the flags have public setters and can be changed after construction.
        /// </summary>
        public bool IsExportResults { get; set; }

        public bool IsReadDangerousCombinations { get; set; }

        public bool IsExportInternalForces1D { get; set; }

        public bool IsExportInternalForces2DOnEdge { get; set; }

        [JsonProperty]
        public List<string> Loads { get; private set; }

        [JsonProperty]
        public List<string> Members { get; private set; }

        public static ApiResultSetting CreateDefault()
        {
            // Every flag off and no loads or members.
            return new ApiResultSetting(false, false, false, false, new List<string>(), new List<string>());
        }
    }

    /// <summary>
    /// How a SAF export is made.
    /// </summary>
    public sealed class ApiExportSetting
    {
        public ApiExportSetting(bool isOneBeamNeighborhoodStrategy)
        {
            IsOneBeamNeighborhoodStrategy = isOneBeamNeighborhoodStrategy;
        }

        public bool IsOneBeamNeighborhoodStrategy { get; set; }

        public static ApiExportSetting CreateDefault()
        {
            // The strategy flag is off by default.
            return new ApiExportSetting(false);
        }
    }
}
