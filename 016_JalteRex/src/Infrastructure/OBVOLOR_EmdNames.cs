/*
 * Defines one static class of public string constants that name the nodes, attributes and fixed
 * values of a structured data format for a structural model. The groups cover members, loads,
 * internal forces and deformations, cross-section geometry, construction stages, reinforcement and
 * stirrups, materials, tendons, check settings, code coefficients, buckling and camber data, load
 * case lists and units. The class holds no state, has no methods and needs no call order; other
 * code reads a key by its field name. Every field is const, so its value is copied into each
 * caller at compile time. Many fields share one value, so at run time a key is known only by its
 * string, never by which field supplied it.
 */
using System;

namespace JalteRex.Infrastructure
{
    /// <summary>
    /// XML建筑的名字定义
    /// </summary>
    public static class OBVOLOR_EmdNames
    {
        /// <summary>
        /// A const value is compiled into each calling assembly, so changing a value here reaches
        /// only code rebuilt against this file. Data already written with the old string also stops
        /// matching the new one.
        /// </summary>
        public const string c_keyIO = "IO";    //输出端的根节点
        //通用
        public const string c_keyID = "ID";
        /// <summary>
        /// "Dx" differs from c_keyStirrupDX ("DX") only in letter case. Ordinary .NET string
        /// equality is case-sensitive, so the two never match each other.
        /// </summary>
        public const string c_keyDx = "Dx";
        //构件
        public const string c_keyMember = "Member";
        public const string c_keySection = "Section";
        public const string c_keyLength = "Length";
        public const string c_keyMaterial = "Material";
        /// <summary>
        /// "Type" is also the value of c_keyLoadType and c_keyListOfLoadCasesType.
        /// </summary>
        public const string c_keyType = "Type";
        public const string c_keyMemberData = "MemberData";
        public const string c_keyRefMaterial = "@Material";
        /// <summary>
        /// The value is exactly "NoNameAttribut", letter for letter. c_keyIsPhasedAttr holds the
        /// same string, and stored data must use this spelling to be found.
        /// </summary>
        public const string c_keyNoNameAttribute = "NoNameAttribut";
        public const string c_keyGeneral = "General";
        public const string c_keyIsPrismatic = "IsPrismatic";
        public const string c_keyMemberInfoRoot = "Member";
        /// <summary>
        /// "Name" is reused by c_KeyConStagesName, c_keyFreebarStirrupName, c_keyMaterialName and
        /// c_keyListOfLoadCasesName.
        /// </summary>
        public const string c_keyMemberInfoName = "Name";
        public const string c_keyMemberInfoIsIntegrationMember = "IsIntegrationMember";

        //Lastfall
        public const string c_keyLoad = "Load";
        /// <summary>
        /// Several load keys repeat general values: c_keyLoadID equals c_keyID and c_keyLoadType
        /// equals c_keyType.
        /// </summary>
        public const string c_keyLoadID = "ID";
        public const string c_keyLoadType = "Type";
        public const string c_keyLoadLimitState = "LimitState";
        public const string c_keyLoadCombiKey = "CombiKey";
        public const string c_keyLoadCombiType = "CombiType";
        public const string c_keyLoadLoadName = "LoadName";
        public const string c_keyLoadActionType = "ActionType";
        public const string c_keyLoadExtremeName = "Extreme";
        /// <summary>
        /// c_keyLoadSubName and c_keyLoadSubFactor both hold "Factor". Const strings can serve as
        /// case labels, but C# rejects a switch with two labels of equal value, so these two fields
        /// cannot both appear as cases in one switch.
        /// </summary>
        public const string c_keyLoadSubName = "Factor";
        /// <summary>
        /// "LC" is also the value of c_keyLC, c_keyListOfLoadCasesTagName and c_keyIFLoadCases.
        /// </summary>
        public const string c_keyLoadSubLC = "LC";
        public const string c_keyLoadSubFactor = "Factor";
        //节点力
        public const string c_keyInternalForces = "InternalForces";
        /// <summary>
        /// This value is spelled "Longterm", while c_keyIFSubCombiLongTerm holds "LongTerm" and
        /// c_keyIFSubCombiLongtermPart holds "LongtermPart". Only an exact case match compares
        /// equal.
        /// </summary>
        public const string c_keyInternalForcesLongterm = "InternalForcesLongterm";
        public const string c_keyInternalForcesID = "ID";
        public const string c_keyInternalForcesN = "N";
        public const string c_keyInternalForcesMy = "My";
        public const string c_keyInternalForcesMz = "Mz";
        public const string c_keyInternalForcesMx = "Mx";
        public const string c_keyInternalForcesVy = "Vy";
        public const string c_keyInternalForcesVz = "Vz";
        public const string c_keyInternalForcesIsCritical = "IsCritical";
        /// <summary>
        /// Some sub-combination values are full words even where the field name shortens them.
        /// c_keyIFSubCombiOnlyPermWoPrestress holds "OnlyPermanentWithoutPrestress", and the two
        /// Diff fields hold "PrimaryPrestressDifference" and "SecondaryPrestressDifference".
        /// </summary>
        public const string c_keyIFSubCombiConstrStage = "ConstrStage";
        public const string c_keyIFSubCombiLongTerm = "LongTerm";
        public const string c_keyIFSubCombiOnlyVariable = "OnlyVariable";
        /// <summary>
        /// "OnlyPermanent" is also the value of c_keyDeformationsOnlyPermanent. Likewise,
        /// "LongtermPart" below is shared with c_keyDeformationsLongtermPart.
        /// </summary>
        public const string c_keyIFSubCombiOnlyPermanent = "OnlyPermanent";
        public const string c_keyIFSubCombiOnlyPermWoPrestress = "OnlyPermanentWithoutPrestress";
        public const string c_keyIFSubCombiOnlySelfWeight = "OnlySelfWeight";
        /// <summary>
        /// "Primary" is the leading part of "PrimaryPrestressDifference", and "Secondary" is the
        /// leading part of "SecondaryPrestressDifference". A prefix or substring test on the
        /// shorter value therefore also matches the longer one; only full equality keeps them
        /// apart.
        /// </summary>
        public const string c_keyIFSubCombiPrimary = "Primary";
        public const string c_keyIFSubCombiSecondary = "Secondary";
        public const string c_keyIFSubCombiPrimaryDiff = "PrimaryPrestressDifference";
        public const string c_keyIFSubCombiSecondaryDiff = "SecondaryPrestressDifference";
        public const string c_keyIFSubCombiInitial = "Initial";
        public const string c_keyIFSubCombiLongtermPart = "LongtermPart";

        //SLS 内力
        public const string c_keySLSInternalForces = "InternalForcesSLS";
        public const string c_keySLSDeformations = "DeformationsSLS";
        public const string c_keySLSRelativeDeformations = "RelativeDeformationsSLS";
        /// <summary>
        /// The short values "Char", "Quasi" and "Freq" also begin later keys such as
        /// c_keyQuasi_X0_XC1 and c_keyFreq_XC2_XC3_XC4, so a StartsWith test on them reaches beyond
        /// these three fields.
        /// </summary>
        public const string c_keyIFSLSCombiCharacteristic = "Char";
        public const string c_keyIFSLSCombiQuasiPermanent = "Quasi";
        public const string c_keyIFSLSCombiFrequent = "Freq";

