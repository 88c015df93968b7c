/*
 * Holds shared constants and enums for the DbCore layer: access levels, action execution modes,
 * application flags, authentication kinds, bed plate kinds, command state codes and data export
 * types. The struct-based groups hold short constants rather than enum members, so they compare
 * against plain short values.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public struct AccessTypes
    {
        public const short Unknown = -1;
        public const short Deny = 0;
        public const short View = 1;
        public const short Full = 2;
    }

    public enum ActionExecutionMode : int
    {
        manual = 0,
        automatic = 1,
        external = 2,
        externalService = 3,
        ToolExecution = 4,
    }

    [Flags]
    public enum AppFlagType : int
    {
        eNone = 0,
        ePP_Viewer = 1,
        ePP_Flow = 2,
        ePP_Assembler = 4,
        ePP_Stack = 8,
        ePP_Caster = 16,
        ePP_ArchViewer = 32,
        /// <summary>
        /// 31 is 1+2+4+8+16, which is every flag except ePP_ArchViewer (32). ePP_AllFlags, 63,
        /// includes that flag as well.
        /// </summary>
        ePP_AllFlagsFTW = 31,
        ePP_AllFlags = 63,
    }

    public struct AuthenticationType
    {
        public const short WIN = 0;
        public const short SQL = 1;
        public const short BIMPLUS = 2;
    }

    public enum BedPlateType : int
    {
        Unknown = 0,
        Stack = 1,
        Table = 2,
        Lorry = 3,
        ProductionMachine = 4,
        Bed = 5,
    }

    public struct CommandStates
    {
        public const short Adding = 100;
        public const short Pending = 200;
        public const short Working = 300;
        public const short FinishedOK = 400;
        public const short FinishedSkipped = 410;
        public const short FinishedError = 500;
        public const short Deleted = 600;
    }

    public enum DataExport_Type : int
    {
        Element_Type = 0,
        Palette_Type = 1,
    }
}
