/*
 * Stores stiffness results for the stiffness chapter. StiffnessResultEC23VM keeps five stiffness
 * sets, linear values, and the same five sets again for each of three combination types. Each set
 * splits into uncracked, cracked and effective EA/EIy/EIz values and has a matching Has flag that
 * marks whether it carries results. Constructors create the sets and value holders up front, so
 * those members are non-null after construction. StiffnessCharacteristicsVM instead creates its
 * three CharacteristicsVM holders on first read.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    /// <summary>
    /// Groups the five stiffness sets of one combination type. Every set is created empty in the
    /// constructor, and all Has flags start false.
    /// </summary>
    public class StiffnessCombinationTypeVM 
    {
        public StiffnessCombinationTypeVM()
        {
            ShortTermStiffnessPermanentLoad = new StiffnessSetVM();
            ShortTermStiffnessTotalLoad = new StiffnessSetVM();
            ShortTermStiffnessFreqTotalLoad = new StiffnessSetVM();
            ShortTermStiffnessLongTermLoad = new StiffnessSetVM();
            LongTermStiffnessLongTermLoad = new StiffnessSetVM();
        }

        public InputInternalForcesVM InputInternalForces { get; set; }
        /// <summary>
        /// System.Text.Json does not write this property, so after a JSON round trip it is null,
        /// while InputInternalForces is written normally.
        /// </summary>
        [JsonIgnore]
        public InternalForcesVM InternalForces { get; set; }
        public StiffnessSetVM ShortTermStiffnessPermanentLoad { get; set; }
        public bool HasShortTermStiffnessPermanentLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessTotalLoad { get; set; }
        public bool HasShortTermStiffnessTotalLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessFreqTotalLoad { get; set; }
        public bool HasShortTermStiffnessFreqTotalLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessLongTermLoad { get; set; }
        public bool HasShortTermStiffnessLongTermLoad { get; set; }
        public StiffnessSetVM LongTermStiffnessLongTermLoad { get; set; }
        public bool HasLongTermStiffnessLongTermLoad { get; set; }
        /// <summary>
        /// Derived rather than stored: true if any of the five Has flags is set, and false when all
        /// five are false, as on a freshly constructed object.
        /// </summary>
        public bool HasAnyResults => HasShortTermStiffnessPermanentLoad || HasShortTermStiffnessTotalLoad ||
            HasShortTermStiffnessFreqTotalLoad || HasShortTermStiffnessLongTermLoad || HasLongTermStiffnessLongTermLoad;

    }
   
    /// <summary>
    /// Top-level stiffness result. Characteristic, Frequent and QuasiPermanent each get their own
    /// combination object, and unlike the shear results the inherited InternalForces is tagged with
    /// eFlexure.
    /// </summary>
    public class StiffnessResultEC23VM : BaseCheckResultVM
    {
        public StiffnessResultEC23VM()
        {
            Linear = new StiffnessValuesVM();
            ShortTermStiffnessPermanentLoad = new StiffnessSetVM();
            ShortTermStiffnessLongTermLoad = new StiffnessSetVM();
            LongTermStiffnessLongTermLoad = new StiffnessSetVM();
            ShortTermStiffnessTotalLoad = new StiffnessSetVM();
            ShortTermStiffnessFreqTotalLoad = new StiffnessSetVM();

            Characteristic = new StiffnessCombinationTypeVM();
            Frequent = new StiffnessCombinationTypeVM();
            QuasiPermanent = new StiffnessCombinationTypeVM();
        }

        public override OutputType OutputType => OutputType.StiffnessChapter;

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> forces = new List<InternalForcesVM>();
                // Sets eFlexure on the shared InternalForces object on every read, then returns it
                // as the list's only entry.
                InternalForces.Settings = InternalForcesSettings.eFlexure;
                forces.Add(InternalForces);
                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Delegates to the base overload with eFlexure as the settings to apply.
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }

        public StiffnessSetVM ShortTermStiffnessPermanentLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessLongTermLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessTotalLoad { get; set; }
        public StiffnessSetVM ShortTermStiffnessFreqTotalLoad { get; set; }
        public StiffnessSetVM LongTermStiffnessLongTermLoad { get; set; }
        public StiffnessValuesVM Linear { get; set; }
        public bool HasShortTermStiffnessPermanentLoad { get; set; }
        public bool HasShortTermStiffnessLongTermLoad { get; set; }
        public bool HasShortTermStiffnessTotalLoad { get; set; }
        public bool HasShortTermStiffnessFreqTotalLoad { get; set; }
        public bool HasLongTermStiffnessLongTermLoad { get; set; }
        public StiffnessCombinationTypeVM Characteristic { get; set; }
        public StiffnessCombinationTypeVM Frequent { get; set; }
        public StiffnessCombinationTypeVM QuasiPermanent { get; set; }
    }

    /// <summary>
    /// One stiffness set. Its three value holders are created empty, while
    /// UncrackedCharacteristics, CrackedCharacteristics and ResponseResult stay null until
    /// assigned.
    /// </summary>
    public class StiffnessSetVM
    {
        public StiffnessSetVM()
        {
            Uncracked = new StiffnessValuesVM();
            Cracked = new StiffnessValuesVM();
            Effective = new StiffnessValuesVM();
        }
        public StiffnessCharacteristicsVM UncrackedCharacteristics { get; set; }
        public StiffnessCharacteristicsVM CrackedCharacteristics { get; set;}
        public StiffnessValuesVM Uncracked { get; set; }
        public StiffnessValuesVM Cracked { get; set; }
        public StiffnessValuesVM Effective { get; set; }
        /// <summary>
        /// K_EA, K_EIy and K_EIz start at 1 while every other number starts at 0, so an untouched
        /// set reports 1 for these three.
        /// </summary>
        public double K_EA { get; set; } = 1;
        public double Zeta { get; set; }
        public double ZetaY { get; set; }
        public double ZetaZ { get; set; }
        public double K_EIy { get; set; } = 1;
        public double K_EIz { get; set; } = 1;
        public double Beta { get; set; }
        public bool IsCracked { get; set; }
        public bool UseFibreStateMethodCracked { get; set; }
        public double SigmaS { get; set; }
        public double SigmaSr { get; set; }
        /// <summary>
        /// Nullable, so an unset value (null) can be told apart from a computed zero. All three
        /// start null.
        /// </summary>
        public double? Ncr { get; set; }
        public double? Mcr_y { get; set; }
        public double? Mcr_z { get; set; }

        public ResponseResultVM ResponseResult { get; set; }
    }

    public class StiffnessValuesVM
    {
        public double EA { get; set; }
        public double EIy { get; set; }
        public double EIz { get; set; }
    }

    /// <summary>
    /// Section properties and modulus lists. The three Chars properties never return null, because
    /// each getter creates an empty CharacteristicsVM whenever its field is null.
    /// </summary>
    public class StiffnessCharacteristicsVM : ICrossSectionCharacterictics
    {
        CharacteristicsVM crossSectionChars, netChars, transformedChars;

        public StiffnessCharacteristicsVM()
        {
            OutlineModules = new List<EModulusItemVM>();
            TendonModules = new List<EModulusItemVM>();
            ReinforcementModules = new List<EModulusItemVM>();

            // These calls pass null through the setters, so the backing fields stay null until the
            // first read creates the objects.
            CrossSectionChars = null;
            NetChars = null;
            TransformedChars = null;
            CrossSectionVM = null;
        }

        public double DecisiveEModulus { get; set; }
        public List<EModulusItemVM> OutlineModules { get; set; }
        public List<EModulusItemVM> TendonModules { get; set; }
        public List<EModulusItemVM> ReinforcementModules { get; set; }

        public double Ac_Gross { get; set; }
        public double Cgy_Gross { get; set; }
        public double Cgz_Gross { get; set; }
        public double Iy_Gross { get; set; }
        public double Iz_Gross { get; set; }

        public double Ac_Transformed { get; set; }
        public double Asc_Transformed { get; set; }
        public double Ast_Transformed { get; set; }
        public double Cgy_Transformed { get; set; }
        public double Cgz_Transformed { get; set; }
        public double x_Transformed { get; set; }
        public double Iy_Transformed { get; set; }
        public double Iz_Transformed { get; set; }

        public CharacteristicsVM CrossSectionChars
        {
            get
            {
                // Assigning null later only resets the holder: the next read returns a new empty
                // CharacteristicsVM, not the one held before.
                if (crossSectionChars == null) { crossSectionChars = new CharacteristicsVM(); }
                return crossSectionChars;
            }
            set
            {
                crossSectionChars = value;
            }
        }

        public CharacteristicsVM NetChars
        {
            get
            {
                if (netChars == null) { netChars = new CharacteristicsVM(); }
                return netChars;
            }
            set
            {
                netChars = value;
            }
        }
        public CharacteristicsVM TransformedChars
        {
            get
            {
                if (transformedChars == null) { transformedChars = new CharacteristicsVM(); }
                return transformedChars;
            }
            set
            {
                transformedChars = value;
            }
        }

        public ReinforcedCrossSectionVM CrossSectionVM { get; set; }
        public ELinearStressResultTypeId ResultTypeId { get; private set; }
    }
}