        public const string c_keyDeformations = "Deformations";
        public const string c_keyDeformationsID = "ID";
        /// <summary>
        /// The six displacement and rotation values, "ux" through "fiz", are all lowercase, unlike
        /// most keys here, so callers must supply them in lowercase to match.
        /// </summary>
        public const string c_keyDeformationsUx = "ux";
        public const string c_keyDeformationsUy = "uy";
        public const string c_keyDeformationsUz = "uz";
        public const string c_keyDeformationsFix = "fix";
        public const string c_keyDeformationsFiy = "fiy";
        public const string c_keyDeformationsFiz = "fiz";
        public const string c_keyDeformationsOnlyPermanent = "OnlyPermanent";
        public const string c_keyDeformationsLongtermPart = "LongtermPart";
        public const string c_keyRelativeDeformations = "RelativeDeformations";
        /// <summary>
        /// The relative values use an underscore, "rel_uy" and "rel_uz", and end with the same text
        /// as c_keyDeformationsUy and c_keyDeformationsUz.
        /// </summary>
        public const string c_keyRelativeDeformationsRelUy = "rel_uy";
        public const string c_keyRelativeDeformationsRelUz = "rel_uz";
        //通用
        public const string c_Value_eConcrete = "eConcrete"; //混凝土
        public const string c_Value_eStrand = "eStrand";
        public const string c_Value_ePlainRoundWire = "ePlainRoundWire";
        public const string c_Value_eDeformedWire = "eDeformedWire";
        public const string c_Value_ePlainRoundBar = "ePlainRoundBar";
        public const string c_Value_eDeformedBar = "eDeformedBar";
        public const string c_Value_eRsteel = "eRsteel";
        public const string c_Value_ZonePosBefore = "Before";
        public const string c_Value_ZonePosCurrent = "Current";
        public const string c_Value_ZonePosAfter = "After";
        /// <summary>
        /// CS
        /// </summary>
        public const string c_keyCrossSection = "CrossSection";
        public const string c_keyGeometry = "Geometry";
        public const string c_keyComponent = "Component";
        public const string c_keyShape = "Shape";
        public const string c_keyPoint = "Point";
        /// <summary>
        /// c_keyPointX and c_keyPointY hold uppercase "X" and "Y", while c_keysmallY and
        /// c_keysmallZ hold lowercase "y" and "z". c_keyBarX and c_keyBarY reuse the uppercase
        /// pair.
        /// </summary>
        public const string c_keyPointX = "X";
        public const string c_keyPointY = "Y";
        public const string c_keysmallY = "y";
        public const string c_keysmallZ = "z";
        public const string c_keyLcs = "LCS";
        public const string c_keyPrincipal = "Principal";
        public const string c_keyFibres = "Fibres";
        public const string c_keyFibre = "Fibre";
        public const string c_keyFlag = "Flag";
        public const string c_keyFormCode = "FormCode";
        /// <summary>
        /// "D" is also the value of c_keyBarD, c_keyStirrupD and c_keyIO_D, and "H" is the same
        /// string as c_keyBucklingH.
        /// </summary>
        public const string c_keyD = "D";
        public const string c_keyB = "B";
        public const string c_keyH = "H";
        /// <summary>
        /// "sh", "th", "s" and "ts" are lowercase, while "Bh" and "Bs" start with an uppercase
        /// letter.
        /// </summary>
        public const string c_keySh = "sh";
        public const string c_keyTh = "th";
        public const string c_keyBh = "Bh";
        public const string c_keyBs = "Bs";
        public const string c_keyS = "s";
        public const string c_keyTs = "ts";
        public const string c_keyChars = "Chars";
        public const string c_keydy = "dy";
        public const string c_keydz = "dz";
        /// <summary>
        /// The stored values have a lowercase 'c' before the letters in the field name: "cYUCS" and
        /// "cZUCS".
        /// </summary>
        public const string c_keyYUCS = "cYUCS";
        public const string c_keyZUCS = "cZUCS";
        public const string c_keyAlpha = "alpha";

        //施工阶段
        public const string c_keyPresenceInStages = "PresenceInStages";
        public const string c_keyPresenceInStage = "PresenceInStage";
        public const string c_keyRefConStages = "@ConStages";
        public const string c_keyConStageNo = "ConStageNo";
        public const string c_keyIsPhased = "IsPhased";
        /// <summary>
        /// Shares its "NoNameAttribut" value with c_keyNoNameAttribute.
        /// </summary>
        public const string c_keyIsPhasedAttr = "NoNameAttribut";

        public const string c_keyStageRemoving = "StageRemoving";   // 拆除施工阶段(0/1)
        public const string c_keyAgeOfConcreteInStage = "Age";  //施工阶段中的混凝土龄期
        public const string c_keyConStages = "ConStages";
        /// <summary>
        /// The c_KeyConStages fields have an uppercase K in their C# names only. Their stored
        /// values are plain words such as "Name" and "Time".
        /// </summary>
        public const string c_KeyConStagesName = "Name";
        public const string c_KeyConStagesDescription = "Description";
        public const string c_KeyConStagesLastPhase = "LastPhase";
        /// <summary>
        /// "Prestressing" is also the value of c_keyPrestressing.
        /// </summary>
        public const string c_KeyConStagesPrestressing = "Prestressing";
        public const string c_KeyConStagesMatModifGroup = "MatModifGroup";
        /// <summary>
        /// "Time" is also the value of c_keyListOfLoadCasesTime.
        /// </summary>
        public const string c_KeyConStagesTime = "Time";

        public const string c_keyPrestressLC = "PrestressLC";
        public const string c_keyReinforcement = "Reinforcement";
        public const string c_typeOfReinforcement = "TypeOfReinforcement";
        public const string c_keyBar = "Bar";
        public const string c_keyBarX = "X";
        public const string c_keyBarY = "Y";
        public const string c_keyBarD = "D";
        public const string c_keyBarComponentID = "ComponentID";
        public const string c_keyBarMaterial = "Material";
        public const string c_keyBarIsActive = "IsActive";
        public const string c_keyBarIsDetailing = "IsDetailing";
        public const string c_keyBarIsTorsion = "IsTorsion";
        /// <summary>
        /// Holds "Section", the same value as c_keySection. The next key stores "BarsPrismatic",
        /// which differs from c_keyIsPrismatic ("IsPrismatic").
        /// </summary>
        public const string c_keyReinforcementSection = "Section";
        public const string c_keyReinforcementBarIsPrismatic = "BarsPrismatic";

