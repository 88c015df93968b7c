/*
 * Defines a fixed set of identifiers in one class that has no methods: dotted string names, Guid
 * values and integer flags. The strings and the six integers are compile-time constants. Every
 * Guid is a static readonly field, parsed from a braced literal when the class is first
 * initialized. All but three CONTAINER_ fields share their Guid with a TABLE_ field, and several
 * TABLE_ and P_ fields share one value under different names, so a comparison by value cannot tell
 * those names apart. Only MEMBER_TYPE is defined through another member, TBLNAME_BEAM.
 */
namespace WELBENEX.Export
{
	using System;
	
	/// <summary>
	/// The class is not static, so it can be instantiated, but an instance carries no state. Every
	/// member is read through the type name, and nothing here needs a call order beyond the
	/// runtime's own static initialization.
	/// </summary>
	public class TortetraSymbolsDef
	{
		
		/// <summary>
		/// Every TBLNAME_ value is a dotted name ending in ".1". C# copies const strings into each
		/// assembly that references them at compile time, so a changed value reaches another
		/// assembly only after that assembly is rebuilt. The Guid fields further down are read at
		/// run time instead.
		/// </summary>
		public const string TBLNAME_STRUCTNODE = "EP_DSG_Elements.EP_StructNode.1";
		
		/// <summary>
		/// MEMBER_TYPE at the end of the class is defined as this constant, so editing this string
		/// changes both values at once. Code that matches on either name sees the same text.
		/// </summary>
		public const string TBLNAME_BEAM = "EP_DSG_Elements.EP_Beam.1";
		
		/// <summary>
		/// This name and TBLNAME_CSSGEOMETRY share the CrossSection prefix. The related Guids
		/// differ from each other: CONTAINER_CROSSSECTION and TABLE_CROSSSECTION do not hold the
		/// same value.
		/// </summary>
		public const string TBLNAME_CROSSSECTION = "CrossSection.EP_CrossSection.1";
		
		public const string TBLNAME_CSSGEOMETRY = "CrossSection.EP_CssGeometry.1";
		
		/// <summary>
		/// TBLNAME_NUT, TBLNAME_WASHER and TBLNAME_BOLT use the same EP_Material prefix as this
		/// name. The three P_MATERIAL_ strings after the steel-connection block use EP_MaterialEC
		/// instead, so a test on the first dotted segment separates the two groups.
		/// </summary>
		public const string TBLNAME_MATERIAL = "EP_Material.EP_Material.1";
		
		/// <summary>
		/// The Guids that go with this subject differ: CONTAINER_PROJECT and TABLE_PROJECTDATA are
		/// distinct values. Code that looks up by Guid must pick the one that its data actually
		/// carries.
		/// </summary>
		public const string TBLNAME_PROJECTDATA = "ProjectData.EP_ProjectData.1";
		
		public const string TBLNAME_LAYER = "EP_DSG_Elements.EP_DataLayer.1";
		
		/// <summary>
		/// The value's second segment is EP_PointSupportPoint, the only support string ending in
		/// "Point". The node-support Guids further down (CONTAINER_POINTSUPPORTNODE and
		/// TABLE_NODESUPPORT) share one value with each other.
		/// </summary>
		public const string TBLNAME_NODEBOUND = "DataAddSupport.EP_PointSupportPoint.1";
		
		/// <summary>
		/// Holds exactly the same string as TBLNAME_ELMBOUND. C# rejects two case labels with equal
		/// constant values in one switch, so a switch over strings can list only one of these
		/// names. An equality test against either name matches the same input.
		/// </summary>
		public const string TBLNAME_PONTSUPPORTLINE = "DataAddSupport.EP_PointSupportLine.1";
		
		public const string TBLNAME_LINESUPPORTLINE = "DataAddSupport.EP_LineSupportLine.1";
		
		/// <summary>
		/// The field name says EDGE but the value ends in EP_LineSupportSurface. Matching is done
		/// on the string, so the value, not the field name, decides what this constant stands for.
		/// </summary>
		public const string TBLNAME_LINESUPPORTEDGE = "DataAddSupport.EP_LineSupportSurface.1";
		
		/// <summary>
		/// TBLNAME_LOADGROUP and TBLNAME_LOADCASE share the DataSetTortetra prefix. Their Guids
		/// (CONTAINER_ and TABLE_ for each) are equal in pairs.
		/// </summary>
		public const string TBLNAME_LOADGROUP = "DataSetTortetra.EP_LoadGroup.1";
		
		public const string TBLNAME_LOADCASE = "DataSetTortetra.EP_LoadCase.1";
		
		/// <summary>
		/// The Guid with the matching name, TABLE_LOADLINEFORCESURFACE, holds the same value as
		/// CONTAINER_LOADLINEFORCEEDGE. Code moving from this string to a Guid therefore meets a
		/// CONTAINER_ field whose name does not mirror this one.
		/// </summary>
		public const string TBLNAME_LOADLINEFORCESURFACE = "DataAddLoad.EP_LineForceSurface.1";
		
		/// <summary>
		/// This string and TBLNAME_LOADNODEMOMENT below use point-on-point value names. Their Guid
		/// counterparts, TABLE_LOADNODE and TABLE_LOADNODEMOMENT, are each repeated later under
		/// TABLE_LOADPOINTFORCEPOINT and TABLE_LOADPOINTMOMENTPOINT.
		/// </summary>
		public const string TBLNAME_LOADNODE = "DataAddLoad.EP_PointForcePoint.1";
		
		public const string TBLNAME_LOADNODEMOMENT = "DataAddLoad.EP_PointMomentPoint.1";
		
		/// <summary>
		/// Same string as TBLNAME_PONTSUPPORTLINE. The two names cannot both appear as case labels
		/// in one switch, and an equality test cannot tell which of them was meant.
		/// </summary>
		public const string TBLNAME_ELMBOUND = "DataAddSupport.EP_PointSupportLine.1";
		
		/// <summary>
		/// The two hinge names share the DataAddTortetra prefix, which no other TBLNAME_ value
		/// uses.
		/// </summary>
		public const string TBLNAME_HINGE = "DataAddTortetra.EP_Hinge.1";
		
		public const string TBLNAME_HINGE2DMEMBERS = "DataAddTortetra.EP_LineHingeSurface.1";
		
		/// <summary>
		/// The value ends in EP_Plane, not in a segment spelled like the field name. As elsewhere,
		/// the string is what comparisons see.
		/// </summary>
		public const string TBLNAME_PLATEELEMENTS = "EP_DSG_Elements.EP_Plane.1";
		
		public const string TBLNAME_SUBREGION = "EP_DSG_Elements.EP_SubSlab.1";
		
		public const string TBLNAME_OPENING = "EP_DSG_Elements.EP_OpenSlab.1";
		
		/// <summary>
		/// Sits under the DataAddSupport prefix together with the support strings above, although
		/// its field name groups it apart from them.
		/// </summary>
		public const string TBLNAME_NONLINEAR_INITSTRESS = "DataAddSupport.EP_NonlinearityInitStress.1";
		
		/// <summary>
		/// This name and the next two share the EP_DataAddStructure prefix. Each has CONTAINER_ and
		/// TABLE_ Guids that are equal in pairs.
		/// </summary>
		public const string TBLNAME_RIGIDARM = "EP_DataAddStructure.EP_RigidArm.1";
		
		public const string TBLNAME_ARBITRARYBEAM = "EP_DataAddStructure.EP_ArbitraryBeam.1";
		
		public const string TBLNAME_HAUNCH = "EP_DataAddStructure.EP_BasicHaunchOnBeam.1";
		
		/// <summary>
		/// From here to TBLNAME_LOADTERMAL the values are DataAddLoad names for loads on lines.
		/// Their Guids each appear under two or three field names further down.
		/// </summary>
		public const string TBLNAME_LOADLINEFORCELINE = "DataAddLoad.EP_LineForceLine.1";
		
		public const string TBLNAME_LOADBEAMMOMENT = "DataAddLoad.EP_LineMomentLine.1";
		
		public const string TBLNAME_LOADBEAMPOINT = "DataAddLoad.EP_PointForceLine.1";
		
		public const string TBLNAME_LOADBEAMPOINTMOMENT = "DataAddLoad.EP_PointMomentLine.1";
		
		/// <summary>
		/// The field name is spelled LOADTERMAL, while the related Guid fields use THERMAL
		/// (TABLE_LOADTHERMAL, TABLE_LOADLINETHERMAL). A search for one spelling does not find the
		/// other.
		/// </summary>
		public const string TBLNAME_LOADTERMAL = "DataAddLoad.EP_LineTemperatureLine.1";
		
		/// <summary>
		/// Uses the prefix DataSetTortetraTom, not the DataSetTortetra of TBLNAME_LOADGROUP and
		/// TBLNAME_LOADCASE. Code that groups names by their first dotted segment therefore puts
		/// this one in a group of its own.
		/// </summary>
		public const string TBLNAME_LOADCOMBINATION = "DataSetTortetraTom.EP_LoadCombi.1";
		
		/// <summary>
		/// The "Free" load names from here to TBLNAME_LOADPOINTMOMENTFREE each have a CONTAINER_
		/// and TABLE_ Guid of equal value. TABLE_LOADPOINTMOMENTFREE also has a twin,
		/// TABLE_LOADPNTMOMENTFREE.
		/// </summary>
		public const string TBLNAME_LOADPOINTFORCEFREE = "DataAddLoad.EP_PointForceFree.1";
		
		public const string TBLNAME_LOADLINEFORCEFREE = "DataAddLoad.EP_LineForceFree.1";
		
		public const string TBLNAME_LOADSURFACEFORCEFREE = "DataAddLoad.EP_SurfaceForceFree.1";
		
		public const string TBLNAME_LOADTRANSLATION = "DataAddLoad.EP_LineTranslationLine.1";
		
		public const string TBLNAME_LOADPOINTMOMENTFREE = "DataAddLoad.EP_PointMomentFree.1";
		
		public const string TBLNAME_LOADLINEROTATIONLINE = "DataAddLoad.EP_LineRotationLine.1";
		
		public const string TBLNAME_LOADPOINTROTATIONLINE = "DataAddLoad.EP_PointRotationLine.1";
		
		public const string TBLNAME_LOADPOINTTRANSLATIONLINE = "DataAddLoad.EP_PointTranslationLine.1";
		
		public const string TBLNAME_LOADSURFACEFORCESURFACE = "DataAddLoad.EP_SurfaceForceSurface.1";
		
		/// <summary>
		/// The field name ends in EDGE, but the value ends in EP_LineMomentSurface.
		/// CONTAINER_LOADLINEMOMENTEDGE and TABLE_LOADLINEMOMENTEDGE hold the same Guid.
		/// </summary>
		public const string TBLNAME_LOADLINEMOMENTEDGE = "DataAddLoad.EP_LineMomentSurface.1";
		
		/// <summary>
		/// CONTAINER_INTERNALEDGE and TABLE_INTERNALEDGE both carry the Guid that goes with this
		/// element name.
		/// </summary>
		public const string TBLNAME_INTERNALEDGE = "EP_DSG_Elements.EP_SlabInternalEdge.1";
		
		public const string TBLNAME_LOADSURFACETHERMALSURFACE = "DataAddLoad.EP_SurfaceTemperature.1";
		
		/// <summary>
		/// Unlike the others, this value has five dotted segments, so splitting it on '.' yields
		/// "EP_Scaffolder", "8", "00", "EP_ScaffoldTempAttribute" and "1". Code that expects
		/// prefix, name and suffix in three parts must not rely on a fixed segment count.
		/// </summary>
		public const string TBLNAME_SCAFFOLDATTRIBUTES = "EP_Scaffolder.8.00.EP_ScaffoldTempAttribute.1";
		
		/// <summary>
		/// The UCS Guids CONTAINER_UCS and TABLE_UCS are equal. The sixteen P_UCS_ fields near the
		/// bolt properties carry this element's values.
		/// </summary>
		public const string TBLNAME_UCS = "EP_DSG_Elements.EP_DataUCS.1";
		
		/// <summary>
		/// TBLNAME_NUT, TBLNAME_WASHER and TBLNAME_BOLT are the three fastener names. Each has
		/// equal CONTAINER_ and TABLE_ Guids, and the bolt-assembly properties P_BA_BOLTREF_PROP,
		/// P_BA_WASHERREF_PROP and P_BA_NUTREF_PROP refer to them by name.
		/// </summary>
		public const string TBLNAME_NUT = "EP_Material.EP_Nut.1";
		
		public const string TBLNAME_WASHER = "EP_Material.EP_Washer.1";
		
		public const string TBLNAME_BOLT = "EP_Material.EP_Bolt.1";
		
		/// <summary>
		/// From here to TBLNAME_STEELCONNTECTION, fourteen names share the SteelConnection prefix.
		/// Each has a CONTAINER_ and a TABLE_ Guid of equal value.
		/// </summary>
		public const string TBLNAME_BACKINGPLATE = "SteelConnection.EP_BackingPlate.1";
		
		public const string TBLNAME_BOLTASSEMBLY = "SteelConnection.EP_BoltAssembly.1";
		
		public const string TBLNAME_BOLTARRAY = "SteelConnection.EP_BoltsArray.1";
		
		/// <summary>
		/// The three haunch names have distinct values: TBLNAME_HAUNCH is EP_BasicHaunchOnBeam,
		/// this one is EP_CadHaunch, and TBLNAME_SCHAUNCH is EP_Haunch.
		/// </summary>
		public const string TBLNAME_CADHAUNCH = "SteelConnection.EP_CadHaunch.1";
		
		public const string TBLNAME_CLEAT = "SteelConnection.EP_Cleat.1";
		
		public const string TBLNAME_ENDPLATE = "SteelConnection.EP_EndPlate.1";
		
		public const string TBLNAME_FLANGEWIDENER = "SteelConnection.EP_FlangeWideners.1";
		
		public const string TBLNAME_PINBOLT = "SteelConnection.EP_PinBolts.1";
		
		public const string TBLNAME_PINPLATE = "SteelConnection.EP_PinPlate.1";
		
		public const string TBLNAME_SHEARIRON = "SteelConnection.EP_ShearIron.1";
		
		public const string TBLNAME_SCHAUNCH = "SteelConnection.EP_Haunch.1";
		
		public const string TBLNAME_STIFFENER = "SteelConnection.EP_Stiffener.1";
		
		public const string TBLNAME_WEBDOUBLER = "SteelConnection.EP_Webdoubler.1";
		
		/// <summary>
		/// The field name is spelled STEELCONNTECTION, while CONTAINER_STEELCONNECTION and
		/// TABLE_STEELCONNECTION use STEELCONNECTION. A text search for either spelling misses the
		/// other.
		/// </summary>
		public const string TBLNAME_STEELCONNTECTION = "SteelConnection.EP_GeneralConnection.1";
		
		/// <summary>
		/// These three share the P_ prefix with the Guid property fields further down but are
		/// strings. They use the EP_MaterialEC prefix. The Guid tables for the same materials are
		/// TABLE_STEELMTRL, TABLE_CONCRETEMTRL and TABLE_TIMBERMTRL.
		/// </summary>
		public const string P_MATERIAL_STEEL = "EP_MaterialEC.EP_MaterialSteelEC.1";
		
		public const string P_MATERIAL_CONCRETE = "EP_MaterialEC.EP_MaterialCrtEC.1";
		
		public const string P_MATERIAL_TIMBER = "EP_MaterialEC.EP_MaterialTimberEC.1";
		
		/// <summary>
		/// Each Guid field is built by the Guid(string) constructor, which accepts this braced,
		/// hyphenated form and ignores hex letter case. A malformed literal would throw
		/// FormatException inside the type initializer, and every later read of a static readonly
		/// field here would then throw TypeInitializationException. Guid.ToString with
		/// CBRACKET_FORMAT writes lowercase hex, so text made that way matches these literals only
		/// under a case-insensitive comparison. This value differs from TABLE_PROJECTDATA.
		/// </summary>
		public static readonly System.Guid CONTAINER_PROJECT = new System.Guid("{AC021036-C943-4B46-88E4-72CFB9D9391C}");
		
		/// <summary>
		/// Equal to TABLE_LAYER. Since Guid equality compares values, either field can stand for
		/// the other in a comparison.
		/// </summary>
		public static readonly System.Guid CONTAINER_LAYER = new System.Guid("{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}");
		
		/// <summary>
		/// Differs from TABLE_CROSSSECTION, one of only three CONTAINER_ values with no equal
		/// TABLE_ field. Code must not swap the two when looking up cross-sections.
		/// </summary>
		public static readonly System.Guid CONTAINER_CROSSSECTION = new System.Guid("{2127A9B3-36BD-11D4-B337-00104BC3B531}");
		
		/// <summary>
		/// Differs from TABLE_MATERIAL_EC and from the steel, concrete and timber material tables.
		/// With CONTAINER_PROJECT and CONTAINER_CROSSSECTION, this is one of the three CONTAINER_
		/// fields whose value appears under no TABLE_ name.
		/// </summary>
		public static readonly System.Guid CONTAINER_MATERIAL = new System.Guid("{77705284-EEB9-11D4-B450-00104BC3B531}");
		
