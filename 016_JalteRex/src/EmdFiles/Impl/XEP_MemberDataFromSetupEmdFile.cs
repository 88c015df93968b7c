/*
 * Reads member settings from a setup EMD document and writes longitudinal reinforcement items back
 * into it. Each getter walks a fixed path of child elements from DocumentRoot, starting at
 * whichever of the concrete root names in m_keyConcreteName is found. It then reads a value from
 * the "NoNameAttribut" attribute as an int, double, bool or string. The longitudinal and stirrups
 * lookups share the Defaults/Reinforcement/<member type> path built by GetMemberElem and
 * GetStirrupsElem. When a "ConcreteECEN23" element exists, corrosion and member-data values are
 * read from GUID-keyed children through the GetSafe*ForGUID helpers, which return 0, 0.0 or false
 * when a value is absent.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.EmdData.Inputs;
using JalteRex.Infrastructure;
using JalteRex.EmdData.Interface;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Inputs.Concrete;
using PrideLor.Exceptions;

namespace JalteRex.EmdFiles.Impl {
    /// <summary>
    /// Passes "MemberData" to the base constructor; every lookup below goes through the base
    /// members DocumentRoot, GetElement, GetElementNull, RemoveElements and SaveElement.
    /// </summary>
    internal class XEP_MemberDataFromSetupEmdFile : XEP_BaseEmdFile, IXEP_MemberDataFromSetupEmdFile {
        /// <summary>
        /// Alternative names for the concrete root element; the lookups that take this array
        /// resolve to whichever of these names the document contains.
        /// </summary>
        private readonly string[] m_keyConcreteName = new string[] { "Concrete", "ConcreteSIA", "ConcreteECEN23" };

        public XEP_MemberDataFromSetupEmdFile() : base("MemberData") {
        }

        /// <summary>
        /// Reads Concrete/MemberType as an integer; there is no fallback if the element is missing.
        /// </summary>
        public int GetMemberType() {
            var memberData = GetElement( DocumentRoot, m_keyConcreteName );

            var memberTypeElem = GetElement( memberData, "MemberType" );
            var memberType = memberTypeElem.GetAttribute( "NoNameAttribut" ).GetIntValue();

            return memberType;
        }

        /// <summary>
        /// The material reference is read before the null check below, so it is set even when no
        /// Longitudinal element exists.
        /// </summary>
        public IXEP_LongitudinalIO GetLongitudinal(string memberTypeName) {
            var longitudinal = XEP_EmdFactory.CreateLongitudinalIO();

            longitudinal.RefMaterial = GetLongitudinalMaterialRef(memberTypeName);

            // GetLongitudinalElem may return null, for example for BeamSlab. In that case the
            // longitudinal object is returned without items, as SetLongitudinal also skips it.
            var longitudinalElem = GetLongitudinalElem(memberTypeName);
            if (longitudinalElem == null) {
                return longitudinal;
            }
            var longiElements = longitudinalElem.Elements;

            // Each child of Longitudinal becomes one item, in the order the children are listed,
            // with its element name copied as the item name.
            foreach (var longiItemElem in longiElements) {
                var longiItem = XEP_EmdFactory.CreateLongitudinalItemIO();

                longiItem.Name = longiItemElem.Name;
                // Cover and TypeOfCover both come from the item's "Cover" child, read once as a
                // double and once as an int, each with its own fallback when reading fails.
                longiItem.Cover = GetCoverValue( longiItemElem );
                longiItem.TypeOfCover = GetTypeOfCoverValue( longiItemElem );
                longitudinal.LongItems.Add(longiItem);
            }
            return longitudinal;
        }

        /// <summary>
        /// Writes each item as its own child of Longitudinal, keyed by the item name; items already
        /// in the document under other names are left untouched.
        /// </summary>
        public void SetLongitudinal(IXEP_LongitudinalIO longitudinalIO, string memberTypeName) {
            IXEP_EmdElement longitudinalElem = GetLongitudinalElem(memberTypeName);
            if (longitudinalElem == null) {
                //For Beam slab, We don't have the data
                return;
            }

            foreach (var longiItemIO in longitudinalIO.LongItems) {
                // Existing elements with this name are removed before the new one is saved, so
                // repeated saves of the same item do not leave stale copies of that name beside
                // it.
                RemoveElements(longitudinalElem, longiItemIO.Name);

                var longiItemData = XEP_EmdFactory.CreateEmdLongitudinalItemData();
                // The factory data object converts the IO item into an EMD element; its Name is
                // then used as the key under which it is saved.
                IXEP_EmdElement longiItemElem = longiItemData.CreateEmdElement(longiItemIO);

                SaveElement(longitudinalElem, longiItemElem, longiItemElem.Name);
            }
        }

        /// <summary>
        /// Reads the Beam stirrups angle, returning 0.0 when the Angle child is absent instead of
        /// failing.
        /// </summary>
        public double GetBeamStirrupsAlpha() {
            var stirrupsElem = GetStirrupsElem("Beam");
            var angleElem = GetElementNull( stirrupsElem, "Angle" );

            if (angleElem == null) {
                return 0.0;
            }
            return angleElem.GetAttribute("NoNameAttribut").GetDoubleValue();
        }

        /// <summary>
        /// Unlike GetBeamStirrupsAlpha, each value here is required: Enumerable.First throws
        /// InvalidOperationException when no child carries the requested name.
        /// </summary>
        public IXEP_StirrupsIO GetStirrups(string memberTypeName) {
            var stirrupsIO = XEP_EmdFactory.CreateStirrupsIO();

            // GetStirrupsElem runs before the material reference is read, so for "BeamSlab" it is
            // GetStirrupsElem that makes the XEP_Exceptions.Throw call.
            IList<IXEP_EmdElement> elements = GetStirrupsElem(memberTypeName).Elements;

            stirrupsIO.RefMaterial = GetStirrupsMaterialRef(memberTypeName);
            stirrupsIO.Diameter = elements.First( el => el.Name == "Diameter" ).GetAttribute("NoNameAttribut").GetDoubleValue();
            stirrupsIO.NumOfCuts = elements.First( el => el.Name == "NumberOfCuts").GetAttribute("NoNameAttribut").GetIntValue();
            stirrupsIO.Angle = elements.First(el => el.Name == "Angle").GetAttribute("NoNameAttribut").GetDoubleValue();

            return stirrupsIO;
        }

        public string GetStirrupsMaterialRef(string memberTypeName) {;
                        
            // "BeamSlab" has no stirrups data in this document, so the call is handed to
            // XEP_Exceptions.Throw with an ArgumentException before any lookup.
            if (memberTypeName == "BeamSlab") {
                XEP_Exceptions.Throw<ArgumentException>( "There is no stirrups material element in MemberDataFromSetup.emd for BeamSlab!"); 
            }
            var stirrupsElem = GetStirrupsElem(memberTypeName);
            var matElem = GetElementNull( stirrupsElem, "@Material" );

            if (matElem == null) {
                return null;
            }
            
            var materialRef = matElem.GetAttribute("NoNameAttribut").Value;
            return materialRef;
        }

        public string GetLongitudinalMaterialRef(string memberTypeName) {

            var longitudinalElem = GetLongitudinalElem(memberTypeName);
            var matElem = GetElementNull( longitudinalElem, "@Material" );
            if (matElem == null) {
                return null;
            }
            var materialRef = matElem.GetAttribute("NoNameAttribut").Value;
            return materialRef;
        }

        /// <summary>
        /// Picks one CorrosionAttack element under Defaults/MinCover and reads its five exposure
        /// values. The choice depends on the column and upper flags and on the DifferentSurfaces
        /// element.
        /// </summary>
        public IXEP_CorrosionAttack GetCorrosionAttack(bool column = false, bool upper = false) {
            
            var concrete = GetElement(DocumentRoot, m_keyConcreteName);
            var memberData = GetElementNull( concrete, "Defaults" );
            var minCover = GetElementNull( memberData, "MinCover" ); 

            var lower = GetElementNull( minCover, "Lower" );
            var upp = GetElementNull( minCover, "Upper" );
            var main = GetElementNull( minCover, "Main" );

            var corrosionLower = GetElementNull( lower, "CorrosionAttack" );  
            var corrosionUpper = GetElementNull( upp, "CorrosionAttack" );
            var corrosionMain = GetElementNull( main, "CorrosionAttack" );
            var corrosion = GetElementNull( minCover, "CorrosionAttack" );

            // Lower is the default choice and is kept whenever no DifferentSurfaces element
            // exists.
            IXEP_EmdElement corrosionElem = corrosionLower;

            var differentSurfacesElem = GetElementNull( minCover, "DifferentSurfaces" );
            // Example: column=false, upper=true, DifferentSurfaces=true and an
            // Upper/CorrosionAttack present selects Upper; with DifferentSurfaces=false the
            // general MinCover/CorrosionAttack wins if present, otherwise Lower stays.
            if (differentSurfacesElem != null) {
                // For columns the Main element takes priority over the DifferentSurfaces flag, but
                // only when Main has a CorrosionAttack child.
                if (column && corrosionMain != null) {
                    corrosionElem = corrosionMain;
                }
                else {
                    bool differentSurfaces = differentSurfacesElem.GetAttribute( "NoNameAttribut" ).GetBoolValue();
                    if (differentSurfaces) {
                        if (upper && corrosionUpper != null) {
                            corrosionElem = corrosionUpper;
                        }
                    }
                    else {
                        if (corrosion != null) {
                            corrosionElem = corrosion;
                        }
                    }
                }
            }

            // The five exposure children are looked up before the null check below, on whichever
            // element was selected.
            var carbonationElem = GetElementNull( corrosionElem, "Carbonation");
            var chloridesElem = GetElementNull( corrosionElem, "Chlorides" );
            var chloridesSeaElem = GetElementNull( corrosionElem, "ChloridesSea");
            var freezeThawElem = GetElementNull( corrosionElem, "FreezeThaw");
            var chemicalElem = GetElementNull( corrosionElem, "Chemical" );

            // With no CorrosionAttack found, the values come from GUID-keyed children of
            // ConcreteECEN23 if that element exists; otherwise a default-constructed
            // XEP_CorrosionAttack is returned.
            if (corrosionElem == null) {
                var concreteECEN23 = GetElementNull(DocumentRoot, "ConcreteECEN23");
                if (concreteECEN23 != null) {
                    var corrosionAtt = new XEP_CorrosionAttack() {
                        Carbonation = GetSafeIntValueForGUID( concreteECEN23, "909C031E-48AB-C406-45A5-E50B9F2853EA" ),
                        Chlorides = GetSafeIntValueForGUID( concreteECEN23, "9831E885-9A56-D09C-D40F-D00C6410CCA7" ),
                        ChloridesFromSea = GetSafeIntValueForGUID( concreteECEN23, "3ED1B2D6-80C2-30E2-A781-B27AB484ED8A" ),
                        FreezeThaw = GetSafeIntValueForGUID( concreteECEN23, "057AEB54-BDE5-EAEF-CB0C-70D28EAABCBF" ),
                        Chemical = GetSafeIntValueForGUID( concreteECEN23, "F377FD50-0E78-1EC6-7499-00B6D5A425A7")
                    };

                    return corrosionAtt;
                }
                return new XEP_CorrosionAttack();
            }
            else {
                // On this path each of the five children must be present, and each is read as an
                // integer from its "NoNameAttribut" attribute.
                var corrosionAtt = new XEP_CorrosionAttack() {
                    Carbonation = carbonationElem.GetAttribute( "NoNameAttribut" ).GetIntValue(),
                    Chlorides = chloridesElem.GetAttribute( "NoNameAttribut" ).GetIntValue(),
                    ChloridesFromSea = chloridesSeaElem.GetAttribute( "NoNameAttribut" ).GetIntValue(),
                    FreezeThaw = freezeThawElem.GetAttribute( "NoNameAttribut" ).GetIntValue(),
                    Chemical = chemicalElem.GetAttribute( "NoNameAttribut" ).GetIntValue()
                };

                return corrosionAtt;
            }
        }

        /// <summary>
        /// Reads Defaults/Concreting, returning a default-constructed XEP_Concreting when that
        /// element is absent. When it exists, both of its children are read.
        /// </summary>
        public IXEP_Concreting GetConcreting() {
            var concrete = GetElement( DocumentRoot, m_keyConcreteName );
            var defaults = GetElementNull( concrete, "Defaults" );
            var concreting = GetElementNull(defaults, "Concreting");
            if (concreting == null)
            {
                return new XEP_Concreting();
            }
            var horizontal = GetElementNull( concreting, "HorizontalConcreting" );
            var surface = GetElementNull( concreting, "SurfaceOfConcreting" );

            var concretingData = new XEP_Concreting();
            // Horizontal is read as a bool and Surface as an int, each from the "NoNameAttribut"
            // attribute of its child.
            concretingData.Horizontal = horizontal.GetAttribute( "NoNameAttribut" ).GetBoolValue();
            concretingData.Surface = surface.GetAttribute( "NoNameAttribut" ).GetIntValue();
            return concretingData;
        }

        /// <summary>
        /// Reads four creep settings from Solver/General/Creep; the child names include Greek
        /// letters and must match the document exactly.
        /// </summary>
        public IXEP_CreepSetupData GetCreepSetupData() {
            var concrete = GetElement( DocumentRoot, m_keyConcreteName );
            var solver = GetElementNull( concrete, "Solver" );
            var general = GetElementNull( solver, "General" );
            var creep = GetElementNull( general, "Creep" );

            var typePhi = GetElementNull( creep, "Typeφ" );
            var phi = GetElementNull( creep, "φ" );
            var rh = GetElementNull( creep, "RH" );
            var t0 = GetElementNull( creep, "t0" );

            var creepData = new XEP_CreepSetupData();
            
            // TypePhi is read as an integer; Phi, RH and t0 are read as doubles.
            creepData.TypePhi = typePhi.GetAttribute( "NoNameAttribut" ).GetIntValue();    
            creepData.Phi = phi.GetAttribute( "NoNameAttribut" ).GetDoubleValue(); 
            creepData.RH = rh.GetAttribute( "NoNameAttribut" ).GetDoubleValue();
            creepData.T0 = t0.GetAttribute( "NoNameAttribut" ).GetDoubleValue();

            return creepData;
        }

        /// <summary>
        /// Reads Defaults/MinCover/DesignWorkingLife as an integer, the same MinCover element used
        /// by GetCorrosionAttack.
        /// </summary>
        public int GetDesignWorkingLife()
        {
            var concrete = GetElement( DocumentRoot, m_keyConcreteName );
            var memberData = GetElementNull( concrete, "Defaults" );

            var minCover = GetElementNull( memberData, "MinCover" );
            var designWorkingLife = GetElementNull(minCover, "DesignWorkingLife");
            return designWorkingLife.GetAttribute("NoNameAttribut").GetIntValue();
        }

        /// <summary>
        /// Two layouts are supported. When ConcreteECEN23 exists, every value is fetched by GUID
        /// with 0, 0.0 or false as the fallback. Otherwise a smaller set is read by element name
        /// from Solver. Properties not assigned in a branch keep whatever
        /// XEP_MemberDataFromSetupData initialises them to.
        /// </summary>
        public IXEP_MemberDataFromSetupData GetMemberDataFromSetupData() {
            var concreteECEN23 = GetElementNull( DocumentRoot, "ConcreteECEN23" );
            if (concreteECEN23 != null) {
                // The GUID keys are used exactly as written; each one names a child whose "Value"
                // element must hold exactly one attribute to be read.
                var concrete = new XEP_MemberDataFromSetupData() {

                    IntDiagramMethod = GetSafeIntValueForGUID( concreteECEN23, "F6035059-E024-9E91-5556-65F42EEC42FC" ),
                    RelativeHumidity = GetSafeDoubleValueForGUID( concreteECEN23, "AA588DA8-91D6-45D8-A51C-B0B05189F8A4" ),
                    CurvatureFactorCAroundYAxis = GetSafeIntValueForGUID( concreteECEN23, "F6D02FFF-DFC2-4D5B-ABA5-39D8A791DF48" ),
                    CurvatureFactorCAroundZAxis = GetSafeIntValueForGUID( concreteECEN23, "8DB194DD-F8B8-426C-BF6B-89A39A61BE80" ),
                    CurvatureFactorCAroundYAxisValue = GetSafeIntValueForGUID( concreteECEN23, "0958B6C0-A2CE-491C-AEFF-278570A31838" ),
                    CurvatureFactorCAroundZAxisValue = GetSafeIntValueForGUID( concreteECEN23, "0EA5A305-1BF6-41D1-9CAE-C2787C3D9B3C" ),
                    IsolatedMember = GetSafeBoolValueForGUID( concreteECEN23, "DF5072C6-44D0-4C85-9890-597A32513F8C" ),
                    GeometricImperfectionULS = GetSafeBoolValueForGUID( concreteECEN23, "2580A9E6-91F2-4FEB-B830-9409BACD8E4C" ),
                    GeometricImperfectionSLS = GetSafeBoolValueForGUID( concreteECEN23, "CB9F3DE7-53B3-4A5A-94EB-ABF042F456E6" ),
                    BoolMinimumEccentricity = GetSafeBoolValueForGUID( concreteECEN23, "9AA5297C-73ED-4A8D-ACEF-FE2F1AD7A6EE" ),
                    MethodOfAnalysis2ndOrderEffect = GetSafeIntValueForGUID( concreteECEN23, "89DF2844-5E5E-4BD4-84E7-C3A39B2E7F46" ),
                    TypeInputOfCreepCoefficient = GetSafeIntValueForGUID( concreteECEN23, "D19E2B8F-BCFA-430B-97B0-9FD7FA8549B2" ),
                    UserCreepCoefficient = GetSafeDoubleValueForGUID( concreteECEN23, "787A4950-593E-4678-BB93-93DF85BAE32A" ),
                    AgeOfConcreteAtLoading = GetSafeDoubleValueForGUID( concreteECEN23, "34E55DDB-C432-4222-AACE-CBF493B5381E" ),
                    AgeOfConcreteAtTheMomentConsidered = GetSafeDoubleValueForGUID( concreteECEN23, "737411FF-3F93-467B-A001-BDFFA211F6F3" ),
                    TypeShrinkageStrain = GetSafeIntValueForGUID( concreteECEN23, "7BD88DC7-9664-4437-B37D-31D419B3E3B9" ),
                    ConcreteAgeDrying = GetSafeDoubleValueForGUID( concreteECEN23, "7A8295F1-15C8-4D33-ABC2-B1D12B591CD0" ),
                    UserShrinkageStrain = GetSafeDoubleValueForGUID( concreteECEN23, "0E4FF5E8-71C4-4BAD-A519-862EA691FC4B" ),

                    Theta = GetSafeDoubleValueForGUID( concreteECEN23, "7EDF58A1-0A70-0844-906C-9FB69593423A" ),
                    CminDur = GetSafeDoubleValueForGUID( concreteECEN23, "5C233973-E202-4019-B9A0-FAC102242217" ),
                    TensileStrength = GetSafeIntValueForGUID( concreteECEN23, "BE9DC4ED-E97D-B239-FC50-8277787C99AD" ),
                    IncreaseLimitStressByTransReinf = GetSafeBoolValueForGUID( concreteECEN23, "B50C7707-7837-458E-A226-CC774C122895" ),
                };

                return concrete;
            }
            else {
                // This lookup uses m_keyConcreteName, so any of the alternative root names
                // resolves here.
                var concrete = GetElement( DocumentRoot, m_keyConcreteName );
                var solver = GetElementNull( concrete, "Solver" );

                // Theta comes from Solver/Shear/θ, and the compression strut angle from
                // Shear/ShearBetweenWebAndFlanges/AngleOfCompressionStrut; both are read as
                // doubles.
                var shear = GetElementNull( solver, "Shear" );
                var thetaElem = GetElementNull( shear, "θ" );
                var theta = thetaElem.GetAttribute( "NoNameAttribut" ).GetDoubleValue();
                var shearBetweenWebAndFlanges = GetElementNull( shear, "ShearBetweenWebAndFlanges" );
                var compressionStrutsElem = GetElementNull( shearBetweenWebAndFlanges, "AngleOfCompressionStrut" );
                var angleOfCompressionStrut = compressionStrutsElem.GetAttribute( "NoNameAttribut" ).GetDoubleValue();

                // On this path the integration diagram method fills Method, whereas the ECEN23
                // path fills IntDiagramMethod instead.
                var intDiagram = GetElementNull( solver, "IntDiagram" );
                var methodElem = GetElementNull( intDiagram, "Method" );
                var method = methodElem.GetAttribute( "NoNameAttribut" ).GetIntValue();

                var crackingForces = GetElementNull( solver, "CrackingForces" );
                var typeStrengthForCrackingForcesElem = GetElementNull( crackingForces, "TypeStrengthForCrackingForces" );
                var typeStrengthForCrackingForces = typeStrengthForCrackingForcesElem.GetAttribute( "NoNameAttribut" ).GetIntValue();

                // Both deflection limits are read as integers from Solver/Deflections.
                var deflection = GetElementNull( solver, "Deflections" );
                var maxTotalDeflection1D = GetElementNull( deflection, "MaxTotalDeflection1D" );
                var maxTotalDeflectionValue1D = maxTotalDeflection1D.GetAttribute( "NoNameAttribut" ).GetIntValue();
                var maxAdditionalDeflection1D = GetElementNull( deflection, "MaxAdditionalDeflection1D" );
                var maxAdditionalDeflectionValue1D = maxAdditionalDeflection1D.GetAttribute( "NoNameAttribut" ).GetIntValue();

                
                var memberData = new XEP_MemberDataFromSetupData() {
                    Theta = theta,
                    AngleOfCompressionStrut = angleOfCompressionStrut,
                    Method = method,
                    TypeStrengthForCrackingForces = typeStrengthForCrackingForces,
                    MaxTotalDeflection1D = maxTotalDeflectionValue1D,
                    MaxAdditionalDeflection1D = maxAdditionalDeflectionValue1D
                };

                return memberData;
            }
        }

        /// <summary>
        /// Any exception while finding or parsing the Cover value is swallowed, so an item without
        /// a usable Cover gets the fixed fallback below.
        /// </summary>
        private double GetCoverValue(IXEP_EmdElement longiItemElem ) {
            try {
                var cover = GetElement(longiItemElem, "Cover");
                return cover.GetAttribute("NoNameAttribut").GetDoubleValue();
            }
            catch (Exception) {
            }
            // Fallback cover returned whenever the lookup or parse above fails.
            return 0.03;
        }

        /// <summary>
        /// Reads the same "Cover" child as GetCoverValue but as an integer; any failure yields 0.
        /// </summary>
        private int GetTypeOfCoverValue(IXEP_EmdElement longiItemElem ) {
            try {
                var cover = GetElement( longiItemElem, "Cover" );
                return cover.GetAttribute( "NoNameAttribut" ).GetIntValue();
            }
            catch (Exception) {
            }
            return 0;
        }

        /// <summary>
        /// The concrete root, Defaults and Reinforcement are fetched with GetElement, while the
        /// member and Stirrups levels use GetElementNull, whose result can be null for a member
        /// type without stirrups.
        /// </summary>
        private IXEP_EmdElement GetStirrupsElem( string memberTypeName ) {;
            if (memberTypeName == "BeamSlab") {
                XEP_Exceptions.Throw<ArgumentException>( "There is no stirrups element in MemberDataFromSetup.emd for BeamSlab!" );
            }
            
            var concrete = GetElement(DocumentRoot, m_keyConcreteName);
            var defaults = GetElement(concrete, "Defaults");
            var reinforcement = GetElement( defaults, "Reinforcement" );
            var memberElem = GetElementNull( reinforcement, memberTypeName  );
            var stirrupsElem = GetElementNull( memberElem, "Stirrups" );

            return stirrupsElem;
        }

        /// <summary>
        /// Returns Defaults/Reinforcement/&lt;memberTypeName&gt;, using GetElementNull below the
        /// concrete root; GetLongitudinalElem builds on this result.
        /// </summary>
        private IXEP_EmdElement GetMemberElem( string memberTypeName ) {
            
            var concrete = GetElement( DocumentRoot, m_keyConcreteName );
            var memberData = GetElementNull( concrete, "Defaults" );
            var reinforcement = GetElementNull( memberData, "Reinforcement" );
            var memberElem = GetElementNull( reinforcement, memberTypeName );

            return memberElem;
        }

        /// <summary>
        /// Child "Longitudinal" of the member element; GetLongitudinal and SetLongitudinal treat a
        /// null result as "no longitudinal data".
        /// </summary>
        private IXEP_EmdElement GetLongitudinalElem( string memberTypeName ) {
              var memberElem = GetMemberElem( memberTypeName );
              var longitudinalElem = GetElementNull( memberElem, "Longitudinal" );

              return longitudinalElem;
        }

        /// <summary>
        /// Reads elem/&lt;key&gt;/Value and returns its single attribute as an int. It returns 0
        /// when elem, the GUID child or Value is null, or when Value has other than one attribute.
        /// Example: a Value element with two attributes gives 0.
        /// </summary>
        private int GetSafeIntValueForGUID( IXEP_EmdElement elem, string key ) {
            if (elem == null) {
                return 0;
            }

            var guidElem = GetElement( elem, key );
            if (guidElem == null) {
                return 0;
            }

            var valueElement = GetElement( guidElem, "Value" );
            if (valueElement == null) {
                return 0;
            }

            if (valueElement.AttHelp.Count != 1) {
                return 0;
            }

            return valueElement.AttHelp[0].GetIntValue();
        }

        /// <summary>
        /// Same lookup as GetSafeIntValueForGUID, returning the single attribute as a double, with
        /// 0.0 on each of the same fallback cases.
        /// </summary>
        private double GetSafeDoubleValueForGUID( IXEP_EmdElement elem, string key ) {
            if (elem == null) {
                return 0.0;
            }

            var guidElem = GetElement( elem, key );
            if (guidElem == null) {
                return 0.0;
            }

            var valueElement = GetElement( guidElem, "Value" );
            if (valueElement == null) {
                return 0.0;
            }

            if (valueElement.AttHelp.Count != 1) {
                return 0.0;
            }

            return valueElement.AttHelp[0].GetDoubleValue();
        }

        /// <summary>
        /// Same lookup as GetSafeIntValueForGUID, returning the single attribute as a bool, with
        /// false on each of the same fallback cases.
        /// </summary>
        private bool GetSafeBoolValueForGUID( IXEP_EmdElement elem, string key ) {
            if (elem == null) {
                return false;
            }

            var guidElem = GetElement( elem, key );
            if (guidElem == null) {
                return false;
            }

            var valueElement = GetElement( guidElem, "Value" );
            if (valueElement == null) {
                return false;
            }

            if (valueElement.AttHelp.Count != 1) {
                return false;
            }

            return valueElement.AttHelp[0].GetBoolValue();
        }
    }
}