        public const string c_keyFreebarStirrup = "FreebarStirrup";
        public const string c_keyFreebarStirrupName = "Name";
        //剪切区间
        public const string c_keyStirrupZone = "StirrupZone";
        public const string c_keyStirrupZoneID = "ID";
        public const string c_keyStirrupZoneMaterial = "Material";
        public const string c_keyStirrupZoneZoneBeg = "ZoneBeg";
        public const string c_keyStirrupZoneZoneEnd = "ZoneEnd";
        public const string c_keyStirrupZoneIsAutoCutsCalc = "IsAutoCutsCalc";
        public const string c_keyStirrupZoneNumCutUser = "NumCutUser";
        public const string c_keyStirrupZonePosition = "Position";
        /// <summary>
        /// The Greek letter in "Coeff_ϕ_m" is the same character used in c_keyϕ_m_min and
        /// c_keyϕ_min. It is a different character from the one in c_keyTypePhi and c_keyPhi, even
        /// though both print as phi, so a value typed with the other form will not compare equal.
        /// </summary>
        public const string c_keyStirrupZoneCoef = "Coeff_ϕ_m";

        public const string c_keyStirrup = "Stirrup";
        public const string c_keyStirrupZoneShape = "StirrupZoneShape";
        public const string c_keyStirrupBranch = "Branch";

        /// <summary>
        /// "IsActive", "IsDetailing" and "IsTorsion" are the same strings as the matching c_keyBar
        /// fields, and "IsActive" also equals c_keyIsActive.
        /// </summary>
        public const string c_keyStirrupIsActive = "IsActive";
        public const string c_keyStirrupIsDetailing = "IsDetailing";
        public const string c_keyStirrupIsTorsion = "IsTorsion";
        /// <summary>
        /// "DX" is uppercase in both letters, unlike c_keyDx ("Dx"). "DsL", "DsR" and "Dss" differ
        /// from one another only after the shared "Ds".
        /// </summary>
        public const string c_keyStirrupDX = "DX";
        public const string c_keyStirrupD = "D";
        public const string c_keyStirrupMultiply = "Multiply";
        public const string c_keyStirrupDsL = "DsL";
        public const string c_keyStirrupDsR = "DsR";
        public const string c_keyStirrupDss = "Dss";
        public const string c_keyStirrupPoint = "Point";

        /// <summary>
        /// "CS" is a separate key from c_keyCrossSection ("CrossSection"). c_keyIOBeam reuses the
        /// value of c_keyBeam, c_keyIO_D equals c_keyD, and c_keyIO_Angle equals c_keyAngle.
        /// </summary>
        public const string c_keyIOCS = "CS";
        public const string c_keyIOBeam = "Beam";
        public const string c_keyIOStirrupChars = "StirrupChars";
        public const string c_keyIO_D = "D";
        public const string c_keyIO_ss = "ss";
        public const string c_keyIO_Angle = "Angle";
        public const string c_keyIO_Ns = "Ns";
        /// <summary>
        /// The value is plural, "SectionChecks", and the SLS and ULS sub-keys are uppercase
        /// three-letter strings.
        /// </summary>
        public const string c_keySectionCheck = "SectionChecks";
        public const string c_keySectionCheckSLS = "SLS";
        public const string c_keySectionCheckULS = "ULS";
        public const string c_keyIsActive = "IsActive";
        /// <summary>
        /// Each check flag value begins with "Check", and many later keys such as
        /// c_keyCheckMinBarDistance do too, so prefix matching on "Check" does not single any of
        /// them out.
        /// </summary>
        public const string c_keyCheckStressLimitation = "CheckStressLimitation";
        public const string c_keyCheckCrackWidth = "CheckCrackWidth";
        public const string c_keyCheckDeflection = "CheckDeflection";
        public const string c_keyCheckCapacityResponse = "CheckCapacityResponse";
        public const string c_keyCheckCapacityDiagram = "CheckCapacityDiagram";
        public const string c_keyCheckShearAndTorsion = "CheckShearAndTorsion";
        public const string c_keyCheckDetailingProvision = "CheckDetailingProvision";

        //FrmGlobalDataSettings
        public const string c_keyConcrete = "Concrete";
        /// <summary>
        /// "ConcreteSIA" and "ConcreteECEN23" both start with the value of c_keyConcrete, so only
        /// full equality tells the three apart.
        /// </summary>
        public const string c_keyConcreteSIA = "ConcreteSIA";
        public const string c_keyConcreteECEN23 = "ConcreteECEN23";
        public const string c_keyMemberType = "MemberType";
        public const string c_keyDefaults = "Defaults";
        public const string c_keySolver = "Solver";
        public const string c_keyCreep = "Creep";
        /// <summary>
        /// "Typeφ" and "φ" contain a non-ASCII Greek letter. Any writer and reader must use an
        /// encoding that keeps it, such as UTF-8, or the key will no longer match. The same holds
        /// for every later key with Greek letters or arrows.
        /// </summary>
        public const string c_keyTypePhi = "Typeφ";
        public const string c_keyPhi = "φ";
        public const string c_keyRH = "RH";
        /// <summary>
        /// "t0" starts with a lowercase t.
        /// </summary>
        public const string c_keyT0 = "t0";
        public const string c_keyDesignWorkingLife = "DesignWorkingLife";

        public const string c_keyMaterials = "Materials";
        public const string c_keyLongitudinal = "Longitudinal";
        public const string c_keyLongitudinalMaterial = "@Material";
        /// <summary>
        /// "Upper", "Lower" and "Main" here are the same strings as c_keyCorrosionUpper,
        /// c_keyCorrosionLower and c_keyCorrosionMain.
        /// </summary>
        public const string c_keyLongitudinalUpper = "Upper";
        public const string c_keyLongitudinalLower = "Lower";
        public const string c_keyLongitudinalSide = "Side";
        public const string c_keyLongitudinalMain = "Main";
        public const string c_keyLongitudinalCover = "Cover";
        public const string c_keyLongitudinalTypeOfCover = "TypeOfCover";
        public const string c_keyLongitudinalDiameter = "Diameter";

        /// <summary>
        /// "Beam" equals c_keyIOBeam. It is also the leading part of "BeamSlab" and of the later
        /// "BeamMapping", "BeamSectionID" and "BeamInSection".
        /// </summary>
        public const string c_keyBeam = "Beam";
        public const string c_keyBeamSlab = "BeamSlab";
        public const string c_keyColumn = "Column";

        public const string c_keyStirrups = "Stirrups";
        public const string c_keyStirrupsMaterial = "@Material";
        public const string c_keyStirrupsDiameter = "Diameter";
        /// <summary>
        /// "Angle" is also the value of c_keyIO_Angle.
        /// </summary>
        public const string c_keyAngle = "Angle";
        public const string c_keyNumberOfCuts = "NumberOfCuts";
        /// <summary>
        /// Although these field names contain Corrosion, the stored values carry no such prefix:
        /// "MinCover", "DifferentSurfaces", "Lower", "Upper" and "Main".
        /// </summary>
        public const string c_keyCorrosionMinCover = "MinCover";
        public const string c_keyDifferentSurfacesMinCover = "DifferentSurfaces";
        public const string c_keyCorrosionLower = "Lower";
        public const string c_keyCorrosionUpper = "Upper";
        public const string c_keyCorrosionMain = "Main";
        /// <summary>
        /// "ChloridesSea" begins with "Chlorides", so a prefix test on the shorter value also finds
        /// it.
        /// </summary>
        public const string c_keyCorrosionAttack = "CorrosionAttack";
        public const string c_keyCorrosionCarbonation = "Carbonation";
        public const string c_keyCorrosionChlorides = "Chlorides";
        public const string c_keyCorrosionChloridesSea = "ChloridesSea";
        public const string c_keyCorrosionFreezeThaw = "FreezeThaw";
        public const string c_keyCorrosionChemical = "Chemical";