		/// <summary>
		/// From here to CONTAINER_STOREYS, every container Guid equals some TABLE_ Guid. For
		/// example, CONTAINER_NODE and TABLE_NODE both hold {39A7F468-A0D4-4DFF-8E5C-5843E1807D13},
		/// so Equals between them returns true.
		/// </summary>
		public static readonly System.Guid CONTAINER_NODE = new System.Guid("{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}");
		
		public static readonly System.Guid CONTAINER_BEAM = new System.Guid("{ECB5D684-7357-11D4-9F6C-00104BC3B443}");
		
		/// <summary>
		/// Equal to TABLE_NODESUPPORT, whose name orders the words differently. Searching by name
		/// alone does not pair them.
		/// </summary>
		public static readonly System.Guid CONTAINER_POINTSUPPORTNODE = new System.Guid("{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}");
		
		/// <summary>
		/// Equal to TABLE_POINTONBEAMSUPPORT. The word order in the two field names differs.
		/// </summary>
		public static readonly System.Guid CONTAINER_POINTONSUPPORTBEAM = new System.Guid("{D8610F70-C515-4688-9A3C-73AF9207AF36}");
		
		public static readonly System.Guid CONTAINER_LINESUPPORTLINE = new System.Guid("{61FC64DE-5B75-4074-BF61-DA1AAA0A194C}");
		
		public static readonly System.Guid CONTAINER_LINESUPPORTEDGE = new System.Guid("{24449635-FE8C-46B5-8C97-9E0CA33F0E70}");
		
		public static readonly System.Guid CONTAINER_INTERNALEDGE = new System.Guid("{4FCA60AD-9308-468B-BD02-3D4E17830029}");
		
		/// <summary>
		/// Equal to TABLE_LOADGROUP. P_ESA_LOADGROUPREF_PROP is the property field whose name
		/// refers to load groups.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADGROUP = new System.Guid("{F9D4AA72-49D5-11D4-A3CF-000000000000}");
		
		public static readonly System.Guid CONTAINER_LOADCASE = new System.Guid("{0908D21F-481F-11D4-AB84-00C06C452330}");
		
		/// <summary>
		/// One value under three names: this field, TABLE_LOADNODE and TABLE_LOADPOINTFORCEPOINT.
		/// Adding two of them as keys to a Dictionary&lt;Guid, …&gt; with Add throws
		/// ArgumentException for the second.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADPOINTFORCEPOINT = new System.Guid("{F8371A21-F459-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Equal to both TABLE_LOADNODEMOMENT and TABLE_LOADPOINTMOMENTPOINT.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADPOINTMOMENTPOINT = new System.Guid("{80A77F82-F6A0-11D4-94D7-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADLINEFORCELINE only. This line-force Guid has no third name.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINEFORCELINE = new System.Guid("{BC16B3C6-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADBEAMMOMENT and TABLE_LOADLINEMOMENT, so three field names resolve to
		/// one value.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINEMOMENTLINE = new System.Guid("{80A77F84-F6A0-11D4-94D7-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADBEAMPOINT and TABLE_LOADPOINTFORCELINE. It differs from
		/// CONTAINER_LOADLINEFORCELINE in one hex digit of its first group, which makes a slip when
		/// copying easy.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADPOINTFORCELINE = new System.Guid("{BC16B3C2-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADBEAMPOINTMOMENT and TABLE_LOADPOINTMOMENTLINE.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADPOINTMOMENTLINE = new System.Guid("{6A363EA4-0BD3-42C0-973A-8C48B14C9FB9}");
		
		/// <summary>
		/// Equal to TABLE_LOADTHERMAL and TABLE_LOADLINETHERMAL.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINETHERMALLINE = new System.Guid("{80A77F86-F6A0-11D4-94D7-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADTRANSLATION, whose name drops the LINELINE part.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINETRANSLATIONLINE = new System.Guid("{5B4E2C84-A920-4FF0-9368-789B5F82DE8D}");
		
		/// <summary>
		/// Equal to TABLE_LOADCOMBINATION. The matching string, TBLNAME_LOADCOMBINATION, is the one
		/// with the DataSetTortetraTom prefix.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADCOMBINATION = new System.Guid("{C0FBF7E1-4A71-11D4-AB86-00C06C452330}");
		
		public static readonly System.Guid CONTAINER_LOADPOINTFORCEFREE = new System.Guid("{E03984FC-B420-4C03-8D2F-72EA2FAB147D}");
		
		public static readonly System.Guid CONTAINER_LOADLINEFORCEFREE = new System.Guid("{F1A8072A-7476-4C66-AB95-27AEE497E75C}");
		
		public static readonly System.Guid CONTAINER_LOADSURFACEFORCEFREE = new System.Guid("{3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8}");
		
		/// <summary>
		/// Equal to TABLE_LOADPNTMOMENTFREE and TABLE_LOADPOINTMOMENTFREE.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADPOINTMOMENTFREE = new System.Guid("{F92DA832-9046-44F4-B5E2-CEC576BDFC09}");
		
		/// <summary>
		/// Equal to TABLE_LOADLINEFORCESURFACE. Here the CONTAINER_ name says EDGE where the TABLE_
		/// name says SURFACE, for the same value.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINEFORCEEDGE = new System.Guid("{BC16B3C8-F464-11D4-94D3-000000000000}");
		
		public static readonly System.Guid CONTAINER_LOADLINEROTATIONLINE = new System.Guid("{649FFAE2-0C32-4CF6-8FBA-DBE5F87DC2DE}");
		
