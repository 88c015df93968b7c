/*
 * Turns deserialized XML analysis settings into time-history and harmonic analysis objects that
 * carry time stepping, damping, mass and mass-neglect options. TryCreateTimeAnalysis checks the
 * runtime type of the XML node, picks the matching TimeAnalysis subclass and converts each XML
 * part with helper conversions before passing them to that subclass's constructor. Mass-neglect
 * input takes the path CreateNeglectMasses, then AddNeglectMass, then TryCreateNeglectMass. That
 * path produces NeglectMass entries, each holding a sorted reference list and a set of directions
 * that can be packed into an sbyte bit mask. Analysis properties have private setters, so an
 * analysis is fixed once its constructor has run, and NewmarkNonlinearAnalysis fills in any
 * missing Newmark parameter from the one that was given.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using XML = SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        //------------------------------------------------------------------------------------------------------------
        #region result_analysis_settings - nelineární FE_analýza (explicitní nelineární, Newmarkova nelineární), harmonická FE analýza

        public partial class ModalAnalysis : AnalysisSettings
        {
            #region Classes

            public partial class NeglectMasses
            {
                #region Properties

                /// <summary>
                /// Public accessors over the per-category backing lists; a setter replaces the
                /// whole list object rather than merging into it.
                /// </summary>
                public List<NeglectMass> Solids { get { return solids; } set { solids = value; } }
                public List<NeglectMass> Supports_at_nodes { get { return supports_at_nodes; } set { supports_at_nodes = value; } }
                public List<NeglectMass> Supports_at_lines { get { return supports_at_lines; } set { supports_at_lines = value; } }
                public List<NeglectMass> Supports_at_surfaces { get { return supports_at_surfaces; } set { supports_at_surfaces = value; } }

                /// <summary>
                /// Every category list starts empty, so CreateNeglectMasses can add to any category
                /// without a null check and an unused category stays an empty list.
                /// </summary>
                private List<NeglectMass> nodes = new List<NeglectMass> ( );
                private List<NeglectMass> lines = new List<NeglectMass> ( );
                private List<NeglectMass> members = new List<NeglectMass> ( );
                private List<NeglectMass> surfaces = new List<NeglectMass> ( );
                private List<NeglectMass> solids = new List<NeglectMass> ( );
                private List<NeglectMass> supports_at_nodes = new List<NeglectMass> ( );
                private List<NeglectMass> supports_at_lines = new List<NeglectMass> ( );
                private List<NeglectMass> supports_at_surfaces = new List<NeglectMass> ( );

                #endregion

                #region Constructor

                /// <summary>
                /// The constructor is private, so code outside the class obtains instances only
                /// through CreateNeglectMasses.
                /// </summary>
                private NeglectMasses ( ) {

                }

                #endregion

                #region Methods

                /// <summary>
                /// Create NeglectMasses from XML.neglect_masses input
                /// </summary>
                public static NeglectMasses? CreateNeglectMasses ( XML.neglect_masses_type nms ) {
                    // Set by AddNeglectMass as soon as any element anywhere produces a
                    // NeglectMass, and never cleared, so it ends true if at least one category
                    // received an entry.
                    bool result = false;
                    NeglectMasses nm = new NeglectMasses ( );

                    // A null input skips all categories, leaves result false and therefore returns
                    // null rather than an empty object.
                    if ( nms != null ) {
                        AddNeglectMass ( nm.Nodes , nms.nodes , ref result );
                        AddNeglectMass ( nm.Lines , nms.lines , ref result );
                        AddNeglectMass ( nm.Members , nms.members , ref result );
                        // Subsoil-on-members entries go into the same Members list as plain member
                        // entries, so after creation the two sources cannot be told apart.
                        AddNeglectMass ( nm.Members , nms.subsoil_on_members , ref result );
                        AddNeglectMass ( nm.Surfaces , nms.surfaces , ref result );
                        AddNeglectMass ( nm.Solids , nms.solids , ref result );
                        AddNeglectMass ( nm.Supports_at_nodes , nms.supports_at_nodes , ref result );
                        AddNeglectMass ( nm.Supports_at_lines , nms.supports_at_lines , ref result );
                        AddNeglectMass ( nm.Supports_at_surfaces , nms.supports_at_surfaces , ref result );

                    }

                    // Returning null when nothing usable was found lets callers treat "no
                    // neglected masses" and "no XML element" the same way; an element whose
                    // entries all lack a set direction also ends here.
                    if ( !result )
                        nm = null;

                    return nm;
                }
                /// <summary>
                /// Appends one NeglectMass for each input element that TryCreateNeglectMass accepts
                /// and silently skips the rest; a null array adds nothing and leaves ok unchanged.
                /// </summary>
                private static void AddNeglectMass ( List<NeglectMass> neglectMassesList , XML.neglect_masses_element_type [ ] neglectMassesInputArray , ref bool ok ) {
                    if ( neglectMassesInputArray != null ) {
                        for ( int i = 0 ; i < neglectMassesInputArray.Length ; i++ ) {
                            // Rejected elements (null, empty refs, or no direction flag set) are
                            // dropped without any report, so an input array of three elements can
                            // yield fewer than three list entries.
                            if ( TryCreateNeglectMass ( neglectMassesInputArray [ i ] , out NeglectMass? nm ) ) {
                                neglectMassesList.Add ( nm );

                                // Only ever sets ok to true, so the flag accumulates across the
                                // successive calls made by CreateNeglectMasses.
                                ok = true;
                            }
                        }
                    }
                }
                /// <summary>
                /// Builds one NeglectMass from one XML element, returning false with nm left null
                /// when the element is null, has no references, or has no direction enabled.
                /// </summary>
                private static bool TryCreateNeglectMass ( XML.neglect_masses_element_type xnm , out NeglectMass nm ) {
                    bool result = false;
                    nm = null;

                    // An element with an empty refs array is rejected before any conversion takes
                    // place.
                    if ( xnm != null && xnm.refs.Length > 0 ) {
                        List<int> list = VelkaData.ConvertUintArrayToList ( xnm.refs , false );
                        List<direction> directions = new List<direction> ( );

                        // A direction counts only when its Specified flag is set and its value is
                        // true; an unspecified flag is treated the same as false.
                        if ( xnm.u_xSpecified && xnm.u_x ) directions.Add ( direction.x );
                        if ( xnm.u_ySpecified && xnm.u_y ) directions.Add ( direction.y );
                        if ( xnm.u_zSpecified && xnm.u_z ) directions.Add ( direction.z );
                        if ( xnm.phi_xSpecified && xnm.phi_x ) directions.Add ( direction.phi_x );
                        if ( xnm.phi_ySpecified && xnm.phi_y ) directions.Add ( direction.phi_y );
                        if ( xnm.phi_zSpecified && xnm.phi_z ) directions.Add ( direction.phi_z );

                        // Example: u_z and phi_x both specified and true, all others unspecified,
                        // gives directions [z, phi_x]; with all six unspecified the list stays
                        // empty and the element is rejected.
                        if ( directions.Count > 0 ) {
                            //vytvoření neglect mass a add do neglectmassess s pořadími podle direction order
                            nm = new NeglectMass ( list , directions );

                            // Reached only when at least one direction was collected, so every
                            // NeglectMass produced here has a non-empty Directions list.
                            result = true;
                        }
                    }

                    return result;
                }

                #endregion
            }

            /// <summary>
            /// One neglected-mass entry: the referenced object numbers together with the degrees of
            /// freedom whose mass is neglected.
            /// </summary>
            [Serializable]
            public class NeglectMass
            {
                #region Properties

                /// <summary>
                /// Default empty lists cover instances created without the parameterized
                /// constructor; that constructor replaces both lists.
                /// </summary>
                public List<int> List { get; set; } = new List<int> ( );
                public List<direction> Directions { get; set; } = new List<direction> ( );

                #endregion

                #region Constructor

                /// <summary>
                /// Stores the given list object itself, not a copy, and sorts it ascending in
                /// place, so the caller's list is reordered as well.
                /// </summary>
                public NeglectMass ( List<int> List , List<direction> Directions ) {
                    this.List = List;
                    // Sorting makes List ascending regardless of input order; for example [7, 2,
                    // 5] is stored as [2, 5, 7].
                    this.List.Sort ( );
                    this.Directions = Directions;
                }

                #endregion

                #region Methods

                /// <summary>
                /// Packs a direction list into one sbyte with one bit per degree of freedom,
                /// translations in the higher bits and rotations in the lower ones; an empty list
                /// returns 0.
                /// </summary>
                public static sbyte GetDirectionsInSbyte ( List<direction> Directions ) {
                    sbyte directions = 0;

                    // Bits are combined, so the order of the list does not matter; by the values
                    // noted beside each case, [x, phi_z] yields 32 + 1 = 33 and [y, z] yields 16 +
                    // 8 = 24.
                    foreach ( var direction in Directions ) {
                        switch ( direction ) {
                            case direction.x:
                                directions = SolverMc.Functions.BitSet ( directions , 6 ); //100000 = 32
                                break;
                            case direction.y:
                                directions = SolverMc.Functions.BitSet ( directions , 5 ); //010000 = 16
                                break;
                            case direction.z:
                                directions = SolverMc.Functions.BitSet ( directions , 4 ); //001000 = 8
                                break;
                            case direction.phi_x:
                                directions = SolverMc.Functions.BitSet ( directions , 3 ); //000100 = 4
                                break;
                            case direction.phi_y:
                                directions = SolverMc.Functions.BitSet ( directions , 2 ); //000010 = 2
                                break;
                            case direction.phi_z:
                                directions = SolverMc.Functions.BitSet ( directions , 1 ); //000001 = 1
                                break;
                        }
                    }

                    return directions;
                }

                /// <summary>
                /// Instance shortcut that packs this entry's own Directions with the static method.
                /// </summary>
                public sbyte GetDirectionsInSbyte ( ) { return GetDirectionsInSbyte ( Directions ); }

                #endregion
            }

            #endregion
        }

        [Serializable]
        public partial class TimeAnalysis : AnalysisSettings
        {
            #region Classes

            [Serializable]
            public partial class Time
            {
                #region Properties

                /// <summary>
                /// Output time step.
                /// </summary>
                public double saving_time_step { get; private set; }

                /// <summary>
                /// End time.
                /// <para id="Unit">Second</para>
                /// </summary>
                public double end_time { get; private set; }

                #endregion
            }

            #endregion

            #region Properties

            /// <summary>
            /// Time stepping settings; FootfallAnalysis passes null here, so this property can be
            /// null for that subclass.
            /// </summary>
            public Time time { get; private set; }
            public Damping_base damping { get; private set; }
            /// <summary>
            /// Null when the XML had no neglect_masses element or none of its entries had a usable
            /// direction; HarmonicAnalysisEigen and ModalTimeAnalysis never set it.
            /// </summary>
            public ModalAnalysis.NeglectMasses? neglectMasses { get; private set; }

            #endregion

            #region Constructor

            /// <summary>
            /// neglectMasses defaults to null, so subclasses that call this without it get no mass
            /// neglect.
            /// </summary>
            public TimeAnalysis ( int id , int ix , Time time , Damping_base damping , ModalAnalysis.NeglectMasses? neglectMasses = null ) : base ( id , ix ) {
                this.time = time;
                this.damping = damping;
                this.neglectMasses = neglectMasses;
            }

            #endregion

            #region Methods

            /// <summary>
            /// True only for the two nonlinear subclasses, ExplicitAnalysis and
            /// NewmarkNonlinearAnalysis; every other subclass returns false.
            /// </summary>
            public bool IsNonlinearTimeAnalysis ( ) { return this is ExplicitAnalysis || this is NewmarkNonlinearAnalysis; }
            /// <summary>
            /// True only when damping is a RayleighDamping whose beta is both non-null and
            /// non-zero; explicit analyses always build their RayleighDamping with a null beta, so
            /// for them this returns false, as it does when damping is null or of another kind.
            /// </summary>
            public bool HasBeta ( ) { return damping is RayleighDamping ? ( ( RayleighDamping ) damping ).beta != null && ( ( RayleighDamping ) damping ).beta != 0 : false; }

            /// <summary>
            /// Vytvoří instanci TimeAnalysis z XML.time_analysis_base.
            /// </summary>
            public static bool TryCreateTimeAnalysis ( Functions VDf , XML.time_analysis_base ta , int index , out TimeAnalysis? timeAnalysis ) {
                // Stays false for any XML type not matched below, in which case timeAnalysis is
                // also left null.
                bool result = false;
                timeAnalysis = null;

                // The checks test the runtime type of ta one after another, and the first match
                // decides which subclass is built.
                if ( ta is XML.mode_superposition_harmonic_analysis harmonic_Analysis ) {
                    (double [ ] time , int? quality) = ConvertHarmonicType ( harmonic_Analysis.type );

                    // When old_amplitude_sum is specified and true, the quality value from the
                    // harmonic type is replaced by 0 before the Time object is built; otherwise
                    // the converted quality is passed unchanged.
                    timeAnalysis = new HarmonicAnalysisEigen (
                        id: ConvertUint ( harmonic_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( time , harmonic_Analysis.old_amplitude_sumSpecified && harmonic_Analysis.old_amplitude_sum ? 0 : quality ) ,
                        damping: CreateDamping ( harmonic_Analysis.damping ) ,
                        modalAnalysis: ConvertUint ( harmonic_Analysis.modal_analysis ) );

                    result = true;
                }
                else if ( ta is XML.modal_linear modal_Analysis ) {
                    // Modal time analysis copies the calculation step, saving step and end time
                    // directly, and links to a modal analysis through the converted modal_analysis
                    // value.
                    timeAnalysis = new ModalTimeAnalysis (
                        id: ConvertUint ( modal_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( modal_Analysis.time.calculation_time_step , modal_Analysis.time.saving_time_step , modal_Analysis.time.end_time ) ,
                        damping: CreateDamping ( modal_Analysis.damping ) ,
                        modalAnalysis: ConvertUint ( modal_Analysis.modal_analysis ) );

                    result = true;
                }
                else if ( ta is XML.full_harmonic_analysis fharmonic_Analysis ) {
                    (double [ ] time , int? quality) = ConvertHarmonicType ( fharmonic_Analysis.type );

                    // Plate theory falls back to Midlin unless the XML explicitly specifies a
                    // bending theory; the same default is applied in each of the branches below.
                    plate_theory plate_Theory = plate_theory.Midlin;
                    if ( fharmonic_Analysis.plate_bending_theorySpecified )
                        plate_Theory = ConvertPlateTheory ( fharmonic_Analysis.plate_bending_theory );

                    // Stays null when the element is absent, and CreateNeglectMasses can also
                    // return null when no entry in it is usable.
                    ModalAnalysis.NeglectMasses? neglectMasses1 = null;
                    if ( fharmonic_Analysis.neglect_masses != null )
                        neglectMasses1 = ModalAnalysis.NeglectMasses.CreateNeglectMasses ( fharmonic_Analysis.neglect_masses );

                    // Unlike the eigen-based harmonic analysis, the full variant reads its damping
                    // from the rayleigh_damping element and also carries mass matrix, lumping,
                    // acting masses and mass-neglect settings.
                    timeAnalysis = new HarmonicAnalysisFull (
                        id: ConvertUint ( fharmonic_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( time , quality ) ,
                        damping: CreateDamping ( fharmonic_Analysis.rayleigh_damping ) ,
                        plateTheory: plate_Theory ,
                        mass_mtrx_type: CreateMassMtrx ( fharmonic_Analysis.mass_matrix ) ,
                        mass_lumping_type: fharmonic_Analysis.mass_lumpingSpecified ? CreateMassLumping ( fharmonic_Analysis.mass_lumping ) : null ,
                        masses: CreateMasses ( fharmonic_Analysis.acting_masses ) ,
                        neglectMasses: neglectMasses1 );

                    result = true;
                }
                else if ( ta is XML.newmark_linear newmarkLinear_Analysis ) {
                    plate_theory plate_Theory = plate_theory.Midlin;
                    if ( newmarkLinear_Analysis.plate_bending_theorySpecified )
                        plate_Theory = ConvertPlateTheory ( newmarkLinear_Analysis.plate_bending_theory );
                    ModalAnalysis.NeglectMasses? neglectMasses1 = null;
                    if ( newmarkLinear_Analysis.neglect_masses != null )
                        neglectMasses1 = ModalAnalysis.NeglectMasses.CreateNeglectMasses ( newmarkLinear_Analysis.neglect_masses );

                    // Linear Newmark uses the same inputs as full harmonic except that time comes
                    // from explicit step, saving step and end time values.
                    timeAnalysis = new NewmarkLinearAnalysis (
                        id: ConvertUint ( newmarkLinear_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( newmarkLinear_Analysis.time.calculation_time_step , newmarkLinear_Analysis.time.saving_time_step , newmarkLinear_Analysis.time.end_time ) ,
                        damping: CreateDamping ( newmarkLinear_Analysis.rayleigh_damping ) ,
                        plateTheory: plate_Theory ,
                        mass_mtrx_type: CreateMassMtrx ( newmarkLinear_Analysis.mass_matrix ) ,
                        mass_lumping_type: newmarkLinear_Analysis.mass_lumpingSpecified ? CreateMassLumping ( newmarkLinear_Analysis.mass_lumping ) : null ,
                        masses: CreateMasses ( newmarkLinear_Analysis.acting_masses ) ,
                        neglectMasses: neglectMasses1 );

                    result = true;
                }
                else if ( ta is XML.newmark_nonlinear newmarkNonlinear_Analysis ) {
                    plate_theory plate_Theory = plate_theory.Midlin;
                    if ( newmarkNonlinear_Analysis.plate_bending_theorySpecified )
                        plate_Theory = ConvertPlateTheory ( newmarkNonlinear_Analysis.plate_bending_theory );
                    ModalAnalysis.NeglectMasses? neglectMasses1 = null;
                    if ( newmarkNonlinear_Analysis.neglect_masses != null )
                        neglectMasses1 = ModalAnalysis.NeglectMasses.CreateNeglectMasses ( newmarkNonlinear_Analysis.neglect_masses );

                    // Optional inputs are passed as null when unspecified, and the constructor
                    // then keeps its defaults for them.
                    timeAnalysis = new NewmarkNonlinearAnalysis (
                        id: ConvertUint ( newmarkNonlinear_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( newmarkNonlinear_Analysis.time.calculation_time_step , newmarkNonlinear_Analysis.time.saving_time_step , newmarkNonlinear_Analysis.time.end_time ) ,
                        damping: CreateDamping ( newmarkNonlinear_Analysis.rayleigh_damping ) ,
                        plateTheory: plate_Theory ,
                        mass_mtrx_type: CreateMassMtrx ( newmarkNonlinear_Analysis.mass_matrix ) ,
                        mass_lumping_type: newmarkNonlinear_Analysis.mass_lumpingSpecified ? CreateMassLumping ( newmarkNonlinear_Analysis.mass_lumping ) : null ,
                        masses: CreateMasses ( newmarkNonlinear_Analysis.acting_masses ) ,
                        neglectMasses: neglectMasses1 ,
                        reactivation_member: Reactivation_members.CreateReactivation ( newmarkNonlinear_Analysis.reactivation_of_failing_members ) ,
                        iterations: newmarkNonlinear_Analysis.iterationsSpecified ? newmarkNonlinear_Analysis.iterations : null ,
                        precision_and_tolerance: newmarkNonlinear_Analysis.precision_and_tolerance ,
                        integration_parameters: newmarkNonlinear_Analysis.integration_parameters == null ? null : ( newmarkNonlinear_Analysis.integration_parameters.gammaSpecified ? newmarkNonlinear_Analysis.integration_parameters.gamma : null , newmarkNonlinear_Analysis.integration_parameters.betaSpecified ? newmarkNonlinear_Analysis.integration_parameters.beta : null ) );

                    result = true;
                }
                else if ( ta is XML.explicit_nonlinear explicit_Analysis ) {
                    plate_theory plate_Theory = plate_theory.Midlin;
                    if ( explicit_Analysis.plate_bending_theorySpecified )
                        plate_Theory = ConvertPlateTheory ( explicit_Analysis.plate_bending_theory );
                    ModalAnalysis.NeglectMasses? neglectMasses1 = null;
                    if ( explicit_Analysis.neglect_masses != null )
                        neglectMasses1 = ModalAnalysis.NeglectMasses.CreateNeglectMasses ( explicit_Analysis.neglect_masses );

                    // The flat rayleigh_damping_alpha attribute takes precedence over the nested
                    // rayleigh_damping alpha; beta is always null, and damping stays null when
                    // neither alpha is specified.
                    Damping_base? damping = null;
                    if ( explicit_Analysis.rayleigh_damping_alphaSpecified )
                        damping = new RayleighDamping ( explicit_Analysis.rayleigh_damping_alpha , null );
                    else if ( explicit_Analysis.rayleigh_damping?.alphaSpecified == true )
                        damping = new RayleighDamping ( explicit_Analysis.rayleigh_damping.alpha , null );

                    timeAnalysis = new ExplicitAnalysis (
                        id: ConvertUint ( explicit_Analysis.id ) ,
                        ix: index ,
                        time: new Time ( explicit_Analysis.time.calculation_time_stepSpecified ? explicit_Analysis.time.calculation_time_step : null , explicit_Analysis.time.saving_time_step , explicit_Analysis.time.end_time ) ,
                        damping: damping ,
                        plateTheory: plate_Theory ,
                        mass_mtrx_type: CreateMassMtrx ( explicit_Analysis.mass_matrix ) ,
                        mass_lumping_type: explicit_Analysis.mass_lumpingSpecified ? CreateMassLumping ( explicit_Analysis.mass_lumping ) : null ,
                        masses: CreateMasses ( explicit_Analysis.acting_masses ) ,
                        neglectMasses: neglectMasses1 ,
                        reactivation_member: Reactivation_members.CreateReactivation ( explicit_Analysis.reactivation_of_failing_members ) ,
                        timestep_ratio: explicit_Analysis.timestep_ratio );

                    result = true;
                }
                else if ( ta is XML.footfall_analysis ) {
                    result = true;
                }

                // True for each recognized XML type, false otherwise.
                return result;
            }

            /// <summary>
            /// Převede masses bool [] na string tvaru TTTFFT
            /// </summary>
            public static string GetMassProString ( bool [ ] masses ) {
                // Produces one character per array element in index order; for example [true,
                // true, false] becomes "TTF", and an empty array gives an empty string.
                string s = "";
                int n = masses.Length;
                for ( int i = 0 ; i < n ; ++i ) {
                    if ( masses [ i ] )
                        s += "T";
                    else
                        s += "F";
                }

                return s;
            }

            /// <summary>
            /// Vrátí text extenze pro typ analýzy.
            /// </summary>
            public string GetResultExt ( ) { return "RT"; }

            #endregion

            #region Classes

            [Serializable]
            public class HarmonicAnalysisEigen : TimeAnalysis
            {
                #region Properties

                /// <summary>
                /// Holds the converted modal_analysis value from the XML input, which links this
                /// analysis to a modal analysis.
                /// </summary>
                public int modalAnalysis { get; private set; }

                #endregion

                #region Constructor

                /// <summary>
                /// Passes no neglect masses to the base constructor, so neglectMasses is always
                /// null for this subclass.
                /// </summary>
                public HarmonicAnalysisEigen ( int id , int ix , Time time , Damping_base damping , int modalAnalysis ) : base ( id , ix , time , damping ) { this.modalAnalysis = modalAnalysis; }

                #endregion
            }

            [Serializable]
            public class ModalTimeAnalysis : TimeAnalysis
            {
                #region Properties

                /// <summary>
                /// Holds the converted modal_analysis value from the XML input, in the same way as
                /// in HarmonicAnalysisEigen.
                /// </summary>
                public int modalAnalysis { get; private set; }

                #endregion

                #region Constructor

                /// <summary>
                /// Like HarmonicAnalysisEigen, this subclass never receives neglect masses.
                /// </summary>
                public ModalTimeAnalysis ( int id , int ix , Time time , Damping_base damping , int modalAnalysis ) : base ( id , ix , time , damping ) { this.modalAnalysis = modalAnalysis; }

                #endregion
            }

            [Serializable]
            public class HarmonicAnalysisFull : TimeAnalysis
            {
                #region Properties

                public mass_matrix_type mass_mtrx_type { get; private set; }
                public mass_lumping_type? mass_lumping_type { get; private set; }
                public plate_theory plate_theory { get; private set; }
                /// <summary>
                /// The six-element default is replaced by the constructor argument, so the array
                /// length is whatever CreateMasses produced.
                /// </summary>
                public bool [ ] masses { get; private set; } = new bool [ 6 ];

                #endregion

                #region Constructor

                public HarmonicAnalysisFull ( int id , int ix , Time time , Damping_base damping , plate_theory plateTheory , mass_matrix_type mass_mtrx_type , mass_lumping_type? mass_lumping_type , bool [ ] masses , ModalAnalysis.NeglectMasses? neglectMasses ) : base ( id , ix , time , damping , neglectMasses ) {
                    this.plate_theory = plateTheory;
                    this.mass_mtrx_type = mass_mtrx_type;
                    this.masses = masses;
                    // A null lumping argument leaves the property at its default of null.
                    if ( mass_lumping_type != null )
                        this.mass_lumping_type = mass_lumping_type.Value;
                }

                #endregion
            }

            [Serializable]
            public class NewmarkLinearAnalysis : TimeAnalysis
            {
                #region Properties

                public mass_matrix_type mass_mtrx_type { get; private set; }
                public mass_lumping_type? mass_lumping_type { get; private set; }
                public plate_theory plate_theory { get; private set; }
                /// <summary>
                /// As in the full harmonic analysis, the default array is overwritten by whatever
                /// array the constructor receives.
                /// </summary>
                public bool [ ] masses { get; private set; } = new bool [ 6 ];

                #endregion

                #region Constructor

                public NewmarkLinearAnalysis ( int id , int ix , Time time , Damping_base damping , plate_theory plateTheory , mass_matrix_type mass_mtrx_type , mass_lumping_type? mass_lumping_type , bool [ ] masses , ModalAnalysis.NeglectMasses? neglectMasses ) : base ( id , ix , time , damping , neglectMasses ) {
                    this.plate_theory = plateTheory;
                    this.mass_mtrx_type = mass_mtrx_type;
                    this.masses = masses;
                    if ( mass_lumping_type != null )
                        this.mass_lumping_type = mass_lumping_type.Value;
                }

                #endregion
            }

            [Serializable]
            public class NewmarkNonlinearAnalysis : TimeAnalysis
            {
                #region Properties

                public mass_matrix_type mass_mtrx_type { get; private set; }
                public mass_lumping_type? mass_lumping_type { get; private set; }
                public plate_theory plate_theory { get; private set; }
                /// <summary>
                /// Null when the XML did not specify an iteration count.
                /// </summary>
                public int? iterations { get; private set; }
                /// <summary>
                /// This and the following tolerances remain null unless a precision_and_tolerance
                /// block was supplied; within that block, the singularity and robustness values are
                /// also null unless individually specified.
                /// </summary>
                public double? precision { get; private set; }
                public double? sing_eps { get; private set; }
                public double? sing_ratio { get; private set; }
                public double? robustness { get; private set; }
                public Reactivation_members reactivation_member { get; private set; }
                public bool [ ] masses { get; private set; } = new bool [ 6 ];
                /// <summary>
                /// Defaults to gamma 0.5 and beta 0.25, which stay in place when no integration
                /// parameters, or a pair with both parts null, are passed to the constructor.
                /// </summary>
                public (double gamma , double beta) integration_parameters { get; private set; } = ( 0.5 , 0.25 );

                #endregion

                #region Constructor

                public NewmarkNonlinearAnalysis ( int id , int ix , Time time , Damping_base damping , plate_theory plateTheory , mass_matrix_type mass_mtrx_type , mass_lumping_type? mass_lumping_type , bool [ ] masses ,
                    ModalAnalysis.NeglectMasses? neglectMasses , Reactivation_members reactivation_member ,
                    int? iterations = null , XML.newmark_nonlinearPrecision_and_tolerance? precision_and_tolerance = null , (double? gamma , double? beta)? integration_parameters = null ) : base ( id , ix , time , damping , neglectMasses ) {
                    this.plate_theory = plateTheory;
                    this.mass_mtrx_type = mass_mtrx_type;
                    this.masses = masses;
                    if ( mass_lumping_type != null )
                        this.mass_lumping_type = mass_lumping_type.Value;
                    this.iterations = iterations;
                    this.reactivation_member = reactivation_member;

                    // Fills a missing Newmark parameter from the given one using beta =
                    // 0.25·(gamma + 0.5)² and its inverse; when both are null the defaults stay.
                    if ( integration_parameters != null ) {
                        if ( integration_parameters.Value.gamma != null || integration_parameters.Value.beta != null ) {
                            if ( integration_parameters.Value.gamma != null && integration_parameters.Value.beta != null )
                                this.integration_parameters = (integration_parameters.Value.gamma.Value, integration_parameters.Value.beta.Value);
                            else if ( integration_parameters.Value.gamma != null )
                                this.integration_parameters = (integration_parameters.Value.gamma.Value, 0.25 * Math.Pow ((double)integration_parameters.Value.gamma + 0.5 , 2 ));
                            else
                                this.integration_parameters = (Math.Max(0.5, 2* Math.Sqrt ((double)integration_parameters.Value.beta) - 0.5) , integration_parameters.Value.beta.Value);
                        }
                    }

                    if ( precision_and_tolerance != null ) {
                        // The convergence precision is copied whenever the block exists, while the
                        // three following values depend on their Specified flags.
                        this.precision = precision_and_tolerance.precision_of_convergence_criteria;
                        if ( precision_and_tolerance.matrix_singularity_epsilonSpecified )
                            this.sing_eps = precision_and_tolerance.matrix_singularity_epsilon;
                        if ( precision_and_tolerance.matrix_singularity_ratioSpecified )
                            this.sing_ratio = precision_and_tolerance.matrix_singularity_ratio;
                        if ( precision_and_tolerance.robustness_of_iterative_calculationSpecified )
                            this.robustness = precision_and_tolerance.robustness_of_iterative_calculation;
                    }
                }

                #endregion
            }

            [Serializable]
            public class ExplicitAnalysis : TimeAnalysis
            {
                #region Properties

                public mass_matrix_type mass_mtrx_type { get; private set; }
                public mass_lumping_type? mass_lumping_type { get; private set; }
                public plate_theory plate_theory { get; private set; }
                /// <summary>
                /// Stored exactly as read from the XML; null only when the caller passes null or
                /// omits the argument.
                /// </summary>
                public double? timestep_ratio { get; private set; }
                public Reactivation_members reactivation_member { get; private set; }
                public bool [ ] masses { get; private set; } = new bool [ 6 ];

                #endregion

                #region Constructor

                public ExplicitAnalysis ( int id , int ix , Time time , Damping_base damping , plate_theory plateTheory , mass_matrix_type mass_mtrx_type , mass_lumping_type? mass_lumping_type , bool [ ] masses ,
                    ModalAnalysis.NeglectMasses? neglectMasses , Reactivation_members reactivation_member , double? timestep_ratio = null ) : base ( id , ix , time , damping , neglectMasses ) {
                    this.plate_theory = plateTheory;
                    this.mass_mtrx_type = mass_mtrx_type;
                    this.masses = masses;
                    if ( mass_lumping_type != null )
                        this.mass_lumping_type = mass_lumping_type.Value;
                    // No range check is applied to the ratio here; it is stored as received.
                    this.timestep_ratio = timestep_ratio;
                    this.reactivation_member = reactivation_member;
                }

                #endregion
            }

            [Serializable]
            public class FootfallAnalysis : TimeAnalysis
            {
                #region Properties

                public int modal_analysis { get; private set; }
                public double? maximal_frequency { get; private set; }
                public string sum_type { get; private set; }
                public string type { get; private set; }
                public string excitation_type { get; private set; }
                public string norm_type { get; private set; }
                public double weight_walker { get; private set; }
                public double? vibration_dose_value { get; private set; }
                public int function_load_id { get; private set; }

                #endregion

                #region Constructor

                /// <summary>
                /// Passes null for both time and neglect masses to the base constructor, so time is
                /// null for footfall analyses and code that reads time must allow for that.
                /// </summary>
                public FootfallAnalysis ( int id , int ix , Damping_base damping , int modal_analysis_id , double? maximal_frequency , double? vibration_dose_value , double weight_walker , string sum_type , string type , string excitation_type , string norm_type , int function_load_id ) : base (
                   id: id ,
                   ix: ix ,
                   time: null ,
                   damping: damping ,
                   neglectMasses: null ) {
                    // The string settings are stored as given, without validation or conversion.
                    this.modal_analysis = modal_analysis_id;
                    this.maximal_frequency = maximal_frequency;
                    this.sum_type = sum_type;
                    this.type = type;
                    this.excitation_type = excitation_type;
                    this.norm_type = norm_type;
                    this.function_load_id = function_load_id;
                    this.weight_walker = weight_walker;
                    this.vibration_dose_value = vibration_dose_value;
                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