        public const string c_keyConcreting = "Concreting";
        /// <summary>
        /// The word order in the values is "HorizontalConcreting" and "SurfaceOfConcreting", the
        /// reverse of the field names.
        /// </summary>
        public const string c_keyConcretingHorizontal = "HorizontalConcreting";
        public const string c_keyConcretingSurface = "SurfaceOfConcreting";

        #region 材料-属性
        /// <summary>
        /// 试件名
        /// </summary>
        public const string c_keyMaterialName = "Name";
        /// <summary>
        /// 材料弹性模量
        /// </summary>
        public const string c_keyMaterialE = "E";
        /// <summary>
        /// 材料剪切模量
        /// </summary>
        public const string c_keyMaterialG = "G";
        /// <summary>
        /// 材料弹性附加模量
        /// </summary>
        public const string c_keyMaterialEs = "Es";
        /// <summary>
        /// 材料形成的模量
        /// </summary>
        public const string c_keyMaterialEcm = "Ecm";
        /// <summary>
        /// 热膨胀系数
        /// </summary>
        public const string c_keyMaterialThermalExpansion = "ThermalExpansion";
        /// <summary>
        /// 单位重量
        /// </summary>
        public const string c_keyMaterialUnitMass = "UnitMass";
        /// <summary>
        /// 泊松比
        /// </summary>
        public const string c_keyMaterialPoisson = "Poisson";
        /// <summary>
        /// 比热容
        /// </summary>
        public const string c_keyMaterialSpecificHeat = "SpecificHeat";
        /// <summary>
        /// 热导率
        /// </summary>
        public const string c_keyMaterialThermalConductivity = "ThermalConductivity";


        /// <summary>
        /// 圆柱体抗压强度
        /// Compressive strength of concrete measured on cylinders h=300mm and d=150mm at age 28 days.
        /// </summary>
        public const string c_keyMaterialfck = "fck";
        /// <summary>
        /// 中值抗拉强度
        /// Mean value of tensile strength.
        /// </summary>
        public const string c_keyMaterialfctm = "fctm";
        /// <summary>
        /// 5%分位数的抗拉强度
        /// 5% quantile of concrete tensile
        /// </summary>
        public const string c_keyMaterialfctk_05 = "fctk_05";
        /// <summary>
        /// 应变
        /// Strain at ultimate compressive strength
        /// </summary>
        public const string c_keyMaterialeps_c2 = "eps_c2";
        /// <summary>
        /// 极限混凝土应变
        /// Ultimate strain in concrete
        /// </summary>
        public const string c_keyMaterialeps_cu2 = "eps_cu2";
        /// <summary>
        /// 应力弹性极限应变
        /// The initial strain of stress hardening or strain hardening
        /// </summary>
        public const string c_keyMaterialeps_c3 = "eps_c3";
        /// <summary>
        /// 混凝土极限应变：指试件从开始加载,到试样破坏时的混凝土应变.
        /// Ultimate strain in concrete of stress hardening or strain hardening
        /// </summary>
        public const string c_keyMaterialeps_cu3 = "eps_cu3";
        /// <summary>
        /// 圆柱体平均抗压强度
        /// Mean compression strength
        /// </summary>
        public const string c_keyMaterialfcm = "fcm";
        /// <summary>
        /// 硅灰
        /// Silica fume
        /// </summary>
        public const string c_keyMaterialSilicaFume = "SilicaFume";
        /// <summary>
        /// 类型ULSDiagra，
        /// ULS relationships concrete parabola-recantular
        /// </summary>
        public const string c_keyMaterialTypeULSDiagram = "TypeULSDiagram";


        /// <summary>
        /// 水泥类型
        /// Cement Types
        /// </summary>
        public const string c_keyMaterialCementClass = "CementClass";
        /// <summary>
        /// 骨料最大颗粒直径
        /// Maximum aggregate size
        /// </summary>
        public const string c_keyMaterialdg = "dg";
        /// <summary>
        /// 骨料最低颗粒直径
        /// The smallest lump diameter
        /// </summary>
        public const string c_keyMaterialStoneDiamLower = "stoneDiamLower";
        /// <summary>
        /// 骨料最高颗粒直径
        /// Maximum lump diameter
        /// </summary>
        public const string c_keyMaterialStoneDiamUpper = "stoneDiamUpper";
        /// <summary>
        /// The value is a single lowercase "n". Because comparisons are case-sensitive, it is
        /// distinct from the uppercase "N" of c_keyInternalForcesN.
        /// </summary>
        public const string c_keyMaterialn = "n";
        /// <summary>
        /// 与5%分位相比的一些关联抗拉强度值
        /// Associated tensile strength value compared to the 5% quantile
        /// </summary>
        public const string c_keyMaterialfctk_95 = "fctk_95";
        /// <summary>
        /// 骨料类型
        /// 基于上述骨料的类型分为石灰岩、砂岩、花岗岩或玄武岩；默认为石灰岩。
        /// 基于用户输入的热膨胀系数，可以从下拉列表中选择“自定义”。
        /// </summary>
        public const string c_keyMaterialTypeOfAggregate = "TypeOfAggregate";



        /// <summary>
        /// "BarSurface" is a separate key from c_keyMaterialSurfaceChar ("SurfaceChar").
        /// </summary>
        public const string c_keyMaterialIndependentG = "IndependentG";
        public const string c_keyMaterialLogDecrement = "LogDecrement";
        public const string c_keyMaterialBarSurface = "BarSurface";

        /// <summary>
        /// 指定的屈服强度
        /// The specified yield strength
        /// </summary>
        public const string c_keyMaterial_fyk = "fyk";
        /// <summary>
        /// 应变
        /// Strain under max. force
        /// </summary>
        public const string c_keyMaterial_eps_uk = "eps_uk";
        /// <summary>
        /// 韧性系数
        /// </summary>
        public const string c_keyMaterial_k = "k";
        /// <summary>
        /// 指定的拉伸强度
        /// Specified tensile strength
        /// </summary>
        public const string c_keyMaterial_ftk = "ftk";

        /// <summary>
        /// 等级
        /// </summary>
        public const string c_keyMaterial_Class = "Class";
        /// <summary>
        /// 配筋类型
        /// </summary>
        public const string c_keyMaterialReinforcement_Type = "Reinforcement_Type";


