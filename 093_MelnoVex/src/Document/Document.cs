namespace MelnoVex.Document
{
    using MelnoVex.Document.Checks;
    using IxveTix;
    using System;
    using System.IO;

    /// <summary>
    /// Defines the <see cref="MemberData" />
    /// </summary>
    public class MemberData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberData"/> class.
        /// </summary>
        /// <param name="type">The type<see cref="MemberType"/></param>
        /// <param name="length">The length<see cref="double"/></param>
        /// <param name="lengthY">The lengthY<see cref="double"/></param>
        /// <param name="lengthZ">The lengthZ<see cref="double"/></param>
        public MemberData(MemberType type, double length, double lengthY, double lengthZ)
        {
            // All values are set once here; the private setters keep the instance unchanged
            // afterwards.
            Type = type;
            Length = length;
            LengthY = lengthY;
            LengthZ = lengthZ;
        }

        /// <summary>
        /// Gets the Type
        /// </summary>
        public MemberType Type { get; private set; }

        /// <summary>
        /// Gets the Length
        /// </summary>
        public double Length { get; private set; }

        /// <summary>
        /// Gets the LengthY
        /// </summary>
        public double LengthY { get; private set; }

        /// <summary>
        /// Gets the LengthZ
        /// </summary>
        public double LengthZ { get; private set; }
    }

    /// <summary>
    /// Defines the <see cref="CalculationInputDataEc" />
    /// </summary>
    public class CalculationInputDataEc : CalculationInputData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEc"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        public CalculationInputDataEc(string rootDirectory)
            : base(Code.EC2, UnitSystem.METRIC, rootDirectory, string.Empty, string.Empty)
        {
            // Both short constructors default to the same annex and Eurocode; only the
            // five-argument constructor lets a caller choose them.
            this.EAnnexCode = EAnnexCode.E_ANNEX_CODE_VALUE_STANDARD;
            this.EEurocode = EEurocode.NEN_EN_1992_2_EUROCODE_2;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEc"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="filename">The filename<see cref="string"/></param>
        public CalculationInputDataEc(string rootDirectory, string filename)
            : base(Code.EC2, UnitSystem.METRIC, rootDirectory, string.Empty, filename)
        {
            // Same defaults as the root-only constructor; only the file name differs.
            this.EAnnexCode = EAnnexCode.E_ANNEX_CODE_VALUE_STANDARD;
            this.EEurocode = EEurocode.NEN_EN_1992_2_EUROCODE_2;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEc"/> class.
        /// </summary>
        /// <param name="eEurocode">The eEurocode<see cref="EEurocode"/></param>
        /// <param name="eAnnexCode">The eAnnexCode<see cref="EAnnexCode"/></param>
        /// <param name="unitSystem">The unitSystem<see cref="UnitSystem"/></param>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="filename">The filename<see cref="string"/></param>
        public CalculationInputDataEc(EEurocode eEurocode, EAnnexCode eAnnexCode, UnitSystem unitSystem, string rootDirectory, string filename)
            : base(Code.EC2, unitSystem, rootDirectory, string.Empty, filename)
        {
            // Unit system, annex and Eurocode all come from the caller here, while the code stays
            // fixed to EC2.
            this.EAnnexCode = eAnnexCode;
            this.EEurocode = eEurocode;
        }

        /// <summary>
        /// Gets or sets the EAnnexCode
        /// </summary>
        public EAnnexCode EAnnexCode { get; set; }

        /// <summary>
        /// Gets or sets the EEurocode
        /// </summary>
        public EEurocode EEurocode { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="CalculationInputDataAashto" />
    /// </summary>
    public class CalculationInputDataAashto : CalculationInputData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataAashto"/> class.
        /// </summary>
        public CalculationInputDataAashto()
            : base(Code.AASHTO, UnitSystem.IMPERIAL, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataAashto"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        public CalculationInputDataAashto(string rootDirectory)
            : base(Code.AASHTO, UnitSystem.IMPERIAL, rootDirectory, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataAashto"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="fileName">The fileName<see cref="string"/></param>
        public CalculationInputDataAashto(string rootDirectory, string fileName)
            : base(Code.AASHTO, UnitSystem.IMPERIAL, rootDirectory, string.Empty, fileName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataAashto"/> class.
        /// </summary>
        /// <param name="unitSystem">The unitSystem<see cref="UnitSystem"/></param>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="fileName">The fileName<see cref="string"/></param>
        public CalculationInputDataAashto(UnitSystem unitSystem, string rootDirectory, string fileName)
            : base(Code.AASHTO, unitSystem, rootDirectory, string.Empty, fileName)
        {
        }
    }

   /// <summary>
   /// Defines the <see cref="CalculationInputDataEC23" />
   /// </summary>
   public class CalculationInputDataEC23 : CalculationInputData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEC23"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        public CalculationInputDataEC23(string rootDirectory) : base(Code.EC23, UnitSystem.METRIC, rootDirectory, string.Empty, string.Empty)
        {
            // The EC2_3 inputs carry an annex but no Eurocode value, unlike the EC2 inputs.
            this.EAnnexCode = EAnnexCode.E_ANNEX_CODE_VALUE_STANDARD;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEC23"/> class.
        /// </summary>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="filename">The filename<see cref="string"/></param>
        public CalculationInputDataEC23(string rootDirectory, string filename) : base(Code.EC23, UnitSystem.METRIC, rootDirectory, string.Empty, filename)
        {
            // Same annex default as the root-only constructor; only the file name differs.
            this.EAnnexCode = EAnnexCode.E_ANNEX_CODE_VALUE_STANDARD;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationInputDataEC23"/> class.
        /// </summary>
        /// <param name="eAnnexCode">The eAnnexCode<see cref="EAnnexCode"/></param>
        /// <param name="unitSystem">The unitSystem<see cref="UnitSystem"/></param>
        /// <param name="rootDirectory">The rootDirectory<see cref="string"/></param>
        /// <param name="filename">The filename<see cref="string"/></param>
        public CalculationInputDataEC23(EAnnexCode eAnnexCode, UnitSystem unitSystem, string rootDirectory, string filename) : base(Code.EC23, unitSystem, rootDirectory, string.Empty, filename)
        {
            // Unit system and annex come from the caller here, while the code stays fixed to
            // EC2_3.
            this.EAnnexCode = eAnnexCode;
        }

        /// <summary>
        /// Gets or sets the EAnnexCode
        /// </summary>
        public EAnnexCode EAnnexCode { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Document" />
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Defines the _baseResultVM
        /// </summary>
        private readonly Results.BaseResultVM _baseResultVM;

        /// <summary>
        /// Defines the _reinforcedCrossSectionVM
        /// </summary>
        private readonly ReinforcedCrossSectionVM _reinforcedCrossSectionVM;

        /// <summary>
        /// Defines the _projectData
        /// </summary>
        private readonly CalculationInputData _projectData;

        /// <summary>
        /// Defines the documentBuilder
        /// </summary>
        protected DocumentBuilder documentBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="Document"/> class.
        /// </summary>
        public Document()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Document"/> class.
        /// </summary>
        /// <param name="reinforcedCrossSectionVM">The reinforcedCrossSectionVM<see cref="ReinforcedCrossSectionVM"/></param>
        /// <param name="baseResultVM">The baseResultVM<see cref="Results.BaseResultVM"/></param>
        /// <param name="calculationInputData">The calculationInputData<see cref="CalculationInputData"/></param>
        public Document(ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseResultVM baseResultVM, CalculationInputData calculationInputData)
        {
            // The inputs are kept and a new DocumentBuilder is made on every build, so repeated
            // builds do not share builder state.
            _projectData = calculationInputData;
            _baseResultVM = baseResultVM;
            _reinforcedCrossSectionVM = reinforcedCrossSectionVM;
        }

        /// <summary>
        /// The CreateDocument with MemoryStream as fileStream
        /// </summary>
        /// <returns>The <see cref="Tuple{bool, Logger, string}"/>Tuple of bool as <see cref="bool"/> and Logger <see cref="Logger"/> and string<see cref="string"/></returns>
        public Tuple<bool, Logger, string> BuildDocument()
        {
            // Any exception while building is turned into a false result with a logger. Callers
            // must check the flag rather than catch.
            try
            {
                // create document
                this.documentBuilder = new DocumentBuilder(_projectData, _reinforcedCrossSectionVM, _baseResultVM);
                // The builder is stored in a field before the call, so it stays reachable after a
                // failed build too.
                return this.documentBuilder.CreateDocument();
            }
            catch (Exception e)
            {
                // A fresh logger holds only the exception message; the stack trace and inner
                // exceptions are not kept.
                Logger logger = new Logger();
                logger.WriteLine(LoggerType.ERROR, string.Empty, e.Message);

                // The message is returned both in the logger and as the third element so callers
                // can show it without reading the log.
                return new Tuple<bool, Logger, string>(false, logger, e.Message);
            }
        }

        /// <summary>
        /// The CreateDocumentInMemory
        /// </summary>
        /// <returns>The <see cref="DocumentResult"/></returns>
        public DocumentResult BuildDocumentInMemory()
        {
            try
            {
                // Same pattern as BuildDocument: a new builder each call, kept in the field.
                this.documentBuilder = new DocumentBuilder(_projectData, _reinforcedCrossSectionVM, _baseResultVM);
                return this.documentBuilder.CreateDocumentInMemory();
            }
            catch (Exception e)
            {
                Logger logger = new Logger();
                logger.WriteLine(LoggerType.ERROR, string.Empty, e.Message);

                // The failure result carries only the logger; its other members are whatever the
                // DocumentResult constructor sets.
                return new DocumentResult(logger);
            }
        }
    }
}
