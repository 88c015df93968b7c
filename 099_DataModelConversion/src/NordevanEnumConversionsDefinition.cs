/*
 * Builds the tables that pair managed enum values with native integer codes: one table per enum
 * type, plus named special tables for conversions that depend on context. The constructor fills
 * the per-type tables, then AddSpecialData fills the named ones. Both lookup methods create an
 * empty table on first use, so every later call with the same key shares that table. One code may
 * read back to a single value while several values write to it, and this is how aliases and lossy
 * mappings are expressed.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using DataModelConversion.ConversionUtils.Enums;
using System;
using System.Collections.Generic;

namespace DataModelConversion
{
	#region
	/// <summary>
	/// define which enums convert from which order
	/// </summary>
	#endregion
	public class NordevanEnumConversionsDefinition
	{
		#region
		/// <summary>
		/// Special cases
		/// </summary>
		#endregion
		private IDictionary<string, NordevanEnumConversionData4Type> s_enumConversionDataSpecial =
			new Dictionary<string, NordevanEnumConversionData4Type>();

		/// <summary>
		/// Keyed by the runtime type of the managed value, which for a boxed enum is its enum type;
		/// exposed so MapBackToNordevanEnum can look types up directly.
		/// </summary>
		private IDictionary<Type, NordevanEnumConversionData4Type> s_enumConversionData =
			new Dictionary<Type, NordevanEnumConversionData4Type>();

		public IDictionary<Type, NordevanEnumConversionData4Type> EnumConversionData { get { return s_enumConversionData; } }

		/// <summary>
		/// Each AddItem pairs a managed value with a native code in both directions.
		/// AddItemOnlyToNordevan adds only a native-to-managed alias, so extra native codes read back as
		/// an existing value. AddItemOnlyToTortetra adds only a managed-to-native entry, so extra
		/// managed values write out as an existing code.
		/// </summary>
		public NordevanEnumConversionsDefinition()
		{
			// LgtStandard writes as -1 but reads back from both -1 and 0.
			GetData(typeof(LoadGroupType)).AddItem(LoadGroupType.LgtStandard, -1);
			GetData(typeof(LoadGroupType)).AddItemOnlyToNordevan(LoadGroupType.LgtStandard, 0);
			GetData(typeof(LoadGroupType)).AddItem(LoadGroupType.LgtPermanent, 1);
			GetData(typeof(LoadGroupType)).AddItem(LoadGroupType.LgtExclusive, 2);
			GetData(typeof(LoadGroupType)).AddItem(LoadGroupType.LgtTransient, 3);
			// The three Tortetra-only group types are written as 0, 1 and 2, one below the codes used
			// for the permanent, exclusive and transient types.
			GetData(typeof(LoadGroupType)).AddItemOnlyToTortetra(LoadGroupType.LgtTortetraPermanent, 0);
			GetData(typeof(LoadGroupType)).AddItemOnlyToTortetra(LoadGroupType.LgtTortetraExclusive, 1);
			GetData(typeof(LoadGroupType)).AddItemOnlyToTortetra(LoadGroupType.LgtTortetraTransient, 2);

			GetData(typeof(RibWidth)).AddItem(RibWidth.RwLeft, 1);
			GetData(typeof(RibWidth)).AddItem(RibWidth.RwRight, 2);
			// Native 0 reads back as RwRight, while RwRight still writes as 2.
			GetData(typeof(RibWidth)).AddItemOnlyToNordevan(RibWidth.RwRight, 0);
			
			GetData(typeof(Member2DAlignment)).AddItem(Member2DAlignment.Middle, 4);
			GetData(typeof(Member2DAlignment)).AddItem(Member2DAlignment.Left, 1);
			GetData(typeof(Member2DAlignment)).AddItem(Member2DAlignment.Right, 2);

			GetData(typeof(Member2DLCSType)).AddItem(Member2DLCSType.TwoDimMemberLCSTypeX, 3);
			GetData(typeof(Member2DLCSType)).AddItem(Member2DLCSType.TwoDimMemberLCSTypeZ, 4);
			// Y writes as 3, which reads back as X, so Y does not survive a round trip; native 0,
			// 1, 2 and 5 also read as X.
			GetData(typeof(Member2DLCSType)).AddItemOnlyToTortetra(Member2DLCSType.TwoDimMemberLCSTypeY, 3);
			GetData(typeof(Member2DLCSType)).AddItemOnlyToNordevan(Member2DLCSType.TwoDimMemberLCSTypeX, 0);
			GetData(typeof(Member2DLCSType)).AddItemOnlyToNordevan(Member2DLCSType.TwoDimMemberLCSTypeX, 1);
			GetData(typeof(Member2DLCSType)).AddItemOnlyToNordevan(Member2DLCSType.TwoDimMemberLCSTypeX, 2);
			GetData(typeof(Member2DLCSType)).AddItemOnlyToNordevan(Member2DLCSType.TwoDimMemberLCSTypeX, 5);

			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.Start, 1);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.End, 2);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.StartEnd, 4);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.Middle, 8);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.Quarter1, 16);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.StartMiddle, 10);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.EndMiddle, 18);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.StartQuarter1, 12);
			GetData(typeof(CurveAlignment)).AddItem(CurveAlignment.EndQuarter1, 20);

			GetData(typeof(CoordinateDefinition)).AddItem(CoordinateDefinition.Global, 1);
			GetData(typeof(CoordinateDefinition)).AddItem(CoordinateDefinition.Local, 0);

			GetData(typeof(Origin)).AddItem(Origin.Start, 0);
			GetData(typeof(Origin)).AddItem(Origin.End, 1);

			// These are the action type numbers that ConvertLoadCaseTypeBack switches on.
			GetData(typeof(ActionType)).AddItem(ActionType.Permanent, 0);
			GetData(typeof(ActionType)).AddItem(ActionType.Variable, 1);
			GetData(typeof(ActionType)).AddItem(ActionType.Accidental, 2);

			GetData(typeof(MaterialType)).AddItem(MaterialType.User, 2);
			GetData(typeof(MaterialType)).AddItem(MaterialType.Steel, 0);
			GetData(typeof(MaterialType)).AddItem(MaterialType.Aluminium, 3);
			GetData(typeof(MaterialType)).AddItem(MaterialType.Timber, 10);
			GetData(typeof(MaterialType)).AddItem(MaterialType.Glass, 11);
			GetData(typeof(MaterialType)).AddItem(MaterialType.Stone, 9);
			// Native 1 also reads as Stone, which writes back as 9.
			GetData(typeof(MaterialType)).AddItemOnlyToNordevan(MaterialType.Stone, 1);

			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSLine, 0);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSQuadraticBezier, 1);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSCubicBezier, 2);
			// Code 3 has no entry here, and 9 is an extra reading of GSLine.
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSCubicBSpline, 4);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSArc, 5);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSArcOneAngleCenter, 6);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSArcOneAngleEndpoints, 7);
			GetData(typeof(CurveGeometricalShape)).AddItem(CurveGeometricalShape.GSSpline, 8);
			GetData(typeof(CurveGeometricalShape)).AddItemOnlyToNordevan(CurveGeometricalShape.GSLine, 9);

			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctPinned, 0);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctRigid, 1);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctRigidRotHinged, 2);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctRigidRotWorking, 3);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctRigidRotWorkingHinged, 4);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctUser, 5);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctWorking, 6);
			GetData(typeof(ConstraintType)).AddItem(ConstraintType.ctWorkingHinged, 7);
			// Native 8 reads as ctRigid, which writes back as 1.
			GetData(typeof(ConstraintType)).AddItemOnlyToNordevan(ConstraintType.ctRigid, 8);

			GetData(typeof(Member2DBehaviour)).AddItem(Member2DBehaviour.Plane, 0);
			GetData(typeof(Member2DBehaviour)).AddItem(Member2DBehaviour.Slab, 1);
			// PlaneStress and Axissymmetric both write as 0, so reading 0 back yields Plane.
			GetData(typeof(Member2DBehaviour)).AddItemOnlyToTortetra(Member2DBehaviour.PlaneStress, 0);
			GetData(typeof(Member2DBehaviour)).AddItemOnlyToTortetra(Member2DBehaviour.Axissymmetric, 0);

			// Special tables are filled after the per-type ones; they are keyed by name, not type,
			// because the same LoadCaseType value maps to different codes depending on the action
			// type.
			AddSpecialData();
		}

		public void AddProfileLibraryId(NordevanEnumConversionData4Type container, ProfileLibraryId data, int start)
		{
			// The native code is the enum's integer minus start; for example, a value whose
			// integer is 105 with start 100 is stored as code 5.
			container.AddItem(data, (int)data - start);
		}

		public void AddProfileLibraryIdOnlyToNordevan(NordevanEnumConversionData4Type container, ProfileLibraryId data, int start)
		{
			container.AddItemOnlyToNordevan(data, (int)data - start);
		}

		public void AddSpecialData()
		{
			// Within permanent actions, code 7 is an extra reading of lctPermanent; within
			// variable actions 7 is lctPermanent's own code, so the value writes as 0 or 7
			// depending on the action type.
			var lcTypePermanent = GetSpecialData("LoadCaseTypePermanent");
			lcTypePermanent.AddItem(LoadCaseType.lctPermanent, 0);
			lcTypePermanent.AddItem(LoadCaseType.lctTemperature, 1);
			lcTypePermanent.AddItem(LoadCaseType.lctPreStress, 2);
			// deal with extra data
			lcTypePermanent.AddItemOnlyToNordevan(LoadCaseType.lctPermanent, 7);

			var lcTypeVariable = GetSpecialData("LoadCaseTypeVariable");
			lcTypeVariable.AddItem(LoadCaseType.lctPermanent, 7);
			lcTypeVariable.AddItem(LoadCaseType.lctEQMember, 1);
			lcTypeVariable.AddItem(LoadCaseType.lctExternal, 0);

			// Accidental actions reuse the variable table object itself, not a copy, so anything
			// added under either name appears under both; an accidental table created earlier by
			// GetSpecialData would be replaced.
			s_enumConversionDataSpecial["LoadCaseTypeAccidental"] = lcTypeVariable;

			var lgLoadBuilding = GetSpecialData("LGLoadBuilding");
			lgLoadBuilding.AddItem(Load.LdEnvironment, 0);
			lgLoadBuilding.AddItem(Load.LdImposed, 1);
			lgLoadBuilding.AddItem(Load.LdFire, 2);
			lgLoadBuilding.AddItem(Load.LdDead, 3);
			lgLoadBuilding.AddItem(Load.LdPrestress, 4);
			lgLoadBuilding.AddItem(Load.LdMachine, 5);
			lgLoadBuilding.AddItem(Load.LdSnow, 6);
			lgLoadBuilding.AddItem(Load.LdWind, 7);
			lgLoadBuilding.AddItem(Load.LdTemperature, 8);
			lgLoadBuilding.AddItem(Load.LdEarthquake, 11);
			lgLoadBuilding.AddItem(Load.LdWater, 12);
			lgLoadBuilding.AddItem(Load.LdAsymmetry, 21);
			// Codes 9, 10 and anything above 21 have no entry; 13 to 20 read back as LdLast, and
			// LdLast writes as 0, the same code as LdEnvironment.
			lgLoadBuilding.AddItemOnlyToTortetra(Load.LdLast, 0);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 13);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 14);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 15);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 16);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 17);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 18);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 19);
			lgLoadBuilding.AddItemOnlyToNordevan(Load.LdLast, 20);
			// The table's PositiveConvertBackStrategyValue is LdLast, the same value that codes 13
			// to 20 read back as.
			lgLoadBuilding.PositiveConvertBackStrategyValue = Load.LdLast;

			var structureType2Load = GetSpecialData("StructureType2Load");
			// Structure types map to hundreds: stDead 100, stActive 200, stInert 300.
			structureType2Load.AddItem(StructureType.stActive, 200);
			structureType2Load.AddItem(StructureType.stInert, 300);
			structureType2Load.AddItem(StructureType.stDead, 100);

		}

		public void AddItem(object managed, int native)
		{
			// The table is chosen by the runtime type of managed, so a boxed enum lands in its
			// enum's table; a null managed throws NullReferenceException from GetType.
			GetData(managed.GetType()).AddItem(managed, native);
		}

		public void AddItemOnlyToTortetra(object managed, int native)
		{
			GetData(managed.GetType()).AddItemOnlyToTortetra(managed, native);
		}

		public void AddItemOnlyToNordevan(object managed, int native)
		{
			GetData(managed.GetType()).AddItemOnlyToNordevan(managed, native);
		}

		public NordevanEnumConversionData4Type GetData(Type name)
		{
			// Creates an empty table on first request, so a type that was never registered still
			// gets one, and later additions through it are kept.
			if (!s_enumConversionData.ContainsKey(name))
			{
				s_enumConversionData.Add(name, new NordevanEnumConversionData4Type());
			}

			return s_enumConversionData[name];
		}


		public void AddItemSpecial(string name, object managed, int native)
		{
			// Adds only two-way pairs; one-way aliases go through GetSpecialData directly.
			GetSpecialData(name).AddItem(managed, native);
		}

		public NordevanEnumConversionData4Type GetSpecialData(string name)
		{
			// An unknown name yields a new empty table rather than failing, so a misspelled key
			// gives a table with no entries.
			if (!s_enumConversionDataSpecial.ContainsKey(name))
			{
				s_enumConversionDataSpecial.Add(name, new NordevanEnumConversionData4Type());
			}

			return s_enumConversionDataSpecial[name];
		}
	}
}