        /// <summary>
        /// 制作
        /// </summary>
        public const string c_keyMaterialFabrication = "Fabrication";
        /// <summary>
        /// 导线数
        /// </summary>
        public const string c_keyMaterialNumberOfWires = "NumberOfWires";
        /// <summary>
        /// 直径
        /// </summary>
        public const string c_keyMaterialDiameter = "Diameter";
        /// <summary>
        /// 面积
        /// Area of one wire
        /// </summary>
        public const string c_keyMaterialArea = "Area";
        /// <summary>
        /// 特征抗拉强度
        /// Characteristic tensile strength
        /// </summary>
        public const string c_keyMaterialfpk = "fpk";
        /// <summary>
        /// 预应力钢在0.1%的初始应变下的特征抗拉强度
        /// Characteristic tensile strength of prestressing steel at initial strain 0,1%
        /// </summary>
        public const string c_keyMaterialfp01k = "fp01k";
        /// <summary>
        /// 预应力钢的应变
        /// Strain at maximum absolute load of prestressing steel wire
        /// </summary>
        public const string c_keyMaterialeps_uk = "eps_uk";
        /// <summary>
        /// Ultimate strain in steel
        /// </summary>
        public const string c_keyMaterialeps_ud = "eps_ud";
        /// <summary>
        /// Surface char
        /// </summary>
        public const string c_keyMaterialSurfaceChar = "SurfaceChar";
        /// <summary>
        /// 制作
        /// </summary>
        public const string c_keyMaterialProduction = "Production";


        /// <summary>
        /// "Concrete_type" joins its words with an underscore and a lowercase t, unlike most keys,
        /// and "t_ref" is lowercase too.
        /// </summary>
        public const string c_keyMaterialConcreteType = "Concrete_type";
        public const string c_keyForConStageName = "ForConStage";
        public const string c_keyMaterialTRef = "t_ref";
        public const string c_keyMaterialCalculateDependentValues = "CalculateDependentValues";

        /// <summary>
        /// 设计抗压强度
        /// The design compressive strength of a rectangular diagram (permanent and transient situations)
        /// </summary>
        public const string c_keyMaterialFcdPerm = "fcd_perm";
        /// <summary>
        /// 设计抗压强度
        /// The design compressive strength of a rectangular diagram (accidental situations)
        /// </summary>
        public const string c_keyMaterialFcdAcc = "fcd_acc";
        /// <summary>
        /// 设计拉伸强度
        /// The design tensile strength (permanent and transient situations)
        /// </summary>
        public const string c_keyMaterialFctdPerm = "fctd_perm";
        /// <summary>
        /// 设计拉伸强度
        /// The design tensile strength (accidental situations)
        /// </summary>
        public const string c_keyMaterialFctdAcc = "fctd_acc";
        /// <summary>
        /// "ec2" and "ecu2" are different strings from the "eps_c2" and "eps_cu2" held by
        /// c_keyMaterialeps_c2 and c_keyMaterialeps_cu2. Entries written under one pair are not
        /// found under the other.
        /// </summary>
        public const string c_keyMaterialEc2 = "ec2";
        public const string c_keyMaterialEcu2 = "ecu2";
        /// <summary>
        /// kE系数,设计抗压强度
        /// k[E]=f[cd]/E[cm]
        /// </summary>
        public const string c_keyMaterialKe = "ke";
        #endregion
        /// <summary>
        /// "Tendon" is the leading part of "TendonGeom", "TendonBar", "TendonSectionID",
        /// "TendonType", "TendonStress" and "TendonLosses".
        /// </summary>
        public const string c_keyTendon = "Tendon";
        public const string c_keyTendonGeom = "TendonGeom";
        /// <summary>
        /// The value is exactly "NumElemnsInTendon" as written, and stored data must use this
        /// spelling to be found.
        /// </summary>
        public const string c_keyNumElemnsInTendon = "NumElemnsInTendon";
        public const string c_keyNumTendonsInGroup = "NumTendonsInGroup";
        public const string c_keyDuctDiam = "DuctDiam";
        public const string c_keyTendonDuctMaterial = "DuctMaterial";
        public const string c_keyBeamMapping = "BeamMapping";
        public const string c_keyBeamSectionID = "BeamSectionID";
        public const string c_keyBeamInSection = "BeamInSection";
        public const string c_keyTendonBar = "TendonBar";
        public const string c_keyTendonSectionID = "TendonSectionID";
        public const string c_keyTendonType = "TendonType";
        public const string c_keyTendonDebonding = "Debonding";
        /// <summary>
        /// The debonding length values end in "Beg" and "End", and both start with the value of
        /// c_keyTendonDebonding.
        /// </summary>
        public const string c_keyTendonDebondingLengthBeg = "DebondingLengthBeg";
        public const string c_keyTendonDebondingLengthEnd = "DebondingLengthEnd";
        public const string c_keyTendonTransmissionLength = "TransmissionLength";
        public const string c_keyTendonOverhang = "Overhang";
        public const string c_keyTendonStress = "TendonStress";
        public const string c_keyFinalStress = "FinalStress";
        public const string c_keySAT = "SAT";
        public const string c_keyLED = "LED";
        public const string c_keyIsValid = "IsValid";
        /// <summary>
        /// "LC" here equals c_keyLoadSubLC and the load case tag keys. "Stress" is the trailing
        /// part of "TendonStress" and "FinalStress".
        /// </summary>
        public const string c_keyLC = "LC";
        public const string c_keyStress = "Stress";
        public const string c_keyTendonLosses = "TendonLosses";
        /// <summary>
        /// These loss fields use underscores in their names but none in their values, which are
        /// PascalCase: "FrictionalLoss", "AnchorageSetLoss", "ShortTermRelax",
        /// "RelaxationToBePassed" and "RelaxationPassed".
        /// </summary>
        public const string c_key_Frictional_loss = "FrictionalLoss";
        public const string c_keyAnchorage_set_loss = "AnchorageSetLoss";
        public const string c_keyShort_term_relax = "ShortTermRelax";
        public const string c_keyRelaxation_to_be_passed = "RelaxationToBePassed";
        public const string c_keyRelaxation_passed = "RelaxationPassed";
        public const string c_keySetup = "Setup";
        /// <summary>
        /// "Setup" above is the leading part of "SetupNA" and "SetupNA23". "PrDEx_Prestressing"
        /// mixes case and an underscore, all of which must match exactly.
        /// </summary>
        public const string c_keyNationalCodeAttribute = "NationalCode";
        public const string c_keyFunctionality = "Functionality";
        public const string c_keyPrDEx_PrestressingAttribute = "PrDEx_Prestressing";
        public const string c_keyLimCheck = "LimCheck";
        public const string c_keyNcalcCheck = "NcalcCheck";

        public const string c_keyCoeffd = "Coeffd";
        public const string c_keyCoeffz = "Coeffz";
        public const string c_keyIntDiagram = "IntDiagram";
        public const string c_keyMethod = "Method";
        public const string c_keyDivisionOfStrain = "DivisionOfStrain";
        public const string c_keyNumberOfPointsInVerticalCut = "NumberOfPointsInVerticalCut";
        public const string c_keyShear = "Shear";
        /// <summary>
        /// "θ" is one Greek character on its own, and keys such as c_keyθ_0, c_keyθ_min and
        /// c_keyθ_max start with it.
        /// </summary>
        public const string c_keyTheta = "θ";
        public const string c_keyShearBetweenWebAndFlanges = "ShearBetweenWebAndFlanges";
        public const string c_keyAngleOfCompressionStrut = "AngleOfCompressionStrut";

