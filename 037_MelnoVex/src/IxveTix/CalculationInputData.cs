/*
 * Carries the inputs of one calculation run: design code, unit system, output location and file
 * name, service timing, member data and output options. MemberData fixes a member type, its length
 * and its lengths along Y and Z when it is constructed. The constructor sets only the code, unit
 * system, directories and file name. Every other property keeps its default or is assigned
 * afterwards.
 */
using System;

namespace IxveTix
{
    public class MemberData
    {
        public MemberData(MemberType type, double length, double lengthY, double lengthZ)
        {
            Type = type;
            Length = length;
            LengthY = lengthY;
            LengthZ = lengthZ;
        }

        public MemberType Type { get; }
        public double Length { get; }

        public double LengthY { get; }
        public double LengthZ { get; }
    }

    public class CalculationInputData
    {
        public Code Code { get; set; }

        public UnitSystem UnitSystem { get; set; }

        public string DceSetupStringXML { get; set; }

        public string RootDirectory { get; set; }

        public string OutputDirectory { get; set; }

        public string FileName { get; set; }

        public double BeginningOfService { get; set; }

        public double CurrentDay { get; set; }

        public MemberData Member { get; private set; }

        public BridgeType Bridge { get; set; }

        public bool ExtendedOutput { get; set; }

        public bool ShowUnitsInSubstitution { get; set; } = true;

        public double MaximumPresentValue { get; set; } = 10;

        public OutputFormat OutputFormat { get; set; } = OutputFormat.All;

        public CalculationInputData(Code code, UnitSystem unitSystem, string rootDirectory, string outputDirectory, string fileName)
        {
            Code = code;
            RootDirectory = rootDirectory;
            OutputDirectory = outputDirectory;
            UnitSystem = unitSystem;
            FileName = fileName;
        }

        /// <summary>
        /// Builds a new DceIo on every read, so the directories that DceIo caches are not shared
        /// between reads. Each instance reflects the directory and file name properties as they
        /// stand at that moment.
        /// </summary>
        public DceIo DCEIO => new DceIo(RootDirectory, OutputDirectory, FileName);
    }
}