		public static readonly System.Guid CONTAINER_LOADPOINTROTATIONLINE = new System.Guid("{80A77F8C-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid CONTAINER_LOADPOINTTRANSLATIONLINE = new System.Guid("{80A77F8E-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid CONTAINER_LOADSURFACEFORCESURFACE = new System.Guid("{BC16B3CA-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Equal to TABLE_LOADLINEMOMENTEDGE. The related string TBLNAME_LOADLINEMOMENTEDGE ends in
		/// EP_LineMomentSurface.
		/// </summary>
		public static readonly System.Guid CONTAINER_LOADLINEMOMENTEDGE = new System.Guid("{C8390D34-1C9A-4190-8EEC-1A1BC146D5DA}");
		
		public static readonly System.Guid CONTAINER_LOADSURFACETHERMALSURFACE = new System.Guid("{DE1557F2-839A-4816-899A-E8D6D84C1120}");
		
		public static readonly System.Guid CONTAINER_RIGIDARM = new System.Guid("{5A3B44E9-D820-4539-B52E-A2230C78495B}");
		
		public static readonly System.Guid CONTAINER_ARBITRARYBEAM = new System.Guid("{88B256F1-527E-4CC8-B78F-87BE44CF2E04}");
		
		/// <summary>
		/// Equal to TABLE_HINGE. The next field, for 2D members, equals TABLE_HINGE2DMEMBERS.
		/// </summary>
		public static readonly System.Guid CONTAINER_HINGE = new System.Guid("{56DE8D92-C9D3-11D4-A46B-00C06C542707}");
		
		public static readonly System.Guid CONTAINER_HINGE2DMEMBERS = new System.Guid("{73A30999-84BB-4326-AB5B-59E401F1EEBA}");
		
		/// <summary>
		/// Equal to TABLE_SURFACE.
		/// </summary>
		public static readonly System.Guid CONTAINER_SURFACE = new System.Guid("{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}");
		
		public static readonly System.Guid CONTAINER_SUBREGION = new System.Guid("{574D0077-2B60-47EB-AF81-F06E54C7BB1A}");
		
		public static readonly System.Guid CONTAINER_OPENING = new System.Guid("{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}");
		
		/// <summary>
		/// Equal to TABLE_NONLINEAR_INITSTRESS_. That TABLE_ name ends in an extra underscore, so a
		/// reference must include it.
		/// </summary>
		public static readonly System.Guid CONTAINER_NONLINEAR_INITSTRESS = new System.Guid("{02AC59F3-478B-44C3-A350-E78DA69D7520}");
		
		public static readonly System.Guid CONTAINER_HAUNCH = new System.Guid("{AFA13464-9AD1-4691-880A-9AF1F41351F1}");
		
		/// <summary>
		/// The literal has lowercase letters in its third group. Guid parsing ignores case, so this
		/// value equals TABLE_SCAFFOLDATTRIBUTES, whose literal is written the same way.
		/// </summary>
		public static readonly System.Guid CONTAINER_SCAFFOLDATTR = new System.Guid("{13F8E92A-F7CD-423a-91B7-EB3157334B2F}");
		
		public static readonly System.Guid CONTAINER_UCS = new System.Guid("{0F6CCC5F-52B6-4E28-8243-ED64B5E8D5A2}");
		
		/// <summary>
		/// From CONTAINER_NUT to CONTAINER_STEELCONNECTION, each Guid equals the TABLE_ field of
		/// the same suffix and goes with a TBLNAME_ string of that suffix.
		/// </summary>
		public static readonly System.Guid CONTAINER_NUT = new System.Guid("{8E33F3F4-6EF0-4FC5-AF0C-B4CBD7A30F24}");
		
		public static readonly System.Guid CONTAINER_WASHER = new System.Guid("{B90A6778-FB75-4506-9B3C-D306F5BF8535}");
		
		public static readonly System.Guid CONTAINER_BOLT = new System.Guid("{600E9F31-B064-4C87-988D-39DB84F184BA}");
		
		public static readonly System.Guid CONTAINER_BACKINGPLATE = new System.Guid("{27FC4A86-DCF6-4DBF-8140-FD04C15E1892}");
		
		public static readonly System.Guid CONTAINER_BOLTASSEMBLY = new System.Guid("{91F9D447-3859-4F9D-B7C4-28E1C7F9A862}");
		
		public static readonly System.Guid CONTAINER_BOLTARRAY = new System.Guid("{D5FDFA14-4910-49BB-9D8A-19D4AD515191}");
		
		public static readonly System.Guid CONTAINER_CADHAUNCH = new System.Guid("{5A201851-37F0-43F5-B7A5-57F2977A90AF}");
		
		public static readonly System.Guid CONTAINER_CLEAT = new System.Guid("{62D04F1E-CAAA-4411-885A-330178354A04}");
		
		public static readonly System.Guid CONTAINER_ENDPLATE = new System.Guid("{BECE1F92-235D-421D-8DA2-65DAD0621B4F}");
		
		public static readonly System.Guid CONTAINER_FLANGEWIDENER = new System.Guid("{D7168AA4-7C8F-429C-9D95-62C6BBE740FA}");
		
		public static readonly System.Guid CONTAINER_PINBOLT = new System.Guid("{2B97EBB5-F26D-42C2-B1DD-D5DFE3CF7787}");
		
		public static readonly System.Guid CONTAINER_PINPLATE = new System.Guid("{B922CEA4-BF93-455B-86AC-5C494354291C}");
		
		public static readonly System.Guid CONTAINER_SHEARIRON = new System.Guid("{7C61AE82-4051-4CCF-AC05-44C0A4AFC3D0}");
		
		public static readonly System.Guid CONTAINER_SCHAUNCH = new System.Guid("{7812CA9A-B148-400C-9C56-4B3DF7D998C5}");
		
		public static readonly System.Guid CONTAINER_STIFFENER = new System.Guid("{2870EBCA-D1B1-4CE8-B77A-12E618AE5FE0}");
		
		public static readonly System.Guid CONTAINER_WEBDOUBLER = new System.Guid("{4A63BF13-9765-4613-86CC-494BE4183D4E}");
		
		public static readonly System.Guid CONTAINER_STEELCONNECTION = new System.Guid("{E1799B80-819E-4916-B5A4-EF3DD3C5F3FF}");
		
		/// <summary>
		/// The only CONTAINER_ field without a TBLNAME_ string of the same subject. It equals
		/// TABLE_STOREYS.
		/// </summary>
		public static readonly System.Guid CONTAINER_STOREYS = new System.Guid("{071CA49E-0D4A-4AE1-8F6F-C0A97E89D576}");
		
		/// <summary>
		/// Differs from CONTAINER_PROJECT, so the two project Guids are not interchangeable in Guid
		/// comparisons. The property fields P_PROJECT_PROP through P_PART_PROP sit further down.
		/// </summary>
		public static readonly System.Guid TABLE_PROJECTDATA = new System.Guid("{CB23B6EA-630A-11D4-A3F1-000000000000}");
		
		/// <summary>
		/// Same value as CONTAINER_LAYER.
		/// </summary>
		public static readonly System.Guid TABLE_LAYER = new System.Guid("{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}");
		
		/// <summary>
		/// Equal to TABLE_STEELMTRL. TABLE_CONCRETEMTRL differs from both only in the last hex
		/// digit of the first group (…3C against …3E).
		/// </summary>
		public static readonly System.Guid TABLE_MATERIAL_EC = new System.Guid("{D4447D3C-B0AA-11D4-BAE3-006008A4560F}");
		
		/// <summary>
		/// Differs from CONTAINER_CROSSSECTION. The property fields P_CSSREF_PROP, P_CSSTYPE_PROP
		/// and the CSSPARAM fields further down carry cross-section data.
		/// </summary>
		public static readonly System.Guid TABLE_CROSSSECTION = new System.Guid("{CA5EE7E6-8EC1-44ED-A0F6-B8A83F5D5540}");
		
		/// <summary>
		/// Holds the same value as TABLE_MATERIAL_EC, so code comparing against either name treats
		/// EC material and steel material alike.
		/// </summary>
		public static readonly System.Guid TABLE_STEELMTRL = new System.Guid("{D4447D3C-B0AA-11D4-BAE3-006008A4560F}");
		
		public static readonly System.Guid TABLE_CONCRETEMTRL = new System.Guid("{D4447D3E-B0AA-11D4-BAE3-006008A4560F}");
		
		/// <summary>
		/// The timber table's literal belongs to no other family of Guids in this class.
		/// </summary>
		public static readonly System.Guid TABLE_TIMBERMTRL = new System.Guid("{5B11F086-B37A-44BF-8FB6-EC02716CCC6E}");
		
		/// <summary>
		/// Same value as CONTAINER_BEAM. The string for the same subject is TBLNAME_BEAM.
		/// </summary>
		public static readonly System.Guid TABLE_BEAM = new System.Guid("{ECB5D684-7357-11D4-9F6C-00104BC3B443}");
		
		public static readonly System.Guid TABLE_NODE = new System.Guid("{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}");
		
		public static readonly System.Guid TABLE_NODESUPPORT = new System.Guid("{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}");
		
		public static readonly System.Guid TABLE_POINTONBEAMSUPPORT = new System.Guid("{D8610F70-C515-4688-9A3C-73AF9207AF36}");
		
		public static readonly System.Guid TABLE_LINESUPPORTLINE = new System.Guid("{61FC64DE-5B75-4074-BF61-DA1AAA0A194C}");
		
		public static readonly System.Guid TABLE_LINESUPPORTEDGE = new System.Guid("{24449635-FE8C-46B5-8C97-9E0CA33F0E70}");
		
		public static readonly System.Guid TABLE_HINGE = new System.Guid("{56DE8D92-C9D3-11D4-A46B-00C06C542707}");
		
		public static readonly System.Guid TABLE_HINGE2DMEMBERS = new System.Guid("{73A30999-84BB-4326-AB5B-59E401F1EEBA}");
		
		public static readonly System.Guid TABLE_SURFACE = new System.Guid("{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}");
		
		public static readonly System.Guid TABLE_OPENING = new System.Guid("{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}");
		
		/// <summary>
		/// The name ends in an underscore that CONTAINER_NONLINEAR_INITSTRESS lacks, although both
		/// hold one value.
		/// </summary>
		public static readonly System.Guid TABLE_NONLINEAR_INITSTRESS_ = new System.Guid("{02AC59F3-478B-44C3-A350-E78DA69D7520}");
		
		public static readonly System.Guid TABLE_RIGIDARM = new System.Guid("{5A3B44E9-D820-4539-B52E-A2230C78495B}");
		
		public static readonly System.Guid TABLE_ARBITRARYBEAM = new System.Guid("{88B256F1-527E-4CC8-B78F-87BE44CF2E04}");
		
		public static readonly System.Guid TABLE_SUBREGION = new System.Guid("{574D0077-2B60-47EB-AF81-F06E54C7BB1A}");
		
		public static readonly System.Guid TABLE_INTERNALEDGE = new System.Guid("{4FCA60AD-9308-468B-BD02-3D4E17830029}");
		
		public static readonly System.Guid TABLE_HAUNCH = new System.Guid("{AFA13464-9AD1-4691-880A-9AF1F41351F1}");
		
		/// <summary>
		/// From here to TABLE_LOADPOINTMOMENTPOINT lie the load-related tables. Several are
		/// declared twice under different names, as listed at each declaration.
		/// </summary>
		public static readonly System.Guid TABLE_LOADGROUP = new System.Guid("{F9D4AA72-49D5-11D4-A3CF-000000000000}");
		
		public static readonly System.Guid TABLE_LOADCASE = new System.Guid("{0908D21F-481F-11D4-AB84-00C06C452330}");
		
		/// <summary>
		/// Same value as CONTAINER_LOADLINEFORCEEDGE. This is the Guid that goes with
		/// TBLNAME_LOADLINEFORCESURFACE.
		/// </summary>
		public static readonly System.Guid TABLE_LOADLINEFORCESURFACE = new System.Guid("{BC16B3C8-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Same value as TABLE_LOADPOINTFORCEPOINT and CONTAINER_LOADPOINTFORCEPOINT.
		/// </summary>
		public static readonly System.Guid TABLE_LOADNODE = new System.Guid("{F8371A21-F459-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Same value as TABLE_LOADPOINTMOMENTPOINT and CONTAINER_LOADPOINTMOMENTPOINT.
		/// </summary>
		public static readonly System.Guid TABLE_LOADNODEMOMENT = new System.Guid("{80A77F82-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADLINEFORCELINE = new System.Guid("{BC16B3C6-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Same value as TABLE_LOADLINEMOMENT.
		/// </summary>
		public static readonly System.Guid TABLE_LOADBEAMMOMENT = new System.Guid("{80A77F84-F6A0-11D4-94D7-000000000000}");
		
		/// <summary>
		/// Same value as TABLE_LOADPOINTFORCELINE.
		/// </summary>
		public static readonly System.Guid TABLE_LOADBEAMPOINT = new System.Guid("{BC16B3C2-F464-11D4-94D3-000000000000}");
		
		/// <summary>
		/// Same value as TABLE_LOADPOINTMOMENTLINE.
		/// </summary>
		public static readonly System.Guid TABLE_LOADBEAMPOINTMOMENT = new System.Guid("{6A363EA4-0BD3-42C0-973A-8C48B14C9FB9}");
		
		/// <summary>
		/// Same value as TABLE_LOADLINETHERMAL.
		/// </summary>
		public static readonly System.Guid TABLE_LOADTHERMAL = new System.Guid("{80A77F86-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADCOMBINATION = new System.Guid("{C0FBF7E1-4A71-11D4-AB86-00C06C452330}");
		
		public static readonly System.Guid TABLE_LOADPOINTFORCEFREE = new System.Guid("{E03984FC-B420-4C03-8D2F-72EA2FAB147D}");
		
		public static readonly System.Guid TABLE_LOADLINEFORCEFREE = new System.Guid("{F1A8072A-7476-4C66-AB95-27AEE497E75C}");
		
		public static readonly System.Guid TABLE_LOADSURFACEFORCEFREE = new System.Guid("{3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8}");
		
		public static readonly System.Guid TABLE_LOADTRANSLATION = new System.Guid("{5B4E2C84-A920-4FF0-9368-789B5F82DE8D}");
		
		/// <summary>
		/// Same value as TABLE_LOADPOINTMOMENTFREE, declared later with the longer spelling.
		/// </summary>
		public static readonly System.Guid TABLE_LOADPNTMOMENTFREE = new System.Guid("{F92DA832-9046-44F4-B5E2-CEC576BDFC09}");
		
		public static readonly System.Guid TABLE_LOADLINEROTATIONLINE = new System.Guid("{649FFAE2-0C32-4CF6-8FBA-DBE5F87DC2DE}");
		
		public static readonly System.Guid TABLE_LOADPOINTROTATIONLINE = new System.Guid("{80A77F8C-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADPOINTTRANSLATIONLINE = new System.Guid("{80A77F8E-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADSURFACEFORCESURFACE = new System.Guid("{BC16B3CA-F464-11D4-94D3-000000000000}");
		
		public static readonly System.Guid TABLE_LOADLINEMOMENTEDGE = new System.Guid("{C8390D34-1C9A-4190-8EEC-1A1BC146D5DA}");
		
		/// <summary>
		/// This field and the six after it, through TABLE_LOADPOINTMOMENTPOINT, each repeat a Guid
		/// already declared above under another TABLE_ name. An if-else chain testing both names of
		/// a pair reaches only its first branch for that value.
		/// </summary>
		public static readonly System.Guid TABLE_LOADLINEMOMENT = new System.Guid("{80A77F84-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADLINETHERMAL = new System.Guid("{80A77F86-F6A0-11D4-94D7-000000000000}");
		
		public static readonly System.Guid TABLE_LOADPOINTFORCELINE = new System.Guid("{BC16B3C2-F464-11D4-94D3-000000000000}");
		
		public static readonly System.Guid TABLE_LOADPOINTFORCEPOINT = new System.Guid("{F8371A21-F459-11D4-94D3-000000000000}");
		
		public static readonly System.Guid TABLE_LOADPOINTMOMENTFREE = new System.Guid("{F92DA832-9046-44F4-B5E2-CEC576BDFC09}");
		
		public static readonly System.Guid TABLE_LOADPOINTMOMENTLINE = new System.Guid("{6A363EA4-0BD3-42C0-973A-8C48B14C9FB9}");
		
		public static readonly System.Guid TABLE_LOADPOINTMOMENTPOINT = new System.Guid("{80A77F82-F6A0-11D4-94D7-000000000000}");
		
		/// <summary>
		/// Same value as CONTAINER_LOADSURFACETHERMALSURFACE and has no second TABLE_ name.
		/// </summary>
		public static readonly System.Guid TABLE_LOADSURFACETHERMALSURFACE = new System.Guid("{DE1557F2-839A-4816-899A-E8D6D84C1120}");
		
		/// <summary>
		/// Written with a lowercase group like CONTAINER_SCAFFOLDATTR. Both parse to the same Guid.
		/// </summary>
		public static readonly System.Guid TABLE_SCAFFOLDATTRIBUTES = new System.Guid("{13F8E92A-F7CD-423a-91B7-EB3157334B2F}");
		
		public static readonly System.Guid TABLE_UCS = new System.Guid("{0F6CCC5F-52B6-4E28-8243-ED64B5E8D5A2}");
		
		public static readonly System.Guid TABLE_STOREYS = new System.Guid("{071CA49E-0D4A-4AE1-8F6F-C0A97E89D576}");
		
		/// <summary>
		/// From TABLE_NUT to TABLE_STEELCONNECTION, each value equals the CONTAINER_ field of the
		/// same suffix.
		/// </summary>
		public static readonly System.Guid TABLE_NUT = new System.Guid("{8E33F3F4-6EF0-4FC5-AF0C-B4CBD7A30F24}");
		
		public static readonly System.Guid TABLE_WASHER = new System.Guid("{B90A6778-FB75-4506-9B3C-D306F5BF8535}");
		
		public static readonly System.Guid TABLE_BOLT = new System.Guid("{600E9F31-B064-4C87-988D-39DB84F184BA}");
		
		public static readonly System.Guid TABLE_BACKINGPLATE = new System.Guid("{27FC4A86-DCF6-4DBF-8140-FD04C15E1892}");
		
		public static readonly System.Guid TABLE_BOLTASSEMBLY = new System.Guid("{91F9D447-3859-4F9D-B7C4-28E1C7F9A862}");
		
		public static readonly System.Guid TABLE_BOLTARRAY = new System.Guid("{D5FDFA14-4910-49BB-9D8A-19D4AD515191}");
		
		public static readonly System.Guid TABLE_CADHAUNCH = new System.Guid("{5A201851-37F0-43F5-B7A5-57F2977A90AF}");
		
		public static readonly System.Guid TABLE_CLEAT = new System.Guid("{62D04F1E-CAAA-4411-885A-330178354A04}");
		
		public static readonly System.Guid TABLE_ENDPLATE = new System.Guid("{BECE1F92-235D-421D-8DA2-65DAD0621B4F}");
		
		public static readonly System.Guid TABLE_FLANGEWIDENER = new System.Guid("{D7168AA4-7C8F-429C-9D95-62C6BBE740FA}");
		
		public static readonly System.Guid TABLE_PINBOLT = new System.Guid("{2B97EBB5-F26D-42C2-B1DD-D5DFE3CF7787}");
		
		public static readonly System.Guid TABLE_PINPLATE = new System.Guid("{B922CEA4-BF93-455B-86AC-5C494354291C}");
		
		public static readonly System.Guid TABLE_SHEARIRON = new System.Guid("{7C61AE82-4051-4CCF-AC05-44C0A4AFC3D0}");
		
		public static readonly System.Guid TABLE_SCHAUNCH = new System.Guid("{7812CA9A-B148-400C-9C56-4B3DF7D998C5}");
		
		public static readonly System.Guid TABLE_STIFFENER = new System.Guid("{2870EBCA-D1B1-4CE8-B77A-12E618AE5FE0}");
		
		public static readonly System.Guid TABLE_WEBDOUBLER = new System.Guid("{4A63BF13-9765-4613-86CC-494BE4183D4E}");
		
		public static readonly System.Guid TABLE_STEELCONNECTION = new System.Guid("{E1799B80-819E-4916-B5A4-EF3DD3C5F3FF}");
		
		/// <summary>
		/// From here on, the P_ fields, with NAME_PROP and MEMBER_PROP, hold Guids. Most are
		/// distinct, but a few pairs share a value, and these are marked where they are declared.
		/// None of these fields can be a switch case label, since static readonly values are not
		/// constants.
		/// </summary>
		public static readonly System.Guid NAME_PROP = new System.Guid("{4364BC01-AAB7-11D4-B3D9-00104BC3B531}");
		
		/// <summary>
		/// P_ESA_COORDX_PROP, P_ESA_COORDY_PROP and P_ESA_COORDZ_PROP differ from
		/// P_COORDINATE_X_PROP, P_COORDINATE_Y_PROP and P_COORDINATE_Z_PROP below. The two
		/// coordinate sets are separate keys.
		/// </summary>
		public static readonly System.Guid P_ESA_COORDX_PROP = new System.Guid("{C1DD759A-4291-481B-B819-92E3AA9E04B7}");
		
		public static readonly System.Guid P_ESA_COORDY_PROP = new System.Guid("{A84A15AC-FEC2-4C27-84B4-CFA676615934}");
		
		public static readonly System.Guid P_ESA_COORDZ_PROP = new System.Guid("{1017EA1E-F76B-4D4B-8A4C-7E58FDED1B02}");
		
		/// <summary>
		/// A second Z field with its own value, distinct from P_ESA_COORDZ_PROP.
		/// </summary>
		public static readonly System.Guid P_ESA_COORDZ2_PROP = new System.Guid("{07B9CEDF-76BA-49F1-BEA4-66595982516A}");
		
		/// <summary>
		/// Equal to P_ESA_LCS_VECTOR_X_PROP. The two literals differ only in the case of "4B67"
		/// against "4b67", and Guid parsing ignores that.
		/// </summary>
		public static readonly System.Guid P_COORDINATE_X_PROP = new System.Guid("{582C3E5E-5C1E-4B67-A602-BEABCA765A8F}");
		
		/// <summary>
		/// Equal to P_ESA_LCS_VECTOR_Y_PROP. Here the two literals are identical text.
		/// </summary>
		public static readonly System.Guid P_COORDINATE_Y_PROP = new System.Guid("{538CCED0-4E15-4427-B1F5-96A9220C5749}");
		
		/// <summary>
		/// Equal to P_ESA_LCS_VECTOR_Z_PROP. The literals differ only in the case of "4A52" against
		/// "4a52".
		/// </summary>
		public static readonly System.Guid P_COORDINATE_Z_PROP = new System.Guid("{C32BD883-A424-4A52-AC7D-7779CDF59FB3}");
		
		/// <summary>
		/// This field, P_ESA_CATALOGID_PROP and P_ESA_CATALOGITEM_PROP differ only in the last hex
		/// digit of the first group (…5619, …561A, …561B). A one-character slip picks another
		/// field.
		/// </summary>
		public static readonly System.Guid P_ESA_SUB_NAME_PROP = new System.Guid("{AABC5619-C776-41DC-83FE-26DAF0F4A948}");
		
		public static readonly System.Guid P_ESA_CATALOGID_PROP = new System.Guid("{AABC561A-C776-41DC-83FE-26DAF0F4A948}");
		
		public static readonly System.Guid P_ESA_CATALOGITEM_PROP = new System.Guid("{AABC561B-C776-41DC-83FE-26DAF0F4A948}");
		
		/// <summary>
		/// Distinct from P_MATERIAL_REF_PROP and from the material-reference fields of the
		/// steel-connection parts (P_EP_MTRLREF_PROP and others).
		/// </summary>
		public static readonly System.Guid P_ESA_MATERIAL_PROP = new System.Guid("{B231C204-6CB8-4165-A9F2-ECFC727F1A8A}");
		
		public static readonly System.Guid P_ESA_PARAMETRS_PROP = new System.Guid("{8FB50711-37F9-4FCA-8135-E5EE1D5CCA8F}");
		
		/// <summary>
		/// Differs by one hex digit from P_ESA_LCS_PROP (…D2) and P_ELEMENT_TYPE_PROP (…D0). The
		/// three are separate keys despite their near-equal literals.
		/// </summary>
		public static readonly System.Guid P_ESA_FEM_PROP = new System.Guid("{7ACE87D1-E095-11D4-AE45-000000000000}");
		
		public static readonly System.Guid P_ESA_LONG_PROP = new System.Guid("{997A99EA-61DB-455E-A415-13483EA42D1C}");
		
		/// <summary>
		/// Distinct from P_LENGTH_PROP, P_BA_LENGTH_PROP, P_BAR_LENGTH_PROP, P_FW_LENGTH_PROP and
		/// P_SI_LENGTH_PROP. Each length field is its own key.
		/// </summary>
		public static readonly System.Guid P_ESA_LENGTH_PROP = new System.Guid("{948BDEE1-AF48-4B0F-892D-89A701325C9B}");
		
		public static readonly System.Guid P_ESA_ROLLEDSECTION_PROP = new System.Guid("{4C40D82E-B88B-4C86-93D1-51D93D836361}");
		
		public static readonly System.Guid P_ESA_SHAPE_PROP = new System.Guid("{4B767590-6764-41E8-AD5B-48216A3AA4CD}");
		
		/// <summary>
		/// Differs from P_ELEMENTCOORDSYS_PROP only in the last digit of the first group (…941
		/// against …940).
		/// </summary>
		public static readonly System.Guid P_ESA_CROSSSECTION_PROP = new System.Guid("{BAE6D941-E0C7-11D4-AE46-000000000000}");
		
		/// <summary>
		/// The begin-node and end-node fields have unrelated values, so nothing orders them apart
		/// from their names.
		/// </summary>
		public static readonly System.Guid P_ESA_BEGINNODE_PROP = new System.Guid("{771CB578-EB31-4374-93CA-632E3A6BF147}");
		
		public static readonly System.Guid P_ESA_ENDNODE_PROP = new System.Guid("{275774D1-1C02-401A-9521-55B87438C694}");
		
		public static readonly System.Guid P_ESA_NATIONCODE_PROP = new System.Guid("{EC57E0A3-8330-42D6-BD1E-AE1BA3E081F5}");
		
		/// <summary>
		/// P_ESA_EY_PROP and P_ESA_EZ_PROP differ from P_LOAD_EY_PROP and P_LOAD_EZ_PROP further
		/// down, so the two eccentricity pairs are separate keys.
		/// </summary>
		public static readonly System.Guid P_ESA_EY_PROP = new System.Guid("{C2AE14E1-776A-4EFA-9ED6-E1299E8BF864}");
		
		public static readonly System.Guid P_ESA_EZ_PROP = new System.Guid("{4BC86268-EB4C-4880-AD61-7247F7B4CBD8}");
		
		public static readonly System.Guid P_ESA_LCS_PROP = new System.Guid("{7ACE87D2-E095-11D4-AE45-000000000000}");
		
		/// <summary>
		/// Equal to P_COORDINATE_X_PROP despite the lowercase "4b67". With P_ESA_LCS_VECTOR_Y_PROP
		/// and P_ESA_LCS_VECTOR_Z_PROP, all three vector fields alias the coordinate fields.
		/// </summary>
		public static readonly System.Guid P_ESA_LCS_VECTOR_X_PROP = new System.Guid("{582C3E5E-5C1E-4b67-A602-BEABCA765A8F}");
		
		public static readonly System.Guid P_ESA_LCS_VECTOR_Y_PROP = new System.Guid("{538CCED0-4E15-4427-B1F5-96A9220C5749}");
		
		public static readonly System.Guid P_ESA_LCS_VECTOR_Z_PROP = new System.Guid("{C32BD883-A424-4a52-AC7D-7779CDF59FB3}");
		
		/// <summary>
		/// The three LCS point fields have lowercase groups in their literals. They still parse to
		/// distinct Guids that match no other field.
		/// </summary>
		public static readonly System.Guid P_ESA_LCS_POINT_X_PROP = new System.Guid("{E5982F70-F8B4-4dac-BA20-A66A734E5494}");
		
		public static readonly System.Guid P_ESA_LCS_POINT_Y_PROP = new System.Guid("{627DF366-3FC9-4823-82C0-9B3DEF9C0025}");
		
		public static readonly System.Guid P_ESA_LCS_POINT_Z_PROP = new System.Guid("{7917D025-ED4F-4d77-B680-ECB6EF5FFE48}");
		
		/// <summary>
		/// Shares its literal family with P_E_MODULUS_PROP (…D31) and P_POISSON_COEFF_PROP (…D32).
		/// This one ends its first group in …D33.
		/// </summary>
		public static readonly System.Guid P_ESA_MATERIAL_TYPE_PROP = new System.Guid("{C7421D33-AF0C-11D4-BAE2-006008A4560F}");
		
		public static readonly System.Guid P_ESA_TYPE_PROP = new System.Guid("{D90C21C0-C7A8-11D4-B415-00104BC3B531}");
		
		/// <summary>
		/// Six value fields follow, from FX to RZ, each declared just before its TYPE partner, with
		/// P_ESA_SUPPORTTYPE_PROP placed between the FZ and RX pairs. Every one of the thirteen
		/// Guids is distinct.
		/// </summary>
		public static readonly System.Guid P_ESA_FX_PROP = new System.Guid("{49F80190-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPEFX_PROP = new System.Guid("{49F8018F-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_FY_PROP = new System.Guid("{49F80193-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPEFY_PROP = new System.Guid("{49F80192-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_FZ_PROP = new System.Guid("{49F80196-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPEFZ_PROP = new System.Guid("{49F80195-A4E5-11D4-A43A-000000000000}");
		
		/// <summary>
		/// Shares its literal family with P_ANGLESUPPORT_PROP (…CA against …CE), but the two are
		/// different keys.
		/// </summary>
		public static readonly System.Guid P_ESA_SUPPORTTYPE_PROP = new System.Guid("{7C7589CA-C90C-11D4-A46A-00C06C542707}");
		
		public static readonly System.Guid P_ESA_RX_PROP = new System.Guid("{49F80199-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPERX_PROP = new System.Guid("{49F80198-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_RY_PROP = new System.Guid("{49F8019C-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPERY_PROP = new System.Guid("{49F8019B-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_RZ_PROP = new System.Guid("{49F8019F-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_TYPERZ_PROP = new System.Guid("{49F8019E-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_INNERNODE_PROP = new System.Guid("{9BE7269A-977C-4084-85FB-F34296206BFA}");
		
		/// <summary>
		/// Distinct from P_LOAD_TBLGEO_PROP further down. Geometry tables for members and for loads
		/// use separate keys.
		/// </summary>
		public static readonly System.Guid P_ESA_TBLOFGEO_PROP = new System.Guid("{748A0933-F05E-4B33-B4D6-4854FCD612C8}");
		
		public static readonly System.Guid P_ESA_CLOSEDCURVE_PROP = new System.Guid("{E0DD8A0C-8E62-49BF-B2FF-CF737A0B65E5}");
		
		/// <summary>
		/// Distinct from P_NODEREF_PROP and P_SC_NODEREF_PROP. The three node-reference fields are
		/// not interchangeable.
		/// </summary>
		public static readonly System.Guid P_ESA_NODEREF_PROP = new System.Guid("{F140E9F9-E8C9-48F1-A305-7F1EB39EEB65}");
		
		/// <summary>
		/// Distinct from P_EDGE_PROP. P_EDGEIDX_PROP, P_EDGEIDX_WEIGHT_PROP and P_EDGE_WEIGHT_PROP
		/// are further separate keys.
		/// </summary>
		public static readonly System.Guid P_ESA_EDGE_PROP = new System.Guid("{406832D0-2125-4389-94E2-FD17D97BD027}");
		
		public static readonly System.Guid P_ESA_WEIGHT_PROP = new System.Guid("{23292B43-824E-4CC1-9376-83DA8BAC58DB}");
		
		public static readonly System.Guid P_ESA_LOAD_PROP = new System.Guid("{49F9F892-83EC-11D4-B37D-000000000000}");
		
		/// <summary>
		/// P_ESA_ACTIONTYPE_PROP, P_ESA_LOADTYPE_PROP, P_ESA_DIRECTION_PROP, P_SPECIFICATIOIN_PROP
		/// and P_DESCRIPTION_PROP differ only in the last digit of the first group (…DC0, …DC1,
		/// …DC3, …DC2, …DC8).
		/// </summary>
		public static readonly System.Guid P_ESA_ACTIONTYPE_PROP = new System.Guid("{11D48DC0-E0F4-11D4-A482-00C06C542707}");
		
		public static readonly System.Guid P_ESA_LOADGROUPREF_PROP = new System.Guid("{AA694EDC-83EA-11D4-B37D-000000000000}");
		
		public static readonly System.Guid P_ESA_LOADTYPE_PROP = new System.Guid("{11D48DC1-E0F4-11D4-A482-00C06C542707}");
		
		public static readonly System.Guid P_ESA_DIRECTION_PROP = new System.Guid("{11D48DC3-E0F4-11D4-A482-00C06C542707}");
		
		/// <summary>
		/// Carries no P_ prefix but is used the same way as the P_ fields. A search for P_ alone
		/// misses it and NAME_PROP.
		/// </summary>
		public static readonly System.Guid MEMBER_PROP = new System.Guid("{5BE4E6FE-0434-4AF7-8A3F-036B057CCB1E}");
		
		/// <summary>
		/// Holds the same Guid as P_DATE_PROP on the next declaration. A Guid-keyed lookup cannot
		/// keep separate entries for the two, and an equality test cannot tell which one a value
		/// came from.
		/// </summary>
		public static readonly System.Guid P_ESA_COORDEFINE_PROP = new System.Guid("{EDA4B5AB-8A80-11D4-A414-000000000000}");
		
		/// <summary>
		/// Same value as P_ESA_COORDEFINE_PROP.
		/// </summary>
		public static readonly System.Guid P_DATE_PROP = new System.Guid("{EDA4B5AB-8A80-11D4-A414-000000000000}");
		
		/// <summary>
		/// Same value as P_POSITIONX1_PROP further down. The two names refer to one key.
		/// </summary>
		public static readonly System.Guid P_ESA_POSSX_PROP = new System.Guid("{EDA4B5AE-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_ESA_REPEAT_PROP = new System.Guid("{EDA4B5AF-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_ESA_POSITION_PROP = new System.Guid("{9F02C1E2-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		/// <summary>
		/// Six more pairs follow, from UX to FIZ. In this block each TYPE field comes before its
		/// value field, the reverse of the FX block above. All twelve values are distinct.
		/// </summary>
		public static readonly System.Guid P_ESA_TYPEUX_PROP = new System.Guid("{9F02C1D0-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FUX_PROP = new System.Guid("{9F02C1D1-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_TYPEUY_PROP = new System.Guid("{9F02C1D3-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FUY_PROP = new System.Guid("{9F02C1D4-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_TYPEUZ_PROP = new System.Guid("{9F02C1D6-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FUZ_PROP = new System.Guid("{9F02C1D7-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_TYPEFIX_PROP = new System.Guid("{9F02C1D9-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FFIX_PROP = new System.Guid("{9F02C1DA-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_TYPEFIY_PROP = new System.Guid("{9F02C1DC-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FFIY_PROP = new System.Guid("{9F02C1DD-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_TYPEFIZ_PROP = new System.Guid("{9F02C1DF-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		public static readonly System.Guid P_ESA_FFIZ_PROP = new System.Guid("{9F02C1E0-5BA6-4F86-BA1D-7DE57A5BA67E}");
		
		/// <summary>
		/// The load-case reference has an unrelated literal, while P_ESA_LOADGROUPREF_PROP belongs
		/// to the family of P_ESA_LOAD_PROP.
		/// </summary>
		public static readonly System.Guid P_ESA_LOADCASEREF_PROP = new System.Guid("{AACF96D6-D986-421C-9FF2-D0B696A6B1F6}");
		
		/// <summary>
		/// P_ESA_LNDIRECTION_PROP, P_ESA_LNTYPE_PROP, P_ESA_VALUEF_PROP, P_ESA_VALUEF2_PROP,
		/// P_LBDISTRIBUTION_PROP and P_ANGLE_PROP share one literal family and differ in the first
		/// group.
		/// </summary>
		public static readonly System.Guid P_ESA_LNDIRECTION_PROP = new System.Guid("{49F8017D-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_LNTYPE_PROP = new System.Guid("{49F8017C-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_VALUEF_PROP = new System.Guid("{49F80183-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_VALUEF2_PROP = new System.Guid("{49F80184-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ESA_SYSTEM_PROP = new System.Guid("{ACC6FEC0-B7FC-11D4-ADD9-000000000000}");
		
		/// <summary>
		/// Distinct from P_ESA_MATERIAL_PROP.
		/// </summary>
		public static readonly System.Guid P_MATERIAL_REF_PROP = new System.Guid("{D30C2DD3-95DE-439B-A30D-0B1C27F9D9AC}");
		
		public static readonly System.Guid P_FEM_MODEL_PROP = new System.Guid("{323F8707-F52C-409A-BFAF-7A6EB0715295}");
		
		/// <summary>
		/// P_THICKNESS_TYPE_PROP, P_DIRECTION_PROP, P_THICKNESS_PROP and P_THICKNESS2_PROP share
		/// the first four groups of their literals and differ only in the last group's final
		/// digits. A copied literal needs that last group checked.
		/// </summary>
		public static readonly System.Guid P_THICKNESS_TYPE_PROP = new System.Guid("{82644AB6-D9DD-4636-B771-C6ED05FA9144}");
		
		public static readonly System.Guid P_MEMBER_SYSTEM_PLANE_AT_PROP = new System.Guid("{54DE517C-F821-4FDA-9D7C-4E552CA89126}");
		
		public static readonly System.Guid P_ECCENTRICITY_Z_PROP = new System.Guid("{92FAA4D4-FE27-49EA-9D21-91A7EC47E12E}");
		
		public static readonly System.Guid P_THICKNESS_PROP = new System.Guid("{82644AB6-D9DD-4636-B771-C6ED05FA9171}");
		
		public static readonly System.Guid P_THICKNESS2_PROP = new System.Guid("{82644AB6-D9DD-4636-B771-C6ED05FA9172}");
		
		/// <summary>
		/// The name is spelled SPECIFICATIOIN, and references must use that spelling.
		/// </summary>
		public static readonly System.Guid P_SPECIFICATIOIN_PROP = new System.Guid("{11D48DC2-E0F4-11D4-A482-00C06C542707}");
		
		public static readonly System.Guid P_DURATION_PROP = new System.Guid("{AA694ED6-83EA-11D4-B37D-000000000000}");
		
		/// <summary>
		/// Distinct from the UCS rotation fields P_UCS_ROT_X_PROP to P_UCS_ROT_Z_PROP.
		/// </summary>
		public static readonly System.Guid P_LCSROTATION_PROP = new System.Guid("{53958BB1-3582-4467-8007-B06C5A047327}");
		
		public static readonly System.Guid P_ELEMENTCOORDSYS_PROP = new System.Guid("{BAE6D940-E0C7-11D4-AE46-000000000000}");
		
		public static readonly System.Guid P_2DELMREF_PROP = new System.Guid("{BD1408E5-82C9-46E0-B773-2150F618DDA5}");
		
		/// <summary>
		/// P_PRJFILENAME_PROP, P_PROJECT_PROP, P_PART_PROP and P_PRJDESCRIPTION_PROP sit in one
		/// literal family (…A6 to …A9). P_PRJFILEPATH_PROP has an unrelated literal.
		/// </summary>
		public static readonly System.Guid P_PROJECT_PROP = new System.Guid("{EDA4B5A7-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_PRJDESCRIPTION_PROP = new System.Guid("{EDA4B5A9-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_PRJFILEPATH_PROP = new System.Guid("{596BB2CA-5907-4BF2-9DED-A4440B28EB53}");
		
		public static readonly System.Guid P_PRJFILENAME_PROP = new System.Guid("{EDA4B5A6-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_PART_PROP = new System.Guid("{EDA4B5A8-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_NONLINEARSTRESS_TYPE_PROP = new System.Guid("{B57F8AD0-8877-4102-B317-D8973600DB10}");
		
		/// <summary>
		/// P_RELATION_PROP and P_COEFF2_PROP share a literal family with P_ESA_LOAD_PROP but are
		/// distinct values.
		/// </summary>
		public static readonly System.Guid P_RELATION_PROP = new System.Guid("{49F9F891-83EC-11D4-B37D-000000000000}");
		
		public static readonly System.Guid P_COEFF2_PROP = new System.Guid("{49F9F896-83EC-11D4-B37D-000000000000}");
		
		/// <summary>
		/// Three rigid-arm fields with unrelated, distinct values.
		/// </summary>
		public static readonly System.Guid P_RIGINMASTER_PROP = new System.Guid("{3B7B7DCA-16DD-48AB-A470-1C585DC5BA42}");
		
		public static readonly System.Guid P_RIGINSLAVE_PROP = new System.Guid("{2E9A9B5C-134C-4F5F-8129-23EA27B6B8D8}");
		
		public static readonly System.Guid P_RIGINHIDGES_PROP = new System.Guid("{4AFE6092-829E-483A-A4D7-EAFEDE85DF60}");
		
		public static readonly System.Guid P_CSSREF_PROP = new System.Guid("{07CA475A-E8C9-48D6-83CA-4320D1CB7B2A}");
		
		public static readonly System.Guid P_SPANSTABLE_PROP = new System.Guid("{3D7F2F63-0F38-4F4E-A7F8-D153249D862B}");
		
		public static readonly System.Guid P_LENGTH_PROP = new System.Guid("{00000000-E640-4470-8F9F-275263C95844}");
		
		public static readonly System.Guid P_CSSTYPE_PROP = new System.Guid("{A3C75440-4D7E-4F42-98CC-2507E6BC1B54}");
		
		/// <summary>
		/// The start and end cross-section references have unrelated values, separate from
		/// P_CSSREF_PROP.
		/// </summary>
		public static readonly System.Guid P_CSSREFSTART_PROP = new System.Guid("{5AA00426-3642-4D3C-A24B-78C13522C120}");
		
		public static readonly System.Guid P_CSSREFEND_PROP = new System.Guid("{F2CF1921-FD89-422E-9310-BD6F001FF9DA}");
		
		/// <summary>
		/// P_CSSPARAMTYPE1_PROP and P_CSSPARAMTYPE2_PROP have unrelated literals.
		/// P_CSSPARAMETERS1_PROP and P_CSSPARAMETERS2_PROP differ from each other only in the
		/// fourth group.
		/// </summary>
		public static readonly System.Guid P_CSSPARAMTYPE1_PROP = new System.Guid("{49ADB28E-2C1A-452A-8F92-0AA32352946E}");
		
		public static readonly System.Guid P_CSSPARAMTYPE2_PROP = new System.Guid("{5C034F83-FAF0-4D6B-92C0-5C74AACAFEF9}");
		
		public static readonly System.Guid P_CSSPARAMETERS1_PROP = new System.Guid("{09B721F3-D7C0-4B80-0100-000000000000}");
		
		public static readonly System.Guid P_CSSPARAMETERS2_PROP = new System.Guid("{09B721F3-D7C0-4B80-0200-000000000000}");
		
		public static readonly System.Guid P_ALIGNMENT_PROP = new System.Guid("{BEFDF51A-C4F6-479F-BCF4-CD13230DA5A9}");
		
		public static readonly System.Guid P_LBDISTRIBUTION_PROP = new System.Guid("{49F80185-A4E5-11D4-A43A-000000000000}");
		
		/// <summary>
		/// Shares a literal family with P_POSITIONX2_PROP, P_LOAD_EY_PROP and P_LOAD_EZ_PROP, and
		/// each has its own value.
		/// </summary>
		public static readonly System.Guid P_LOCATION_PROP = new System.Guid("{F68C16F1-8E6D-11D4-A419-000000000000}");
		
		public static readonly System.Guid P_EXTENT_PROP = new System.Guid("{E360E1BB-587D-46A8-B387-A039F5497011}");
		
		/// <summary>
		/// Same value as P_ESA_POSSX_PROP.
		/// </summary>
		public static readonly System.Guid P_POSITIONX1_PROP = new System.Guid("{EDA4B5AE-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_POSITIONX2_PROP = new System.Guid("{F68C16F0-8E6D-11D4-A419-000000000000}");
		
		/// <summary>
		/// Same value as P_AUTHOR_PROP on the next declaration, so a Guid comparison cannot
		/// separate the two names.
		/// </summary>
		public static readonly System.Guid P_ORIGIN_PROP = new System.Guid("{EDA4B5AA-8A80-11D4-A414-000000000000}");
		
		/// <summary>
		/// Same value as P_ORIGIN_PROP.
		/// </summary>
		public static readonly System.Guid P_AUTHOR_PROP = new System.Guid("{EDA4B5AA-8A80-11D4-A414-000000000000}");
		
		/// <summary>
		/// P_YLEFT_PROP, P_ZTOP_PROP, P_YRIGHT_PROP and P_ZBOTTOM_PROP share a literal family with
		/// distinct values. The order of declaration is not the order of their first groups.
		/// </summary>
		public static readonly System.Guid P_YLEFT_PROP = new System.Guid("{49F80189-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_YRIGHT_PROP = new System.Guid("{49F8018B-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ZTOP_PROP = new System.Guid("{49F8018A-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_ZBOTTOM_PROP = new System.Guid("{49F8018C-A4E5-11D4-A43A-000000000000}");
		
		/// <summary>
		/// The load-combination fields follow. P_LDCOMBLC_PROP shares its value with
		/// P_HAUNCHPARAM_PROP further down.
		/// </summary>
		public static readonly System.Guid P_LDCOMBTYPE_PROP = new System.Guid("{B4E52211-83EE-11D4-B37D-000000000000}");
		
		/// <summary>
		/// Same Guid as P_HAUNCHPARAM_PROP. P_EXPLODE_PROP, P_PHASE_PROP and P_MASTERID_PROP
		/// continue the same literal family with distinct values.
		/// </summary>
		public static readonly System.Guid P_LDCOMBLC_PROP = new System.Guid("{1DC504C3-85BE-4323-B1EB-BADB2FA6A82B}");
		
		public static readonly System.Guid P_ESA_SUB_NAME2_PROP = new System.Guid("{389B00F7-5EE9-428B-BE8A-15727A8E57D1}");
		
		/// <summary>
		/// P_LDCCOEFICIENT_PROP and P_LDCOMBLCREF_PROP differ only in the last digit of the first
		/// group (…8D against …8E).
		/// </summary>
		public static readonly System.Guid P_LDCCOEFICIENT_PROP = new System.Guid("{138BF88D-1C80-4702-BE41-9E068C4F6131}");
		
		public static readonly System.Guid P_LDCOMBLCREF_PROP = new System.Guid("{138BF88E-1C80-4702-BE41-9E068C4F6131}");
		
		public static readonly System.Guid P_EXPLODE_PROP = new System.Guid("{1DC504C4-85BE-4323-B1EB-BADB2FA6A82B}");
		
		public static readonly System.Guid P_PHASE_PROP = new System.Guid("{1DC504C5-85BE-4323-B1EB-BADB2FA6A82B}");
		
		public static readonly System.Guid P_MASTERID_PROP = new System.Guid("{1DC504C6-85BE-4323-B1EB-BADB2FA6A82B}");
		
		public static readonly System.Guid P_LCOMDESCRIPT_PROP = new System.Guid("{B4E52219-83EE-11D4-B37D-000000000000}");
		
		/// <summary>
		/// The validity field and its FROM and TO bounds have three unrelated values.
		/// </summary>
		public static readonly System.Guid P_VALIDITY_PROP = new System.Guid("{0FB44074-7F6B-41A0-9CE3-EB7779861490}");
		
		public static readonly System.Guid P_VALIDITY_FROM_PROP = new System.Guid("{E1554D75-61DC-4CFD-96AB-3C84E7BE8B6A}");
		
		public static readonly System.Guid P_VALIDITY_TO_PROP = new System.Guid("{65F1B835-6639-403D-9D19-4CC7A519C8C1}");
		
		public static readonly System.Guid P_SYSTEM_LOAD_PROP = new System.Guid("{A98C4369-F195-4992-ACBE-9119E1E6E0A3}");
		
		public static readonly System.Guid P_LOAD_SELECT_PROP = new System.Guid("{CDAA15F3-0D30-41EE-8010-534623E39891}");
		
		public static readonly System.Guid P_SELECTED_OBJ_PROP = new System.Guid("{74BFFF75-F689-4C05-8362-A8C74A9C4ECC}");
		
		/// <summary>
		/// P_SUBTYPE_PROP, P_SUBTYPEHUMNAME_PROP, P_SUBID_PROP and P_SUBNAME_PROP are four distinct
		/// keys. P_SUBNAME_PROP is separate from P_ESA_SUB_NAME_PROP and P_ESA_SUB_NAME2_PROP.
		/// </summary>
		public static readonly System.Guid P_SUBTYPE_PROP = new System.Guid("{14137532-7119-40F3-A0CC-3C7AC13944F3}");
		
		public static readonly System.Guid P_SUBTYPEHUMNAME_PROP = new System.Guid("{CCBCF1E6-7D6C-42FD-AC25-85247C5708FC}");
		
		public static readonly System.Guid P_SUBID_PROP = new System.Guid("{B5ECF390-6CEF-4697-AED6-D5A173D41B59}");
		
		public static readonly System.Guid P_SUBNAME_PROP = new System.Guid("{188960DC-EBA4-4493-9BC9-6FC0B25CB2F0}");
		
		public static readonly System.Guid P_LOADLOCATION_PROP = new System.Guid("{E2B671A4-2A15-41E5-84BD-5A2A5B827A40}");
		
		public static readonly System.Guid P_LOAD_TBLGEO_PROP = new System.Guid("{7F9F0012-4FBC-4731-808E-84A6A78DA584}");
		
		public static readonly System.Guid P_NODENAME_PROP = new System.Guid("{69A30F79-122B-44FD-9D8E-C20A07FED8EB}");
		
		/// <summary>
		/// The three COORDU fields are distinct from both the P_ESA_COORD and P_COORDINATE sets.
		/// </summary>
		public static readonly System.Guid P_COORDUX_PROP = new System.Guid("{691F7087-E286-480A-ADBD-478710E6341C}");
		
		public static readonly System.Guid P_COORDUY_PROP = new System.Guid("{DBE9CDE0-61D0-4379-B822-085F36333AD6}");
		
		public static readonly System.Guid P_COORDUZ_PROP = new System.Guid("{E12A9C50-CF65-4B97-8C59-46DAF880AE8A}");
		
		public static readonly System.Guid P_EDGE_PROP = new System.Guid("{ECDF6620-F0FD-4476-B095-3610E641C35C}");
		
		/// <summary>
		/// P_SURDISTRIBUTION_PROP and P_Q1_PROP to P_Q3_PROP share a literal family (…20, …22, …23,
		/// …24) with distinct values.
		/// </summary>
		public static readonly System.Guid P_SURDISTRIBUTION_PROP = new System.Guid("{77B38320-D8EF-444A-B97D-64EE94ACCD39}");
		
		public static readonly System.Guid P_Q1_PROP = new System.Guid("{77B38322-D8EF-444A-B97D-64EE94ACCD39}");
		
		public static readonly System.Guid P_Q2_PROP = new System.Guid("{77B38323-D8EF-444A-B97D-64EE94ACCD39}");
		
		public static readonly System.Guid P_Q3_PROP = new System.Guid("{77B38324-D8EF-444A-B97D-64EE94ACCD39}");
		
		public static readonly System.Guid P_SELECT_SWITCH_PROP = new System.Guid("{FB100ED9-4125-4A32-8FAE-500B97B39046}");
		
		/// <summary>
		/// The material-property fields follow. P_THERMAL_EXPANSION_PROP differs from
		/// P_ULTIMATE_STRENGTH_PROP in one hex digit of the second group (86F1 against 86FA), so
		/// the two are easily confused.
		/// </summary>
		public static readonly System.Guid P_THERMAL_EXPANSION_PROP = new System.Guid("{0BE3B3D1-86F1-11D4-B3AC-00104BC3B531}");
		
		public static readonly System.Guid P_UNIT_MASS_PROP = new System.Guid("{FD667020-AB1A-11D4-A0DA-0001029E5330}");
		
		public static readonly System.Guid P_E_MODULUS_PROP = new System.Guid("{C7421D31-AF0C-11D4-BAE2-006008A4560F}");
		
		public static readonly System.Guid P_POISSON_COEFF_PROP = new System.Guid("{C7421D32-AF0C-11D4-BAE2-006008A4560F}");
		
		public static readonly System.Guid P_INDEPENDENT_G_PROP = new System.Guid("{97671FB7-B5BA-4919-AB8D-F5C4EEB88E9D}");
		
		public static readonly System.Guid P_G_MODULUS_PROP = new System.Guid("{EFE9E250-A71F-4CE9-8981-372A1AD5A321}");
		
		public static readonly System.Guid P_LOG_DECREMENT_PROP = new System.Guid("{AAD0FAB0-2ACF-44E9-845A-12E43260524E}");
		
		public static readonly System.Guid P_THERMAL_EXPANSION_FFR_PROP = new System.Guid("{AC3DB8F9-EF9F-40B8-96A3-CE7815BBF8E7}");
		
		public static readonly System.Guid P_SPECIFIC_HEAT_PROP = new System.Guid("{FEC68EE3-07B2-4D4F-9E83-D3C468458371}");
		
		public static readonly System.Guid P_THERMAL_CONDUCTIVITY_PROP = new System.Guid("{573962BE-2376-48E6-9527-098F1A4D736C}");
		
		/// <summary>
		/// P_ULTIMATE_STRENGTH_PROP and P_YIELD_STRENGTH_PROP differ only in the last digit of the
		/// first group.
		/// </summary>
		public static readonly System.Guid P_ULTIMATE_STRENGTH_PROP = new System.Guid("{0BE3B3D1-86FA-11D4-B3AC-00104BC3B531}");
		
		public static readonly System.Guid P_YIELD_STRENGTH_PROP = new System.Guid("{0BE3B3D2-86FA-11D4-B3AC-00104BC3B531}");
		
		public static readonly System.Guid P_ELEMENT_TYPE_PROP = new System.Guid("{7ACE87D0-E095-11D4-AE45-000000000000}");
		
		public static readonly System.Guid P_DELTAX_PROP = new System.Guid("{EDA4B5B0-8A80-11D4-A414-000000000000}");
		
		public static readonly System.Guid P_EDGEIDX_PROP = new System.Guid("{85F8CE07-AF66-4B70-8861-2B6DFD899DAE}");
		
		public static readonly System.Guid P_ALPHA_PROP = new System.Guid("{9C287EF4-E257-4725-97B0-2119868D2076}");
		
		public static readonly System.Guid P_SLABTYPE_PROP = new System.Guid("{9E0940DF-9062-456A-AF36-7F16AD031295}");
		
		/// <summary>
		/// P_MEMBER1_PROP and P_MEMBER2_PROP are distinct from MEMBER_PROP and from
		/// P_MEMBERID_PROP.
		/// </summary>
		public static readonly System.Guid P_MEMBER1_PROP = new System.Guid("{57BDF22A-442F-4AB6-A042-0DF191CC6099}");
		
		public static readonly System.Guid P_MEMBER2_PROP = new System.Guid("{B95B1E5E-0B7E-4A2F-9201-F45466B29A2E}");
		
		public static readonly System.Guid P_INTERSECTION_PROP = new System.Guid("{53061E06-934D-4C8D-8D6F-09F65E1C3833}");
		
		public static readonly System.Guid P_SHAPE2_PROP = new System.Guid("{EA31B9FE-329C-4DE7-9B0E-397A97799B7C}");
		
		public static readonly System.Guid P_INTERNALNODESTABLE_PROP = new System.Guid("{AE6AA708-CE5C-4465-B54B-214413ADAC4D}");
		
		public static readonly System.Guid P_INDEX_PROP = new System.Guid("{24262AAD-7B4D-42ED-B3F7-7D237B2A5484}");
		
		public static readonly System.Guid P_NODEREF_PROP = new System.Guid("{66C5A1C2-2989-4D02-847B-63E69B346911}");
		
		public static readonly System.Guid P_PANEL_PROP = new System.Guid("{4DB721AB-1D67-4C45-AA69-869D08219632}");
		
		/// <summary>
		/// P_CUT1DMEMBER_PROP and P_CONVERINTO1DMEMBER_PROP share their last three literal groups
		/// and differ in the first.
		/// </summary>
		public static readonly System.Guid P_CUT1DMEMBER_PROP = new System.Guid("{4844AF92-1FD4-11DC-8314-0800200C9A66}");
		
		public static readonly System.Guid P_CONVERINTO1DMEMBER_PROP = new System.Guid("{01FAF340-1FD4-11DC-8314-0800200C9A66}");
		
		public static readonly System.Guid P_EDGEIDX_WEIGHT_PROP = new System.Guid("{7069AABC-E38E-4F71-B4DE-3598A5D34449}");
		
		public static readonly System.Guid P_EDGE_WEIGHT_PROP = new System.Guid("{E4D7AF26-625F-4093-9B5C-CF6EC4FFC67A}");
		
		public static readonly System.Guid P_DIRECTION_PROP = new System.Guid("{82644AB6-D9DD-4636-B771-C6ED05FA9145}");
		
		public static readonly System.Guid P_PRIMARY_EFFECT_PROP = new System.Guid("{13D48DC6-E0F4-11D4-A482-00C06C542707}");
		
		public static readonly System.Guid P_DESCRIPTION_PROP = new System.Guid("{11D48DC8-E0F4-11D4-A482-00C06C542707}");
		
		public static readonly System.Guid P_POINTDEFINITION_PROP = new System.Guid("{21458FDE-FCCE-42F4-99BE-4D125E8F6496}");
		
		public static readonly System.Guid P_ANGLE_PROP = new System.Guid("{49F8017F-A4E5-11D4-A43A-000000000000}");
		
		public static readonly System.Guid P_LOADABOVE_JOINT_PROP = new System.Guid("{343CAF6D-9B4E-4D32-B8F2-07242B91F95C}");
		
		/// <summary>
		/// Distinct from P_ESA_EY_PROP. P_LOAD_EZ_PROP is likewise distinct from P_ESA_EZ_PROP.
		/// </summary>
		public static readonly System.Guid P_LOAD_EY_PROP = new System.Guid("{F68C16E3-8E6D-11D4-A419-000000000000}");
		
		public static readonly System.Guid P_LOAD_EZ_PROP = new System.Guid("{F68C16E4-8E6D-11D4-A419-000000000000}");
		
		public static readonly System.Guid P_LOAD_Q_PROP = new System.Guid("{2B793726-6A90-4FAD-925D-E8F6D8973976}");
		
		public static readonly System.Guid P_LDESCRIPTION_PROP = new System.Guid("{30A0A548-B4F3-43F1-9164-DBB4DB8274ED}");
		
		public static readonly System.Guid P_STRUCTALMODELONLY_PROP = new System.Guid("{B10E3C17-5025-4505-812D-324EF5283C0D}");
		
		public static readonly System.Guid P_CURRENTUSEDACTIVITY_PROP = new System.Guid("{215AFA19-2065-4D57-9C9C-C48B456ABD43}");
		
		public static readonly System.Guid P_ANGLESUPPORT_PROP = new System.Guid("{7C7589CE-C90C-11D4-A46A-00C06C542707}");
		
		public static readonly System.Guid P_POINT1_PROP = new System.Guid("{C9650E93-B8ED-4E59-B201-6DA692D1EC4E}");
		
		public static readonly System.Guid P_POINT2_PROP = new System.Guid("{DE5CBF71-EA0B-41EF-A6E9-DA364EDB741E}");
		
		/// <summary>
		/// Distinct from the layer Guids CONTAINER_LAYER and TABLE_LAYER.
		/// </summary>
		public static readonly System.Guid P_LAYERREF_PROP = new System.Guid("{35E4A750-E358-11D4-AE4C-000000000000}");
		
		/// <summary>
		/// Distinct from P_ST_REFSUBTABLE_PROP and from the four P_REFT_ fields at the end of the
		/// property list.
		/// </summary>
		public static readonly System.Guid P_REFTABLE_PROP = new System.Guid("{8F96D00B-2125-411D-9218-EF0038D0056F}");
		
		/// <summary>
		/// P_MEMBERTYPE_PROP, P_MEMBERTYPENAME_PROP, P_MEMBERID_PROP and P_MEMBERNAME_PROP are four
		/// distinct keys.
		/// </summary>
		public static readonly System.Guid P_MEMBERTYPE_PROP = new System.Guid("{3334884C-E566-404D-A135-4093CC88257D}");
		
		public static readonly System.Guid P_MEMBERTYPENAME_PROP = new System.Guid("{FF14758E-BC03-4650-88B5-5EA8F1016952}");
		
		public static readonly System.Guid P_MEMBERID_PROP = new System.Guid("{DD496603-20BD-4CF1-8C72-351306D89D08}");
		
		public static readonly System.Guid P_MEMBERNAME_PROP = new System.Guid("{66D67076-ED1C-44EC-BA07-93E993F493CB}");
		
		public static readonly System.Guid P_RAFTERPURLIN_OFFSETY_PROP = new System.Guid("{8DAC909A-D756-4E4C-917D-63B2AD317442}");
		
		public static readonly System.Guid P_RAFTERPURLIN_OFFSETZ_PROP = new System.Guid("{BB4D211C-96F1-4D22-9F16-3064F9C401EC}");
		
		/// <summary>
		/// Includes P_COMPID_PROP and P_GROUPTYPE_PROP, whose literals mix lowercase groups. They
		/// parse to distinct values that match no other field.
		/// </summary>
		public static readonly System.Guid P_ESAGUID_PROP = new System.Guid("{EB2C0F85-7275-4F94-9EA7-E8C3DBFB0FA6}");
		
		public static readonly System.Guid P_REFOBJNAME_PROP = new System.Guid("{10064DB8-8F40-44A8-BFB9-8FE3D7856A1A}");
		
		public static readonly System.Guid P_REFOBJGUID_PROP = new System.Guid("{0C6AE4CC-8881-4063-8522-44373337E991}");
		
		public static readonly System.Guid P_COMPID_PROP = new System.Guid("{DB365070-C9F3-4efe-A9AE-96C8D0E605C8}");
		
		public static readonly System.Guid P_GROUPTYPE_PROP = new System.Guid("{2E1EA1B7-4144-4d38-9F9E-9C657634678C}");
		
		/// <summary>
		/// Sixteen UCS fields follow: X, Y and Z, a type, nine axis components named
		/// P_UCS_&lt;axis&gt;_&lt;component&gt;_PROP, and three rotations. All have unrelated and
		/// distinct values.
		/// </summary>
		public static readonly System.Guid P_UCS_X_PROP = new System.Guid("{84D66BCF-92D3-4CCC-8C74-D93EA277D0D1}");
		
		public static readonly System.Guid P_UCS_Y_PROP = new System.Guid("{F825B33E-0A5A-4160-8452-3AEA6DC22933}");
		
		public static readonly System.Guid P_UCS_Z_PROP = new System.Guid("{D8A3D69C-E756-4E69-AB5C-C01FAAF168D3}");
		
		public static readonly System.Guid P_UCS_TYPE_PROP = new System.Guid("{6D9E5082-760F-4264-948C-0B4DDEE59EC7}");
		
		public static readonly System.Guid P_UCS_X_X_PROP = new System.Guid("{2CC29FD7-1CE1-4557-A4BC-64897817C13B}");
		
		public static readonly System.Guid P_UCS_X_Y_PROP = new System.Guid("{D732E62F-C8F6-437D-9D65-16C7F4A73534}");
		
		public static readonly System.Guid P_UCS_X_Z_PROP = new System.Guid("{51CE9466-846C-4344-A54E-E3433EAD7536}");
		
		public static readonly System.Guid P_UCS_Y_X_PROP = new System.Guid("{8FB73B55-9F69-4EB1-A5B4-83B201B4114C}");
		
		public static readonly System.Guid P_UCS_Y_Y_PROP = new System.Guid("{EC96B3FD-71B4-45CB-947D-27AD9E8B2E00}");
		
		public static readonly System.Guid P_UCS_Y_Z_PROP = new System.Guid("{4883EBCD-3B72-4181-988E-0FAC914727C3}");
		
		public static readonly System.Guid P_UCS_Z_X_PROP = new System.Guid("{634FF6AB-5E9C-4E1A-821C-66F1A086E867}");
		
		public static readonly System.Guid P_UCS_Z_Y_PROP = new System.Guid("{DDA460F9-BF84-4126-81B7-8DD0299F704F}");
		
		public static readonly System.Guid P_UCS_Z_Z_PROP = new System.Guid("{2957ECE5-16E8-42A1-8312-64417F972A9D}");
		
		public static readonly System.Guid P_UCS_ROT_X_PROP = new System.Guid("{71223BE0-A63F-4496-A714-B3BD17D8D6D6}");
		
		public static readonly System.Guid P_UCS_ROT_Y_PROP = new System.Guid("{22AEDD3D-300B-436C-AA5E-C7150260BD95}");
		
		public static readonly System.Guid P_UCS_ROT_Z_PROP = new System.Guid("{21D46848-DD13-4C4D-AD6C-259562BC30E8}");
		
		/// <summary>
		/// The haunch position has its own value. P_HAUNCHPARAM_PROP on the next declaration does
		/// not.
		/// </summary>
		public static readonly System.Guid P_HAUNCHPOSITION_PROP = new System.Guid("{64C58A80-786F-44D4-AF8E-E72B7F1ACF7F}");
		
		/// <summary>
		/// Same Guid as P_LDCOMBLC_PROP. A Guid-keyed map holding load-combination data and haunch
		/// data cannot keep separate entries for them.
		/// </summary>
		public static readonly System.Guid P_HAUNCHPARAM_PROP = new System.Guid("{1DC504C3-85BE-4323-B1EB-BADB2FA6A82B}");
		
		/// <summary>
		/// The fastener dimension fields follow, through P_BOLT_DIAMETER_PROP. All have unrelated
		/// and distinct values, separate from the steel-connection P_ fields after them.
		/// </summary>
		public static readonly System.Guid P_DIAMETER_PROP = new System.Guid("{B0A36FF5-222B-4924-8E9A-A8405804A852}");
		
		public static readonly System.Guid P_DIAGONAL_DIAMETER_PROP = new System.Guid("{C363C0D4-6524-4512-AF45-E72019E690EA}");
		
		public static readonly System.Guid P_HEIGHT_PROP = new System.Guid("{A3FA4C43-19B7-41ED-BDF3-6E496A893C8A}");
		
		public static readonly System.Guid P_INTERNAL_DIAMETER_PROP = new System.Guid("{E787DA58-4E8C-4D15-8BFF-E354F0B39FB7}");
		
		public static readonly System.Guid P_EXTERNAL_DIAMETER_PROP = new System.Guid("{2A346E00-B362-49B4-B950-4FF41875E306}");
		
		public static readonly System.Guid P_STEEL_THICKNESS_PROP = new System.Guid("{AF90FCC7-2DDA-4396-9853-8B6668B1F489}");
		
		public static readonly System.Guid P_BORE_HOLE_PROP = new System.Guid("{A501937D-4AEE-49FD-8523-6D7B55AE3237}");
		
		public static readonly System.Guid P_BOLTKEY_DIAMETER_PROP = new System.Guid("{43D20FB2-6A15-4E08-A95D-D9235E39A090}");
		
		public static readonly System.Guid P_HEAD_DIAMETER_PROP = new System.Guid("{E4A21AFA-12EA-4F33-A517-F14E6052EE17}");
		
		public static readonly System.Guid P_DIAGONAL_HEAD_DIAMETER_PROP = new System.Guid("{DCEE852C-83F6-489D-AC62-71BCB9320345}");
		
		public static readonly System.Guid P_HEAD_HEIGHT_PROP = new System.Guid("{1A950667-EC52-485B-8C4B-B210FDB652F2}");
		
		public static readonly System.Guid P_GROSS_CROSSSECTION_AREA_PROP = new System.Guid("{25BC9963-11F4-44EC-8FAD-62CEB87BB1DC}");
		
		public static readonly System.Guid P_TENSILE_STRESS_AREA_PROP = new System.Guid("{128CF243-6F2F-419B-90D0-3AF641E470F6}");
		
		public static readonly System.Guid P_BOLT_DIAMETER_PROP = new System.Guid("{A1BCF218-4AC4-4515-B5E7-67F7E93C2EC3}");
		
		/// <summary>
		/// Backing-plate properties. P_BACKING_PL_MATERIAL_PROP is distinct from the other MTRLREF
		/// fields.
		/// </summary>
		public static readonly System.Guid P_BACKING_PL_MATERIAL_PROP = new System.Guid("{97A1882B-D65D-4E92-A98F-17CD2860AE87}");
		
		public static readonly System.Guid P_BPL_THICKNESS_PROP = new System.Guid("{3CA92B14-90E8-4BC5-807E-B36A8583C965}");
		
		public static readonly System.Guid P_BPL_TOP_PROP = new System.Guid("{B05D7DA2-9636-4CEF-91D7-AB0C15A09216}");
		
		public static readonly System.Guid P_BPL_HEIGHT_PROP = new System.Guid("{243F4577-E265-4922-A594-6CA0B83EB29D}");
		
		/// <summary>
		/// The P_BA_ fields hold bolt-assembly data. P_BA_BOLTREF_PROP, P_BA_WASHERREF_PROP and
		/// P_BA_NUTREF_PROP match the fastener subjects TBLNAME_BOLT, TBLNAME_WASHER and
		/// TBLNAME_NUT by name.
		/// </summary>
		public static readonly System.Guid P_BA_BOLTREF_PROP = new System.Guid("{DA95DA67-2B64-4D38-8A00-740C9E3EEB3A}");
		
		public static readonly System.Guid P_BA_WASHERREF_PROP = new System.Guid("{80854EBD-82E2-4E79-B98C-EC46B64BBD12}");
		
		public static readonly System.Guid P_BA_NUTREF_PROP = new System.Guid("{5FAC8D56-09FE-430C-9489-F0923C87159E}");
		
		public static readonly System.Guid P_BA_WASHERATNUT_PROP = new System.Guid("{0093CAEF-090C-4513-AFCF-FA30C5B04F0E}");
		
		public static readonly System.Guid P_BA_WASHERATHEAD_PROP = new System.Guid("{F92DAA4B-C6A2-4F30-838D-37C6EE4B40E8}");
		
		public static readonly System.Guid P_BA_NUTGRADE_PROP = new System.Guid("{101E5E4B-ED41-4731-89A7-DB92121BE292}");
		
		public static readonly System.Guid P_BA_BOLTGRADE_PROP = new System.Guid("{21CBEE46-923C-4D06-8E80-37BFDDBEF30B}");
		
		public static readonly System.Guid P_BA_ULTENSTRENGTH_PROP = new System.Guid("{3A850F4C-1341-4182-97E0-9579FAE9371A}");
		
		public static readonly System.Guid P_BA_TYPE_PROP = new System.Guid("{F0085E26-5F2C-4CAD-A80C-CD6FD650858A}");
		
		public static readonly System.Guid P_BA_LENGTH_PROP = new System.Guid("{2AEB66EC-3FFD-4C96-B3F4-0FFC2CC2EAEA}");
		
		public static readonly System.Guid P_BA_GRIP_LOW_PROP = new System.Guid("{89479A40-DE95-4E91-91BE-A081CCB929E2}");
		
		public static readonly System.Guid P_BA_GRIP_UP_PROP = new System.Guid("{1C94F45C-F27D-4713-B9CC-67077D956BC0}");
		
		public static readonly System.Guid P_BA_LENGTHTYPE_PROP = new System.Guid("{8431F4F2-BE1A-4E48-92F5-894D8A10B01C}");
		
		public static readonly System.Guid P_BA_DELTA_PROP = new System.Guid("{02054B6B-436D-4365-BB5E-79E59EF78A88}");
		
		/// <summary>
		/// The bolt-array fields start here. P_BAR_BAREF_PROP matches the bolt-assembly subject by
		/// name.
		/// </summary>
		public static readonly System.Guid P_BAR_INBOLTSDIST_PROP = new System.Guid("{A7219F04-FF95-4F5A-8D66-1169D8F51DD8}");
		
		public static readonly System.Guid P_BAR_EXBOLTSDIST_PROP = new System.Guid("{27149B24-102A-4FDE-9E47-3AC013E0561B}");
		
		public static readonly System.Guid P_BAR_BAREF_PROP = new System.Guid("{287D1C39-1D49-4357-B2A0-A7BBFEC47E1E}");
		
		public static readonly System.Guid P_BAR_LENGTH_PROP = new System.Guid("{53FC2305-7482-4914-8FC7-1D571C12F5FD}");
		
		/// <summary>
		/// Fifty-one numbered pairs follow, P_BAR_1ROW_PROP to P_BAR_51LOCATION_PROP, making 102
		/// distinct Guids. The class offers no indexed access, so turning a row number into its
		/// fields takes a mapping written out by hand: for example, 3 maps to P_BAR_3ROW_PROP and
		/// P_BAR_3LOCATION_PROP. Numbers above 51 have no field.
		/// </summary>
		public static readonly System.Guid P_BAR_1ROW_PROP = new System.Guid("{C557E72E-FECB-7778-DCC4-A3CD250EA19F}");
		
		public static readonly System.Guid P_BAR_1LOCATION_PROP = new System.Guid("{42DBBCB2-0EBB-BEC3-3F49-657B98E7B2A0}");
		
		public static readonly System.Guid P_BAR_2ROW_PROP = new System.Guid("{1DBB8E38-BEFE-36BF-A715-459119D97EC1}");
		
		public static readonly System.Guid P_BAR_2LOCATION_PROP = new System.Guid("{878A16E1-D2C2-D416-B4BA-AF27505023E1}");
		
		public static readonly System.Guid P_BAR_3ROW_PROP = new System.Guid("{7267F7E8-3F50-A72D-DD07-DCEBDF948799}");
		
		public static readonly System.Guid P_BAR_3LOCATION_PROP = new System.Guid("{2ECCEA99-5236-B33B-3767-B44EBF68D15A}");
		
		public static readonly System.Guid P_BAR_4ROW_PROP = new System.Guid("{387734E3-1B0C-2281-A14E-D39D8AA6A10F}");
		
		public static readonly System.Guid P_BAR_4LOCATION_PROP = new System.Guid("{E6D42C49-D9CF-2D30-B6B7-90F5AC75E031}");
		
		public static readonly System.Guid P_BAR_5ROW_PROP = new System.Guid("{80B354CA-2BFF-EA06-5900-A166B1888230}");
		
		public static readonly System.Guid P_BAR_5LOCATION_PROP = new System.Guid("{33D10703-70DB-7BD5-E5DC-235278A9585D}");
		
		public static readonly System.Guid P_BAR_6ROW_PROP = new System.Guid("{8867DA8C-EFA4-56B4-7BAF-93DED14861EB}");
		
		public static readonly System.Guid P_BAR_6LOCATION_PROP = new System.Guid("{DFA728B6-0C2D-180D-4E32-F34E75C9E3E6}");
		
		public static readonly System.Guid P_BAR_7ROW_PROP = new System.Guid("{0EC30AA3-997C-DDE5-DC14-531257915750}");
		
		public static readonly System.Guid P_BAR_7LOCATION_PROP = new System.Guid("{6CC06EB5-6501-5907-9488-E91F682B5A39}");
		
		public static readonly System.Guid P_BAR_8ROW_PROP = new System.Guid("{EF6B51EA-AE74-39B0-8CC8-8944264702B8}");
		
		public static readonly System.Guid P_BAR_8LOCATION_PROP = new System.Guid("{3E63B924-377A-64E4-74B5-F2B40BC4B81D}");
		
		public static readonly System.Guid P_BAR_9ROW_PROP = new System.Guid("{BF50912E-130E-4579-0C21-848B386EDF3F}");
		
		public static readonly System.Guid P_BAR_9LOCATION_PROP = new System.Guid("{F57EEC30-213E-1B10-B81C-4D3A8004AB1E}");
		
		public static readonly System.Guid P_BAR_10ROW_PROP = new System.Guid("{B9AD2A5D-B8EC-6AD4-1CA0-F14124DF77C0}");
		
		public static readonly System.Guid P_BAR_10LOCATION_PROP = new System.Guid("{6BADDE9E-F920-E549-2771-588E60A804A2}");
		
		public static readonly System.Guid P_BAR_11ROW_PROP = new System.Guid("{7B675300-D5AA-1731-D067-4CC1509A7151}");
		
		public static readonly System.Guid P_BAR_11LOCATION_PROP = new System.Guid("{4158CFFB-0F50-C9B8-012A-31E997E27F9C}");
		
		public static readonly System.Guid P_BAR_12ROW_PROP = new System.Guid("{ED0043C4-25C1-B5CE-15B1-0387C960721E}");
		
		public static readonly System.Guid P_BAR_12LOCATION_PROP = new System.Guid("{2C2410AC-1330-9026-2B49-FB5DBA4805DC}");
		
		public static readonly System.Guid P_BAR_13ROW_PROP = new System.Guid("{BEF8461F-8DC2-22E2-AD07-36E11971AF9C}");
		
		public static readonly System.Guid P_BAR_13LOCATION_PROP = new System.Guid("{BE4CB785-7189-BBFC-6A3C-3858A82290F2}");
		
		public static readonly System.Guid P_BAR_14ROW_PROP = new System.Guid("{3688220E-E5B4-F17D-DFCA-A7EE2E14FCDF}");
		
		public static readonly System.Guid P_BAR_14LOCATION_PROP = new System.Guid("{79B6A213-FFF1-6EBA-BC11-0A0BCD492391}");
		
		public static readonly System.Guid P_BAR_15ROW_PROP = new System.Guid("{DE599015-98A1-9C27-2979-FB335020F3A5}");
		
		public static readonly System.Guid P_BAR_15LOCATION_PROP = new System.Guid("{DEBDD290-58FF-A175-BC6E-AA71FADF0B04}");
		
		public static readonly System.Guid P_BAR_16ROW_PROP = new System.Guid("{DBEA0046-F4D0-6753-A610-AA43FA2CA954}");
		
		public static readonly System.Guid P_BAR_16LOCATION_PROP = new System.Guid("{58535B64-9DEF-A537-ECBC-D44E138B367D}");
		
		public static readonly System.Guid P_BAR_17ROW_PROP = new System.Guid("{2E738BF7-207B-6B3F-3FB5-52193F43440F}");
		
		public static readonly System.Guid P_BAR_17LOCATION_PROP = new System.Guid("{713AB884-D6B7-9B6A-375A-65444770C42F}");
		
		public static readonly System.Guid P_BAR_18ROW_PROP = new System.Guid("{C7ED433F-E9D4-351D-83D5-B5CBC723A3EE}");
		
		public static readonly System.Guid P_BAR_18LOCATION_PROP = new System.Guid("{C1D95B56-4717-8725-E0DC-01551867FF7E}");
		
		public static readonly System.Guid P_BAR_19ROW_PROP = new System.Guid("{C554398F-0140-CADD-AA44-26A43AEE1F2C}");
		
		public static readonly System.Guid P_BAR_19LOCATION_PROP = new System.Guid("{BF5090D8-B3DE-8351-3857-955408A37C2D}");
		
		public static readonly System.Guid P_BAR_20ROW_PROP = new System.Guid("{9246E6C7-CF0E-993B-5508-F223AE29D7C8}");
		
		public static readonly System.Guid P_BAR_20LOCATION_PROP = new System.Guid("{175474AE-75E6-35A2-8778-0D964341BD67}");
		
		public static readonly System.Guid P_BAR_21ROW_PROP = new System.Guid("{C6DC3F14-0E35-900C-C7B9-8BFC6EBB4C3B}");
		
		public static readonly System.Guid P_BAR_21LOCATION_PROP = new System.Guid("{9A2954B2-AEFD-2E5A-B8E5-8FC55C72A2B7}");
		
		public static readonly System.Guid P_BAR_22ROW_PROP = new System.Guid("{FD483C68-02A3-0C00-F1D3-7E75234E511F}");
		
		public static readonly System.Guid P_BAR_22LOCATION_PROP = new System.Guid("{EA10F3E8-75ED-6BA0-ABEF-D4CA6BED96D6}");
		
		public static readonly System.Guid P_BAR_23ROW_PROP = new System.Guid("{D64CB638-2A4B-4F01-E5E8-8606A044B447}");
		
		public static readonly System.Guid P_BAR_23LOCATION_PROP = new System.Guid("{70235DA2-E780-2C6F-5CA7-9E4CE6F6E6EC}");
		
		public static readonly System.Guid P_BAR_24ROW_PROP = new System.Guid("{0109EE7D-4718-9420-9F08-68D6D452A32E}");
		
		public static readonly System.Guid P_BAR_24LOCATION_PROP = new System.Guid("{1649AEFF-E5CB-A77F-8DCD-028BC600B3F5}");
		
		/// <summary>
		/// The numbered pairs continue in strict order, so n's ROW field always comes just before
		/// n's LOCATION field.
		/// </summary>
		public static readonly System.Guid P_BAR_25ROW_PROP = new System.Guid("{60194EA2-0623-DE9D-B745-F858FED5B396}");
		
		public static readonly System.Guid P_BAR_25LOCATION_PROP = new System.Guid("{537BA423-2F0F-1778-8D52-CE93FCCB8AC7}");
		
		public static readonly System.Guid P_BAR_26ROW_PROP = new System.Guid("{FC7CCB51-5F30-25A7-5086-36E81A84C1DA}");
		
		public static readonly System.Guid P_BAR_26LOCATION_PROP = new System.Guid("{F6BFEE4B-B444-D7D9-EBB7-CA5911BE4553}");
		
		public static readonly System.Guid P_BAR_27ROW_PROP = new System.Guid("{562DC5D1-0809-2151-2409-3D4CCA760B87}");
		
		public static readonly System.Guid P_BAR_27LOCATION_PROP = new System.Guid("{6698434C-CBD5-9144-AE39-D43240C3ED7A}");
		
		public static readonly System.Guid P_BAR_28ROW_PROP = new System.Guid("{2E1B6A27-23B2-3305-23E0-AF098EB0A24B}");
		
		public static readonly System.Guid P_BAR_28LOCATION_PROP = new System.Guid("{9F0CF7DF-5D89-A202-7232-694FE33B6314}");
		
		public static readonly System.Guid P_BAR_29ROW_PROP = new System.Guid("{FAC0D6E8-EB0B-8A9F-E6CD-9F9F35B78056}");
		
		public static readonly System.Guid P_BAR_29LOCATION_PROP = new System.Guid("{897D0EBC-E114-0D36-A316-BC3688C9D0A6}");
		
		public static readonly System.Guid P_BAR_30ROW_PROP = new System.Guid("{7A0CE815-2A06-9DB0-5990-D16FFF20565A}");
		
		public static readonly System.Guid P_BAR_30LOCATION_PROP = new System.Guid("{F9AC5B66-0FA6-6AB8-8CA8-E3BBE98177BB}");
		
		public static readonly System.Guid P_BAR_31ROW_PROP = new System.Guid("{586ABCD9-A7BF-D621-434C-F138D3A2379D}");
		
		public static readonly System.Guid P_BAR_31LOCATION_PROP = new System.Guid("{39BA70EE-4834-303B-07B2-560A9657CC6A}");
		
		public static readonly System.Guid P_BAR_32ROW_PROP = new System.Guid("{0E811FCD-5DA7-663B-3E21-9874F3B28CB3}");
		
		public static readonly System.Guid P_BAR_32LOCATION_PROP = new System.Guid("{075968F3-29D0-290E-B7F5-A03B36DA0710}");
		
		public static readonly System.Guid P_BAR_33ROW_PROP = new System.Guid("{CBA8CF99-DF7C-285C-0C69-D363AF90522C}");
		
		public static readonly System.Guid P_BAR_33LOCATION_PROP = new System.Guid("{EFB542E4-05E6-EBF4-A602-C8792C393428}");
		
		public static readonly System.Guid P_BAR_34ROW_PROP = new System.Guid("{74FFDA9B-FFD0-F964-72D6-44ACD8C1942F}");
		
		public static readonly System.Guid P_BAR_34LOCATION_PROP = new System.Guid("{F3CE1144-2DB9-6F36-B02A-B59E85CC8763}");
		
		public static readonly System.Guid P_BAR_35ROW_PROP = new System.Guid("{AB5459C6-BB59-2D26-8812-0295FDAD0E17}");
		
		public static readonly System.Guid P_BAR_35LOCATION_PROP = new System.Guid("{389EA31E-5E76-2D0B-B950-BC1FD8640D89}");
		
		public static readonly System.Guid P_BAR_36ROW_PROP = new System.Guid("{96EAF935-5A85-008D-4B60-121D5DDE46D8}");
		
		public static readonly System.Guid P_BAR_36LOCATION_PROP = new System.Guid("{3C52E66A-0629-C748-9B00-B2FDBB36A759}");
		
		public static readonly System.Guid P_BAR_37ROW_PROP = new System.Guid("{D0FD0683-45F4-890D-E86B-0EC515910D41}");
		
		public static readonly System.Guid P_BAR_37LOCATION_PROP = new System.Guid("{5DB4B24F-51E5-324E-64DF-6CF6184666D6}");
		
		public static readonly System.Guid P_BAR_38ROW_PROP = new System.Guid("{7532E838-AA3A-0B93-61DB-A5A81ECC1371}");
		
		public static readonly System.Guid P_BAR_38LOCATION_PROP = new System.Guid("{6EB14C76-A134-C444-87C9-E6AB4A13F902}");
		
		public static readonly System.Guid P_BAR_39ROW_PROP = new System.Guid("{70647985-15E7-EB82-0370-2AA668A30132}");
		
		public static readonly System.Guid P_BAR_39LOCATION_PROP = new System.Guid("{6AA272F6-85C0-3173-5E30-C3664ECD9044}");
		
		public static readonly System.Guid P_BAR_40ROW_PROP = new System.Guid("{0D8142B1-96D5-8AD5-555D-228E6B7817B3}");
		
		public static readonly System.Guid P_BAR_40LOCATION_PROP = new System.Guid("{EC800F0E-3A18-1C8C-8776-4B8CBC4067EE}");
		
		public static readonly System.Guid P_BAR_41ROW_PROP = new System.Guid("{5E16BED8-0265-3FB5-47CD-D4EA4F10AD49}");
		
		public static readonly System.Guid P_BAR_41LOCATION_PROP = new System.Guid("{DD5AD7BA-F0A7-C6EF-9C4A-3B7C54020961}");
		
		public static readonly System.Guid P_BAR_42ROW_PROP = new System.Guid("{304768A8-2BAE-724E-7243-7F6424C0588A}");
		
		public static readonly System.Guid P_BAR_42LOCATION_PROP = new System.Guid("{291FD2E2-FCD8-025F-26AA-1DD02F4E0856}");
		
		public static readonly System.Guid P_BAR_43ROW_PROP = new System.Guid("{F87CFE06-FA87-7AC7-6275-235860DBF044}");
		
		public static readonly System.Guid P_BAR_43LOCATION_PROP = new System.Guid("{368411BF-06FB-66AA-55F5-345A68EA44E8}");
		
		public static readonly System.Guid P_BAR_44ROW_PROP = new System.Guid("{F671FE3E-1536-DBF2-EFC3-CFD2B048D41C}");
		
		public static readonly System.Guid P_BAR_44LOCATION_PROP = new System.Guid("{03B3467C-617C-6F57-7B1B-855D9E310DA6}");
		
		public static readonly System.Guid P_BAR_45ROW_PROP = new System.Guid("{738B8ED0-CAC7-7ABA-3FF0-6EBA143D7DE5}");
		
		public static readonly System.Guid P_BAR_45LOCATION_PROP = new System.Guid("{2B7BC196-7670-68D7-E40B-A8F32EBF0992}");
		
		public static readonly System.Guid P_BAR_46ROW_PROP = new System.Guid("{785F968C-3A53-6694-34E1-84DD9F9C6A40}");
		
		public static readonly System.Guid P_BAR_46LOCATION_PROP = new System.Guid("{E57A2DA4-9F67-0821-9A19-0010CD5A3498}");
		
		public static readonly System.Guid P_BAR_47ROW_PROP = new System.Guid("{5CFA9251-1261-8BAA-6341-588F2545845E}");
		
		public static readonly System.Guid P_BAR_47LOCATION_PROP = new System.Guid("{052DEF39-944B-43D1-97F1-22AD12C7366F}");
		
		public static readonly System.Guid P_BAR_48ROW_PROP = new System.Guid("{B9E8A433-E3A8-25C0-AF54-39DE1C28C5BB}");
		
		public static readonly System.Guid P_BAR_48LOCATION_PROP = new System.Guid("{B410BA9F-52F5-5B6C-1FAD-664BFEA1F589}");
		
		public static readonly System.Guid P_BAR_49ROW_PROP = new System.Guid("{FE6B9C34-89FA-08E8-3A1F-6822CDDBBD0E}");
		
		public static readonly System.Guid P_BAR_49LOCATION_PROP = new System.Guid("{6CCF40A4-64F2-FC16-BB7B-C04727641C9F}");
		
		/// <summary>
		/// The last numbered pairs. Entry 51 ends the sequence, and any code looping over row
		/// numbers must stop there.
		/// </summary>
		public static readonly System.Guid P_BAR_50ROW_PROP = new System.Guid("{B77F093B-B552-D335-0DC4-3244175BD328}");
		
		public static readonly System.Guid P_BAR_50LOCATION_PROP = new System.Guid("{7C3E53AB-EA87-6C09-B7BA-34896A4B0A19}");
		
		public static readonly System.Guid P_BAR_51ROW_PROP = new System.Guid("{03705F65-A281-5803-41C6-86F95562E08C}");
		
		public static readonly System.Guid P_BAR_51LOCATION_PROP = new System.Guid("{C1EC8C2F-3DA1-E8FC-0305-E15AC2404047}");
		
		/// <summary>
		/// Two unnumbered bolt-array fields follow the numbered pairs.
		/// </summary>
		public static readonly System.Guid P_BAR_BOLTPATTERN_PROP = new System.Guid("{43118750-2DD5-4EF8-BAA5-AA01EDE461E6}");
		
		public static readonly System.Guid P_BAR_BOLTREFERENCE_PROP = new System.Guid("{5C07C92B-D6EB-4917-B931-A34B65251A15}");
		
		/// <summary>
		/// The P_CH_ fields use the same prefix for seven properties. P_CH_HEIGHT_PROP and
		/// P_CH_THICKNESS_PROP are separate from other height and thickness keys.
		/// </summary>
		public static readonly System.Guid P_CH_TYPE_PROP = new System.Guid("{53ABE4F0-A628-49A6-A8CD-98A6F4488C8E}");
		
		public static readonly System.Guid P_CH_INPUTTYPE_PROP = new System.Guid("{D05813C5-CD8F-4125-81EC-2CEE800C3025}");
		
		public static readonly System.Guid P_CH_HEIGHT_PROP = new System.Guid("{E93C30C9-A66F-4823-A7B1-D18CE5422A7C}");
		
		public static readonly System.Guid P_CH_THICKNESS_PROP = new System.Guid("{8417E57B-2E7E-4ACC-9F19-4384959B3538}");
		
		public static readonly System.Guid P_CH_ANGLE_PROP = new System.Guid("{70F18FFF-007D-46DE-8AFE-894EDD682082}");
		
		public static readonly System.Guid P_CH_FLANGE_PROP = new System.Guid("{DE4B68F3-C8E7-4C21-88E5-D51B3E7DBEFF}");
		
		public static readonly System.Guid P_CH_FLANGEWIDTH_PROP = new System.Guid("{053C3936-453B-428B-BF09-0E75DB748638}");
		
		/// <summary>
		/// The P_CL_ fields: a cross-section reference, three size fields, a distance, a rotation
		/// and a symmetry field.
		/// </summary>
		public static readonly System.Guid P_CL_CSSREF_PROP = new System.Guid("{7D69C8A2-8770-4472-91B4-B47F838D24CF}");
		
		public static readonly System.Guid P_CL_B_PROP = new System.Guid("{B97EBE2C-C821-4000-9FF6-16B4EB569E68}");
		
		public static readonly System.Guid P_CL_H_PROP = new System.Guid("{C42C93A1-F536-444D-A6E9-2602D61668DD}");
		
		public static readonly System.Guid P_CL_P_PROP = new System.Guid("{ECA2565F-6DE8-4CD0-96EA-04E8AE658869}");
		
		public static readonly System.Guid P_CL_DISTANCE2CSS_PROP = new System.Guid("{B1ABDBEA-B9B6-4C8E-8715-990707EDAEBE}");
		
		public static readonly System.Guid P_CL_ROTATE_PROP = new System.Guid("{C8E2632A-DFA3-4B10-AC86-DD37DE628F67}");
		
		public static readonly System.Guid P_CL_SYMMETRICAL_PROP = new System.Guid("{25C2E51C-81FA-486D-82A9-EEF0BEB4BFF2}");
		
		/// <summary>
		/// The P_EP_ fields hold a material reference, a thickness, an input mode and six dimension
		/// fields. All are distinct.
		/// </summary>
		public static readonly System.Guid P_EP_MTRLREF_PROP = new System.Guid("{1A5DFDB8-8AC8-496E-8CD5-39F44B477AD7}");
		
		public static readonly System.Guid P_EP_THICKNESS_PROP = new System.Guid("{896EBA22-0565-42E4-8ACA-C35D91ADCFE1}");
		
		public static readonly System.Guid P_EP_INPUT_PROP = new System.Guid("{D1D5003B-6EBF-4F2D-A1AD-E5979C1DFEA4}");
		
		public static readonly System.Guid P_EP_TOP_PROP = new System.Guid("{A5B079B6-1453-407D-BCFB-323ACD2450AA}");
		
		public static readonly System.Guid P_EP_BOTTOM_PROP = new System.Guid("{EC4BB611-EE2C-49A6-8441-094C1EA8E6C7}");
		
		public static readonly System.Guid P_EP_LEFT_PROP = new System.Guid("{1F4D3F5B-B50B-4C75-8341-44A14F6286C4}");
		
		public static readonly System.Guid P_EP_RIGHT_PROP = new System.Guid("{2112C2C3-314F-4D3B-99AC-4E872EDEC01C}");
		
		public static readonly System.Guid P_EP_WIDTH_PROP = new System.Guid("{3E1C339D-D388-4DB4-B98E-CAAE15A5FC26}");
		
		public static readonly System.Guid P_EP_HEIGHT_PROP = new System.Guid("{D634F672-311E-4141-B9B5-88577CEF2898}");
		
		/// <summary>
		/// The P_FW_ fields hold three distinct values.
		/// </summary>
		public static readonly System.Guid P_FW_THICKNESS_PROP = new System.Guid("{E4E3A066-76EA-4CE8-82F6-C69109D6FA68}");
		
		public static readonly System.Guid P_FW_LENGTH_PROP = new System.Guid("{49F91D06-68AA-42B7-ACFB-98970B3012C7}");
		
		public static readonly System.Guid P_FW_HEIGHT_PROP = new System.Guid("{F9217AF9-A3A5-49C0-BB03-921A60751484}");
		
		/// <summary>
		/// Seven P_PB_ fields with the _R suffix. Seven with the _L suffix follow them, using the
		/// same member names, so code for one side maps to the other by swapping the suffix.
		/// </summary>
		public static readonly System.Guid P_PB_BAREF_R_PROP = new System.Guid("{3CCCDE11-0D4E-476F-95A6-9AF252625F38}");
		
		public static readonly System.Guid P_PB_Y1_R_PROP = new System.Guid("{DC26606C-1D30-44C6-9798-695666C8CAF0}");
		
		public static readonly System.Guid P_PB_Y2_R_PROP = new System.Guid("{E27E7492-84AE-4983-AA48-518F4BD5AB7E}");
		
		public static readonly System.Guid P_PB_X1_R_PROP = new System.Guid("{A19F07B3-9EB1-4B1C-877A-D1771FF05331}");
		
		public static readonly System.Guid P_PB_X2_R_PROP = new System.Guid("{E996FBD1-60B7-498F-8FB1-F17E692580D5}");
		
		public static readonly System.Guid P_PB_COL_R_PROP = new System.Guid("{6E78D813-2E42-4406-8FA1-888FD39E12E9}");
		
		public static readonly System.Guid P_PB_ROW_R_PROP = new System.Guid("{8277C0E4-B452-41AB-8B4D-950E279F8528}");
		
		/// <summary>
		/// The _L set mirrors the _R set above, with unrelated values.
		/// </summary>
		public static readonly System.Guid P_PB_BAREF_L_PROP = new System.Guid("{2C757B11-6E44-4D4B-864F-470709365845}");
		
		public static readonly System.Guid P_PB_Y1_L_PROP = new System.Guid("{D222ECDB-0425-4DE0-8D14-49AFD03A6421}");
		
		public static readonly System.Guid P_PB_Y2_L_PROP = new System.Guid("{21D66FA5-F9B9-4587-A8EA-A2DF47AEF10D}");
		
		public static readonly System.Guid P_PB_X1_L_PROP = new System.Guid("{12EE0C8F-CF3C-44E3-B6D9-6148258D373E}");
		
		public static readonly System.Guid P_PB_X2_L_PROP = new System.Guid("{859A7133-A0F2-40EA-9B34-859CB13CBBC9}");
		
		public static readonly System.Guid P_PB_COL_L_PROP = new System.Guid("{8DA24F32-E345-4E41-9F10-4C513C2080D2}");
		
		public static readonly System.Guid P_PB_ROW_L_PROP = new System.Guid("{BD4C2238-F3C4-4C94-89BC-E99CC6F7BFBB}");
		
		/// <summary>
		/// Eight P_PP_ fields, including a count and a symmetry field.
		/// </summary>
		public static readonly System.Guid P_PP_MTRLREF_PROP = new System.Guid("{EB9D5D42-F62E-4583-9B5B-CFB0D18CF824}");
		
		public static readonly System.Guid P_PP_THICKNESS_PROP = new System.Guid("{37EB6E88-CDB3-48DB-8763-7810005B23C2}");
		
		public static readonly System.Guid P_PP_B_PROP = new System.Guid("{36C8203B-89F4-44D2-A367-D1F64D918642}");
		
		public static readonly System.Guid P_PP_H_PROP = new System.Guid("{00FC2357-C7C9-4F4A-94BE-E8C9556A30EF}");
		
		public static readonly System.Guid P_PP_P_PROP = new System.Guid("{97CAD11D-FAFD-47CE-BEBB-55C1F46245AF}");
		
		public static readonly System.Guid P_PP_DISTANCE2CSS_PROP = new System.Guid("{AB3A35B3-1041-4762-9F49-CF851AB5EBD5}");
		
		public static readonly System.Guid P_PP_NUMPL_PROP = new System.Guid("{D5B689DE-BA6A-4548-9059-4A0B4A6AAE49}");
		
		public static readonly System.Guid P_PP_SYMMETRICAL_PROP = new System.Guid("{FA2DCC36-36B8-44DF-B989-7165761F617E}");
		
		/// <summary>
		/// Only two P_SI_ fields.
		/// </summary>
		public static readonly System.Guid P_SI_CSSREF_PROP = new System.Guid("{C1FFD4DC-EB67-43B0-AF4F-048FA8E5A5D5}");
		
		public static readonly System.Guid P_SI_LENGTH_PROP = new System.Guid("{D6FFDDB1-9A72-4F41-ACCE-CD980151EFF5}");
		
		/// <summary>
		/// The first P_ST_ block. More P_ST_ fields follow after the P_SC_ block, from
		/// P_ST_ZBOTTOM_PROP on.
		/// </summary>
		public static readonly System.Guid P_ST_MTRLREF_PROP = new System.Guid("{B15373B1-A599-4109-88DF-4576033E6151}");
		
		public static readonly System.Guid P_ST_DECREASE_PROP = new System.Guid("{F77430D8-3833-4658-95B9-626141CD89AB}");
		
		public static readonly System.Guid P_ST_STPOSITION_PROP = new System.Guid("{8DB0FC89-B4B1-4F10-85A4-18A088628CFE}");
		
		public static readonly System.Guid P_ST_THICKNESS_PROP = new System.Guid("{C4FED6F2-A200-4664-A592-C11FF28F2384}");
		
		public static readonly System.Guid P_ST_LOCATION_PROP = new System.Guid("{C7593D78-6989-4837-877C-90A399BFD913}");
		
		public static readonly System.Guid P_ST_STGEOMETRY_PROP = new System.Guid("{E1867D17-0044-4FB6-B235-5E3D7A5D37FB}");
		
		/// <summary>
		/// Six P_WB_ fields with distinct values.
		/// </summary>
		public static readonly System.Guid P_WB_THICKNESS_PROP = new System.Guid("{573D666E-75D0-46B8-B478-C6EAC0124928}");
		
		public static readonly System.Guid P_WB_MTRLREF_PROP = new System.Guid("{6BB6609D-B302-4061-B9CB-AE407F696704}");
		
		public static readonly System.Guid P_WB_SIZE_PROP = new System.Guid("{3EA7068A-47AE-4482-81E1-8C868A480839}");
		
		public static readonly System.Guid P_WB_TYPE_PROP = new System.Guid("{C53D9AEA-AF6D-42D3-B299-92A87A2E9C94}");
		
		public static readonly System.Guid P_WB_WIDTH_PROP = new System.Guid("{1F3E7FDC-C1E6-4706-9C99-2084FF707AF7}");
		
		public static readonly System.Guid P_WB_HEIGHT_PROP = new System.Guid("{C71A6284-5CD9-4FEF-ADE4-5CCDAE7FF257}");
		
		/// <summary>
		/// The P_SC_ block is the largest here and runs to P_SC_ADDPINBOLTSIDE1_PROP. Its fields
		/// refer to the connection parts whose TBLNAME_ strings share the SteelConnection prefix.
		/// </summary>
		public static readonly System.Guid P_SC_AXISTYPE_PROP = new System.Guid("{008F185B-F234-49F8-B490-D9D53F56DCAC}");
		
		public static readonly System.Guid P_SC_FRAMETYPE_PROP = new System.Guid("{6D0DAAA2-9B89-4696-B010-B92AD27656C8}");
		
		public static readonly System.Guid P_SC_CONTYPE_L_PROP = new System.Guid("{721E61C0-6D64-40F8-ACF4-9307E97CB962}");
		
		public static readonly System.Guid P_SC_CONTYPE_R_PROP = new System.Guid("{0E24D792-2946-4B53-81E1-F1E8547847D0}");
		
		public static readonly System.Guid P_SC_NODEREF_PROP = new System.Guid("{575124ED-7CC1-4E16-BB38-EDD0BB158B83}");
		
		public static readonly System.Guid P_SC_COLLOW_MEMBER_PROP = new System.Guid("{2ED70DCF-16B5-4A62-B40E-7BD6A0E4D1A2}");
		
		public static readonly System.Guid P_SC_LEFT_MEMBER_PROP = new System.Guid("{1E6BEE81-213C-4B8B-93FF-C95F4224DD83}");
		
		public static readonly System.Guid P_SC_RIGHT_MEMBER_PROP = new System.Guid("{BC3ABF50-BD42-42C8-A2AE-F15F1F2056FA}");
		
		public static readonly System.Guid P_SC_OUTPUT_PROP = new System.Guid("{459060F7-7BAF-4379-A4CB-22B29E5B1EB4}");
		
		public static readonly System.Guid P_SC_ELEMENT_TYPE_PROP = new System.Guid("{3982BE38-0DC0-46BD-AEB5-93E68378E6FD}");
		
		/// <summary>
		/// From P_SC_BASEPLATE_PROP to P_SC_ANCHOR_PROP, each field is named after one connection
		/// part. All hold distinct values.
		/// </summary>
		public static readonly System.Guid P_SC_BASEPLATE_PROP = new System.Guid("{0347745E-53CE-47D8-8703-58D07CC56748}");
		
		public static readonly System.Guid P_SC_ENDPLATE_PROP = new System.Guid("{036973AC-699C-4B62-85FF-90B649ADAEB6}");
		
		public static readonly System.Guid P_SC_PINNEDPLATE_PROP = new System.Guid("{02277064-F334-4C9A-926F-4DF6DAA62819}");
		
		public static readonly System.Guid P_SC_BACKINGPLATE_PROP = new System.Guid("{861F39B7-E32B-43F0-AD50-7C883FBF9E3F}");
		
		public static readonly System.Guid P_SC_CLEAT_PROP = new System.Guid("{5ABA9D31-BE05-4018-99D4-E41346814A14}");
		
		public static readonly System.Guid P_SC_FLANGERWIDENERS_PROP = new System.Guid("{8562EB82-FFB0-4D38-B801-7819DB23D3A5}");
		
		public static readonly System.Guid P_SC_SHEATIRON_PROP = new System.Guid("{D1042E18-6F20-4B3E-8378-0CE39280CA10}");
		
		public static readonly System.Guid P_SC_WEBDOUBLER_PROP = new System.Guid("{F4A7AF5D-B68C-436C-AC97-77BCB31015D8}");
		
		public static readonly System.Guid P_SC_TOPSTIFFENER_PROP = new System.Guid("{D708C5DC-3D04-45AC-965B-6ADA063E5277}");
		
		public static readonly System.Guid P_SC_BOTTOMSTIFFENER_PROP = new System.Guid("{35AEA36D-932E-438D-9C21-2966B93D693B}");
		
		public static readonly System.Guid P_SC_STIFFENERHAUNCH_PROP = new System.Guid("{A8A3E5A8-A4B6-4A9C-A95D-91638DFC7806}");
		
		public static readonly System.Guid P_SC_DIAGONALSTIFFENER_PROP = new System.Guid("{3CA29CFC-3D26-4839-8433-545627CFEDFA}");
		
		public static readonly System.Guid P_SC_CADHAUNCH_PROP = new System.Guid("{3AE0F9E9-564E-4CF6-AE3C-5AE2B73F129E}");
		
		public static readonly System.Guid P_SC_SCHAUNCH_PROP = new System.Guid("{4A2556AB-2CBC-47DF-9A3B-DEDF35FE260F}");
		
		public static readonly System.Guid P_SC_PINBOLTS_PROP = new System.Guid("{A774E576-F642-4866-9AA1-D5118E1F1D5D}");
		
		public static readonly System.Guid P_SC_BOLTARRAY_PROP = new System.Guid("{B477ED34-488D-4F42-B13C-D3CBAD7F7C11}");
		
		public static readonly System.Guid P_SC_ANCHOR_PROP = new System.Guid("{9B63C2CF-D91B-430F-998C-24017436B06D}");
		
		public static readonly System.Guid P_SC_UPDATESTIFFENER_PROP = new System.Guid("{9F5C2B58-7952-42B4-8193-ED7A5B7272F2}");
		
		public static readonly System.Guid P_SC_CALCTYPE_PROP = new System.Guid("{CE444AB9-3D80-44F7-B71F-34EC2DD816B4}");
		
		public static readonly System.Guid P_SC_LENSTIFFCLASF_PROP = new System.Guid("{684DBE0B-9CF4-4055-868C-DECC5995C4B1}");
		
		public static readonly System.Guid P_SC_BSPOSITION_PROP = new System.Guid("{9E9446D5-59A0-45D4-9A4D-D1F0F4C8DE2D}");
		
		/// <summary>
		/// From here to P_SC_UPDATESTIFFENER2_PROP, the fields with the "2" suffix mirror earlier
		/// P_SC_ fields with their own values. P_SC_BOLTSARRAY2_PROP is spelled BOLTS where the
		/// first set has P_SC_BOLTARRAY_PROP.
		/// </summary>
		public static readonly System.Guid P_SC_OUTPUT2_PROP = new System.Guid("{D3E36E1C-208A-418D-A06B-3AA3CB47D980}");
		
		public static readonly System.Guid P_SC_ELTYPE_PROP = new System.Guid("{C54D2726-78BC-430D-9CC1-E1657F6E3AFB}");
		
		public static readonly System.Guid P_SC_ENDPLATE2_PROP = new System.Guid("{17D1EF62-0945-48A9-936B-ACF05D048DC6}");
		
		public static readonly System.Guid P_SC_DIAGONALSTIFFENER2_PROP = new System.Guid("{EFE776B9-CC55-4048-899B-FDAD9FCF3A96}");
		
		public static readonly System.Guid P_SC_BOLTSARRAY2_PROP = new System.Guid("{A37FA3A5-02B6-4E49-AC39-78FD83499BB0}");
		
		public static readonly System.Guid P_SC_CALCTYPE2_PROP = new System.Guid("{8B51B36E-A75B-4305-BDD0-5D996B8BC061}");
		
		public static readonly System.Guid P_SC_LENSTIFFCLASF2_PROP = new System.Guid("{E129A9D0-7419-4ABD-B114-C7DD9C7110EB}");
		
		public static readonly System.Guid P_SC_UPDATESTIFFENER2_PROP = new System.Guid("{01C92366-E1C1-4D9B-A12A-9E39D0A27F4C}");
		
		/// <summary>
		/// Side 0 and side 1 fields for backing plate, end plate, bolt and pin bolt. The
		/// backing-plate field exists only for side 0 and the end-plate field only for side 1.
		/// </summary>
		public static readonly System.Guid P_SC_ADDBACKINGPLATESIDE0_PROP = new System.Guid("{59D0D93E-2446-4670-8EB6-847E6FE42260}");
		
		public static readonly System.Guid P_SC_ADDENDPLATESIDE1_PROP = new System.Guid("{0F44D4C2-58CA-46DE-B7C9-ED380B3740F1}");
		
		public static readonly System.Guid P_SC_ADDBOLTSIDE0_PROP = new System.Guid("{746A9A7E-7E54-44E4-B075-8014E3199367}");
		
		public static readonly System.Guid P_SC_ADDBOLTSIDE1_PROP = new System.Guid("{C1946B48-E784-4283-9B65-F832247621B1}");
		
		public static readonly System.Guid P_SC_ADDPINBOLTSIDE0_PROP = new System.Guid("{3494A31B-E42C-42B1-940F-5D6E84DF0561}");
		
		public static readonly System.Guid P_SC_ADDPINBOLTSIDE1_PROP = new System.Guid("{BCD30356-2226-4F4D-AD17-9CE87396F282}");
		
		/// <summary>
		/// The second P_ST_ block. It continues the stiffener fields declared before the P_WB_
		/// block.
		/// </summary>
		public static readonly System.Guid P_ST_ZBOTTOM_PROP = new System.Guid("{268EC505-1691-4D97-A914-5D2AE1CED022}");
		
		public static readonly System.Guid P_ST_HFL_PROP = new System.Guid("{796C2092-D8E9-4295-B547-E75BEC66C170}");
		
		public static readonly System.Guid P_ST_ALLOCATIONTYPE_PROP = new System.Guid("{65403BC0-E58E-4189-9B97-45008E45CD57}");
		
		public static readonly System.Guid P_ST_INCLUDEONTOP_PROP = new System.Guid("{F4C15064-510D-41D2-A1EE-A3BFE4C0E631}");
		
		public static readonly System.Guid P_ST_INCLUDEONBOTTOM_PROP = new System.Guid("{884C37F6-D64F-470E-B535-315C7BB00641}");
		
		public static readonly System.Guid P_ST_CURRENT_ACTIVITY_PROP = new System.Guid("{9C8A7EDA-3CBA-4DF3-98F9-C2CDEA3953AA}");
		
		public static readonly System.Guid P_ST_REFSUBTABLE_PROP = new System.Guid("{DDE5A70D-98E4-4131-9519-C00325526FBA}");
		
		/// <summary>
		/// The four P_REFT_ fields are distinct from P_REFTABLE_PROP and P_ST_REFSUBTABLE_PROP.
		/// </summary>
		public static readonly System.Guid P_REFT_TYPE_PROP = new System.Guid("{684CF1E7-5CC0-4DF5-9E91-7F1679EADEC2}");
		
		public static readonly System.Guid P_REFT_ID_PROP = new System.Guid("{EC3E38F3-7682-4B46-9AF7-A35BDCA9BD3F}");
		
		public static readonly System.Guid P_REFT_REF_PROP = new System.Guid("{6DADE370-6692-422F-A4AF-BE2B3B038AEB}");
		
		public static readonly System.Guid P_REFT_NAME_PROP = new System.Guid("{34194702-54F3-4831-889F-0100305174EA}");
		
		/// <summary>
		/// Integer constants are inlined into referencing assemblies in the same way as the
		/// strings. PARAM_COORD_FLAG and PARAM_BOUND_FORCE_FLAG hold the same value, 33619968, so
		/// one switch cannot list both as case labels, and any test against one also matches the
		/// other.
		/// </summary>
		public const int PARAM_COORD_FLAG = 33619968;
		
		public const int PARAM_NODE_FLAG = 131072;
		
		public const int PARAM_NATION_FLAG = 1;
		
		/// <summary>
		/// Same value as PARAM_COORD_FLAG.
		/// </summary>
		public const int PARAM_BOUND_FORCE_FLAG = 33619968;
		
		public const int ENUM_SUPPORT_FLAG = 262144;
		
		public const int OPENING_FLAG = 167772160;

		/// <summary>
		/// Guid format of container ids: 32 hex digits with hyphens, in braces.
		/// </summary>
		public const string CBRACKET_FORMAT = "B";

		/// <summary>
		/// Type shown after the member name of a point support on a beam.
		/// </summary>
		public const string MEMBER_TYPE = TBLNAME_BEAM;
	}
}