        public const string c_keyCrackingForces = "CrackingForces";
        public const string c_keyTypeStrengthForCrackingForces = "TypeStrengthForCrackingForces";
        public const string c_keyDeflections = "Deflections";
        public const string c_keyMaxTotalDeflection1D = "MaxTotalDeflection1D";
        public const string c_keyMaxAdditionalDeflection1D = "MaxAdditionalDeflection1D";

        /// <summary>
        /// "DetProv" is a separate value from c_keyDetailingProvision ("DetailingProvision").
        /// </summary>
        public const string c_keyDetProv = "DetProv";
        public const string c_keyCheckMinBarDistance = "CheckMinBarDistance";
        public const string c_keyMinBarDistance = "MinBarDistance";
        public const string c_keyCheckMaxBarTorsion = "CheckMaxBarTorsion";
        public const string c_keyMaxBarTorsion = "MaxBarTorsion";
        public const string c_keyCheckMinPercentage = "CheckMinPercentage";
        public const string c_keyCheckMaxPercentage = "CheckMaxPercentage";
        public const string c_keyCheckMinMandrelDiameter = "CheckMinMandrelDiameter";
        public const string c_keyCheckMaxLongSpacingShear = "CheckMaxLongSpacingShear";
        public const string c_keyCheckMaxLongSpacingTorsion = "CheckMaxLongSpacingTorsion";
        public const string c_keyCheckMaxTransvSpacingShear = "CheckMaxTransvSpacingShear";
        public const string c_keyCheckMinBarDiameter = "CheckMinBarDiameter";
        public const string c_keyCheckMinNumBars = "CheckMinNumBars";
        public const string c_keyMinNumBarsInCircularColumn = "MinNumBarsInCircularColumn";
        public const string c_keyTransverse = "Transverse";
        public const string c_keyCheckMaxLongSpacing = "CheckMaxLongSpacing";
        public const string c_keyMinBarDiameter = "MinBarDiameter";

        public const string c_keyCheckMinRatioPrincipalReinf = "CheckMinRatioPrincipalReinf";
        public const string c_keyCheckMaxRatioPrincipalReinf = "CheckMaxRatioPrincipalReinf";
        public const string c_keyCheckMintransverseRatioSecondaryReinf = "CheckMintransverseRatioSecondaryReinf";
        public const string c_keyMinTransverseRatioSecondaryReinf = "MinTransverseRatioSecondaryReinf";
        public const string c_keyCheckMaxSpacingPrincipalLongitudinalReinf = "CheckMaxSpacingPrincipalLongitudinalReinf";
        public const string c_keyCheckMaxSpacingSecondaryLongitudinalReinf = "CheckMaxSpacingSecondaryLongitudinalReinf";

        /// <summary>
        /// "PlateShellPlate" and "WallShellWall" repeat their first word at the end, as stored.
        /// </summary>
        public const string c_keyPlateShellPlate = "PlateShellPlate";
        public const string c_keyCheckMinRatioShearReinf = "CheckMinRatioShearReinf";
        public const string c_keyCheckMaxSpacingShearLinks = "CheckMaxSpacingShearLinks";
        public const string c_keyMaxSpacingShearLinks = "MaxSpacingShearLinks";

        public const string c_keyWallShellWall = "WallShellWall";
        public const string c_keyCheckMinRatioVerticalReinf = "CheckMinRatioVerticalReinf";
        public const string c_keyCheckMaxRatioVerticalReinf = "CheckMaxRatioVerticalReinf";
        public const string c_keyCheckMaxSpacingVerticalReinf = "CheckMaxSpacingVerticalReinf";
        public const string c_keyCheckMinRatioHorizontalReinf = "CheckMinRatioHorizontalReinf";
        public const string c_keyCheckMaxSpacingHorizontalReinf = "CheckMaxSpacingHorizontalReinf";

        public const string c_keyDeepBeam = "DeepBeam";
        public const string c_keyCheckMinRatioReinf = "CheckMinRatioReinf";
        public const string c_keyCheckMaxSpacingReinf = "CheckMaxSpacingReinf";
        public const string c_keyMaxSpacingReinfDist = "MaxSpacingReinfDist";

        public const string c_keyStressLimitations = "StressLimitations";
        public const string c_keyMeasJackingForces = "MeasJackingForces";
        public const string c_keyIndirectLoad = "IndirectLoad";
        public const string c_keyPrestressing = "Prestressing";

        public const string c_keyPreTensionedStrands = "PreTensionedStrands";
        public const string c_keyCheckMinClearHorizSpacing = "CheckMinClearHorizSpacing";
        /// <summary>
        /// The horizontal and vertical spacing settings come in pairs ending in "Horiz" and "Vert".
        /// c_keyMinClearVertSpacing, the partner of c_keyMinClearHorizSpacing, is declared after
        /// c_keyPostTensionedDucts.
        /// </summary>
        public const string c_keyAddonAggregateSizeHoriz = "AddonAggregateSizeHoriz";
        public const string c_keyMultiplicationTendonDiamHoriz = "MultiplicationTendonDiamHoriz";
        public const string c_keyMinClearHorizSpacing = "MinClearHorizSpacing";
        public const string c_keyCheckMinClearVertSpacing = "CheckMinClearVertSpacing";
        public const string c_keyAddonAggregateSizeVert = "AddonAggregateSizeVert";
        public const string c_keyMultiplicationTendonDiamVert = "MultiplicationTendonDiamVert";

        public const string c_keyPostTensionedDucts = "PostTensionedDucts";
        public const string c_keyMinClearVertSpacing = "MinClearVertSpacing";
        /// <summary>
        /// "SetupNA" and "EC_NA" are distinct from the later c_keySetupNA23 ("SetupNA23") and
        /// c_keyEC_NA23. The value of c_keyEC_NA23 is "ECEN2ndGen", not a string ending in 23.
        /// </summary>
        public const string c_keySetupNA = "SetupNA";
        public const string c_keyEC_NA = "EC_NA";
        public const string c_keyCode = "Code";
        /// <summary>
        /// "EC_1992_1_1" and the later "EC_1992_2" share the "EC_1992_" lead.
        /// </summary>
        public const string c_keyEC_1992_1_1 = "EC_1992_1_1";
        public const string c_keyT_21N = "T_21N";
        /// <summary>
        /// From here to c_keyk_dec, most values are the field name with the c_key prefix removed,
        /// Greek letters and underscores included, such as "γ_C_Per". The exceptions are
        /// c_keynu_1_α_cw, c_keyαccpl and c_keyαctpl.
        /// </summary>
        public const string c_keyγ_C_Per = "γ_C_Per";
        public const string c_keyγ_SR_Per = "γ_SR_Per";
        public const string c_keyγ_SP_Per = "γ_SP_Per";
        public const string c_keyγ_P_fav = "γ_P_fav";
        public const string c_keyγ_P_unfav = "γ_P_unfav";
        public const string c_keyα_cc = "α_cc";
        public const string c_keyα_ct = "α_ct";
        /// <summary>
        /// "X_ε_uk" starts with a Latin capital X and contains a Greek epsilon.
        /// </summary>
        public const string c_keyX_ε_uk = "X_ε_uk";
        /// <summary>
        /// "k" is also the value of c_keyMaterial_k.
        /// </summary>
        public const string c_keyk = "k";
        /// <summary>
        /// "ε_ud" uses the Greek letter and so never equals c_keyMaterialeps_ud ("eps_ud").
        /// </summary>
        public const string c_keyε_ud = "ε_ud";
        public const string c_keyθ_0 = "θ_0";
        public const string c_keyk_1 = "k_1";
        public const string c_keyk_2 = "k_2";
        public const string c_keyk_3 = "k_3";
        public const string c_keyk_4 = "k_4";
        public const string c_keyk_5 = "k_5";
        public const string c_keyk_6 = "k_6";
        public const string c_keyk_lin = "k_lin";
        /// <summary>
        /// Digit groups are separated by underscores, as in "k_5_10_2_1_1". "k_5" is the leading
        /// part of this value and of "k_5_10_2_1_2" and "k_5_10_3_2", so only exact equality
        /// separates c_keyk_5 from them.
        /// </summary>
        public const string c_keyk_5_10_2_1_1 = "k_5_10_2_1_1";
        public const string c_keyk_5_10_2_1_2 = "k_5_10_2_1_2";
        public const string c_keyk_7 = "k_7";
        public const string c_keyk_8 = "k_8";
        public const string c_keyk_5_10_3_2 = "k_5_10_3_2";
        public const string c_keyr_sup_inf = "r_sup_inf";
        public const string c_keyr_inf_postten = "r_inf_postten";
        public const string c_keyr_inf_preten = "r_inf_preten";
        public const string c_keyr_sup_postten = "r_sup_postten";
        public const string c_keyr_sup_preten = "r_sup_preten";
        public const string c_keyC_6_2_2_1 = "C_6_2_2_1";
        public const string c_keyC_Rd_c = "C_Rd_c";
        public const string c_keyv_min = "v_min";
        public const string c_keyθ_min = "θ_min";
        public const string c_keyθ_max = "θ_max";
        /// <summary>
        /// The field name spells nu in Latin letters, but the stored value starts with Greek ν:
        /// "ν_1_α_cw". c_keyν_1 below holds "ν_1", which is its leading part.
        /// </summary>
        public const string c_keynu_1_α_cw = "ν_1_α_cw";
        public const string c_keyα_cw = "α_cw";
        public const string c_keyν_1 = "ν_1";
        public const string c_keyθ_f_min_comp = "θ_f_min_comp";
        public const string c_keyθ_f_min_tens = "θ_f_min_tens";
        public const string c_keyθ_f_max_comp = "θ_f_max_comp";
        /// <summary>
        /// "k_6_2_4_6", "k_7_2_5", "k_7_3_4_3" and "k_8_2_2" begin with the values of c_keyk_6,
        /// c_keyk_7 and c_keyk_8, so prefix tests on those shorter keys also match these.
        /// </summary>
        public const string c_keyk_6_2_4_6 = "k_6_2_4_6";
        public const string c_keyθ_f_lim = "θ_f_lim";
        public const string c_keyk_7_2_5 = "k_7_2_5";
        public const string c_keyk_7_3_4_3 = "k_7_3_4_3";
        public const string c_keyk_8_2_2 = "k_8_2_2";
        public const string c_keyϕ_m_min = "ϕ_m_min";
        public const string c_keyA_s_min = "A_s_min";
        public const string c_keyA_s_max = "A_s_max";
        /// <summary>
        /// "ρ_w_min" and c_keyρ_w_smin ("ρ_w_smin") differ by one letter before "min".
        /// </summary>
        public const string c_keyρ_w_min = "ρ_w_min";
        public const string c_keys_l_max = "s_l_max";
        public const string c_keys_t_max = "s_t_max";
        public const string c_keys_max_slabs = "s_max_slabs";
        public const string c_keyρ_w_smin = "ρ_w_smin";
        public const string c_keyϕ_min = "ϕ_min";
        public const string c_keyA_s_min_column = "A_s_min_column";
        public const string c_keyA_s_max_column = "A_s_max_column";
        public const string c_keys_cl_max = "s_cl_max";
        public const string c_keysl_max_p = "sl_max_p";
        /// <summary>
        /// The stored string here is exactly "sl_max_s". Reads and writes through this name use
        /// that value as written.
        /// </summary>
        public const string c_keysl_max_s = "sl_max_s";
        public const string c_keyρ_min_v = "ρ_min_v";
        public const string c_keyρ_max_v = "ρ_max_v";
        public const string c_keyρ_min_h = "ρ_min_h";
        public const string c_keys_wl_max = "s_wl_max";
        public const string c_keyρ_min_db = "ρ_min_db";
        public const string c_keyα_cpl = "α_cpl";
        /// <summary>
        /// These two values differ from their field names: they hold "α↓cc,pl←" and "α↓ct,pl←",
        /// with arrow characters and a comma. The comma and these arrows are not allowed in XML
        /// names, so in XML these values can appear only as text or attribute values.
        /// </summary>
        public const string c_keyαccpl = "α↓cc,pl←";
        public const string c_keyαctpl = "α↓ct,pl←";
        public const string c_keyk_12_6_3_2 = "k_12_6_3_2";
        public const string c_keyJ3_k1 = "J3_k1";
        public const string c_keyJ3_k2 = "J3_k2";
        public const string c_keyEC_1992_2 = "EC_1992_2";
        /// <summary>
        /// "w_max_BuildingPrestressed" is the leading part of "w_max_BuildingPrestressedDec".
        /// </summary>
        public const string c_keyw_max_BuildingPrestressed = "w_max_BuildingPrestressed";
        public const string c_keyw_max_BuildingPrestressedDec = "w_max_BuildingPrestressedDec";
        public const string c_keyw_max_BridgesPrestressed = "w_max_BridgesPrestressed";
        /// <summary>
        /// These values join uppercase codes with underscores after a "Quasi_" or "Freq_" lead.
        /// They start with the values of c_keyIFSLSCombiQuasiPermanent and c_keyIFSLSCombiFrequent.
        /// </summary>
        public const string c_keyQuasi_X0_XC1 = "Quasi_X0_XC1";
        public const string c_keyFreq_X0_XC1 = "Freq_X0_XC1";
        public const string c_keyFreq_XC2_XC3_XC4 = "Freq_XC2_XC3_XC4";
        public const string c_keyFreq_XD1_XD2_XS1_XS2_XS3 = "Freq_XD1_XD2_XS1_XS2_XS3";
        public const string c_keyQuasi_XC2_XC3_XC4 = "Quasi_XC2_XC3_XC4";
        public const string c_keyQuasi_XD1_XD2_XS1_XS2_XS3 = "Quasi_XD1_XD2_XS1_XS2_XS3";
        public const string c_keyz_dec = "z_dec";
        public const string c_keyk_dec = "k_dec";
        public const string c_keySetupNA23 = "SetupNA23";
        /// <summary>
        /// The stored value is "ECEN2ndGen", not the text after c_key in the field name.
        /// </summary>
        public const string c_keyEC_NA23 = "ECEN2ndGen";
        public const string c_keyCheckSettings = "CheckSettings";
        public const string c_keyChecks = "Checks";
        /// <summary>
        /// "CapacityNM", "ShearAndTorsionVT" and "InteractionNMVT" end in uppercase letter groups
        /// that must match exactly.
        /// </summary>
        public const string c_keyCapacityNM = "CapacityNM";
        public const string c_keyShearAndTorsionVT = "ShearAndTorsionVT";
        public const string c_keyInteractionNMVT = "InteractionNMVT";

        /// <summary>
        /// "StressLimitationConReinf" and "StressLimitationPrestress" start with
        /// "StressLimitation", which is c_keyStressLimitations without its final 's'.
        /// </summary>
        public const string c_keyStressLimitationConReinf = "StressLimitationConReinf";
        public const string c_keyStressLimitationPrestress = "StressLimitationPrestress";
        public const string c_keyCrackWidth = "CrackWidth";
        public const string c_keyDetailingProvision = "DetailingProvision";
        public const string c_keyImperfectionDirection = "ImperfectionDirection";
        public const string c_keyConstructionStage = "ConstructionStage";
        public const string c_keySelected = "Selected";
        public const string c_keyTypeOfValues = "TypeOfValues";
        public const string c_keyBucklingSystem = "BucklingSystem";
        public const string c_keyBucklingData = "BucklingData";
        /// <summary>
        /// "yy" and "zz" are doubled lowercase letters.
        /// </summary>
        public const string c_keyBucklingYY = "yy";
        public const string c_keyBucklingZZ = "zz";
        /// <summary>
        /// "Span" also appears inside the value of c_keyBucklingSpanRef, "&amp;Span".
        /// </summary>
        public const string c_keySpan = "Span";
        /// <summary>
        /// c_keyBucklingH holds "H", the same string as c_keyH, and c_keyBucklingM holds lowercase
        /// "m".
        /// </summary>
        public const string c_keyBucklingL = "L";
        public const string c_keyBucklingH = "H";
        public const string c_keyBucklingM = "m";
        public const string c_keyBucklingBeta = "beta";
        public const string c_keyBucklingBraced = "braced";
        public const string c_keyBucklingStartSection = "StartSection";
        public const string c_keyBucklingEndSection = "EndSection";
        public const string c_keyBucklingIsCantilever = "IsCantilever";
        /// <summary>
        /// The leading '&amp;' is part of the value. In XML text or attribute values '&amp;' must
        /// be escaped as "&amp;amp;": standard XML writers do this themselves, but a string built
        /// by hand would not be well-formed. '&amp;' is also not allowed in XML names.
        /// </summary>
        public const string c_keyBucklingSpanRef = "&Span";
        public const string c_keyBucklingPosition = "Position";
        /// <summary>
        /// The stored value is "EndForcesArray", which differs from the field name.
        /// </summary>
        public const string c_keyBucklingForces = "EndForcesArray";
        public const string c_keyBucklingId = "ID";
        /// <summary>
        /// "def_y" and "def_z" are lowercase with underscores.
        /// </summary>
        public const string c_keyBucklingM1 = "M1";
        public const string c_keyBucklingM2 = "M2";
        public const string c_keyBucklingDefY = "def_y";
        public const string c_keyBucklingDefZ = "def_z";
        /// <summary>
        /// The "wlim_" keys end in lowercase "char", "freq" and "qp", unlike the capitalised "Char"
        /// and "Freq" of the SLS combination keys.
        /// </summary>
        public const string c_keyBucklingWlimChar = "wlim_char";
        public const string c_keyBucklingWlimFreq = "wlim_freq";
        public const string c_keyBucklingWlimQp = "wlim_qp";
        /// <summary>
        /// The camber keys are lowercase with underscores. "camber_value" is the leading part of
        /// "camber_value_L", and "max_camber" is the leading part of "max_camber_pct".
        /// </summary>
        public const string c_keyBucklingCamberDefinition = "camber_definition";
        public const string c_keyBucklingCamberLimit = "camber_limit";
        public const string c_keyBucklingCamberShape = "camber_shape";
        public const string c_keyBucklingMinCamber = "min_camber";
        public const string c_keyBucklingMaxCamber = "max_camber";
        public const string c_keyBucklingRoundingCamber = "rounding_camber";
        public const string c_keyBucklingMaxCamberPct = "max_camber_pct";
        public const string c_keyBucklingCamberValueL = "camber_value_L";
        public const string c_keyBucklingCamberValue = "camber_value";
        /// <summary>
        /// "IsCantileverBegin" and "IsCantileverEnd" begin with the value of
        /// c_keyBucklingIsCantilever.
        /// </summary>
        public const string c_keyBucklingIsCantileverBegin = "IsCantileverBegin";
        public const string c_keyBucklingIsCantileverEnd = "IsCantileverEnd";

        /// <summary>
        /// The load case list keys reuse common values: its tag "LC" and "ID", "Time", "Type" and
        /// "Name" are strings held by other fields too. The string alone does not show which list
        /// an entry belongs to.
        /// </summary>
        public const string c_keyListOfLoadCases = "ListOfLoadCases";
        public const string c_keyListOfLoadCasesTagName = "LC";
        public const string c_keyListOfLoadCasesID = "ID";
        public const string c_keyListOfLoadCasesTime = "Time";
        public const string c_keyListOfLoadCasesType = "Type";
        public const string c_keyListOfLoadCasesName = "Name";
        public const string c_keyListOfLoadCasesDuration = "Duration";
        public const string c_keyIFLoadCases = "LC";
        public const string c_keyIFLoadCasesID = "ID";
        /// <summary>
        /// "LcTotal" and "LcSecondary" start with "Lc" in mixed case, so they do not start with the
        /// uppercase "LC" of c_keyIFLoadCases.
        /// </summary>
        public const string c_keyIFLoadCasesTotal = "LcTotal";
        public const string c_keyIFLoadCasesSecondary = "LcSecondary";
        /// <summary>
        /// "Unit" is the leading part of "Units", so a prefix test with c_keyUnitsUnit also matches
        /// c_keyUnits.
        /// </summary>
        public const string c_keyUnits = "Units";
        public const string c_keyUnitsUnit = "Unit";
        public const string c_keyUnitsKey = "Key";
        public const string c_keyUnitsDisplayUnit = "DisplayUnit";
        public const string c_keyUnitsConversionFactor = "ConversionFactor";
        public const string c_keyUnitsDecimalPlaces = "DecimalPlaces";
    }
}
