/*
 * Maps open model objects onto structural model objects through three tables keyed by exact
 * runtime type: creators that build a new target, conversions that copy data into an existing
 * target, and checks that validate the converted target. The internal entry points UserCreator,
 * UserConversion and CheckData look up the handler for openObj.GetType() and return null or false
 * when none is registered. Handlers resolve references to other open objects through
 * GetSmReferenceObject, which reuses entries of the shared refMap or asks the
 * StructuralModelCreator to build them. Parameter cross-sections are built in one pass by
 * CssFactory, positions given on a segment are rescaled to the polyline holding it, and material
 * checks report problems as messages rather than failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SyneLin.OpenModel;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Geometry3D;
using SyneLin.OpenModel.Loading;
using SyneLin.OpenModel.Message;
using SyneLin.OpenModel.Model;

namespace StructuralModelTools.Creator
{

	/// <summary>
	/// Creates and converts structural model objects from open model objects.
	/// </summary>
	public class ObjectsFactory
	{
		#region properties
		/// <summary>
		/// Type, Conveter to SM
		/// </summary>
		private IDictionary<Type, UserCreatorFunc> userCreators;

		/// <summary>
		/// Converter from OpenModel to SM
		/// </summary>
		private IDictionary<Type, UserConversionFunc> userConversions;
		/// <summary>
		/// Data checks before the SM is created
		/// </summary>
		private IDictionary<Type, CheckDataFunc> checkData;

		#endregion

		/// <summary>
		/// Builds a fresh CssFactory on every call, wired to a new MaterialFactoryECEN; nothing is
		/// cached, so each cross-section creation and each outside caller gets its own pair of
		/// factories.
		/// </summary>
		public static CI.StructModel.Libraries.CrossSection.CssFactory GetCssFactory()
		{
			CI.StructModel.Libraries.Material.ECEN.MaterialFactoryECEN matFactory = new CI.StructModel.Libraries.Material.ECEN.MaterialFactoryECEN(null);

			return new CI.StructModel.Libraries.CrossSection.CssFactory(matFactory, null);
		}



		/// <summary>
		/// Returns the Value of the first parameter whose Name equals name exactly, so this lookup
		/// is case-sensitive, unlike GetDoubleCSS. The match must be a ParameterString, otherwise
		/// the as-cast yields null and reading Value throws. When no name matches, a
		/// Support_crossSection_parameter message is added for cssSimple and the literal "Not
		/// found" is returned.
		/// </summary>
		private static string GetStringCSS(string name, CrossSectionParameter cssSimple, OpenMessages messages)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name == cssSimple.Parameters[kk].Name)
				{
					return (cssSimple.Parameters[kk] as ParameterString).Value;
				}
			}
			messages.Add(OpenMessage.Create(MessageNumber.Support_crossSection_parameter, cssSimple, name));
			return "Not found";
		}

		/// <summary>
		/// Non-reporting variant of GetStringCSS: on a case-sensitive name match it writes the
		/// string into val and returns true; otherwise it returns false and leaves val exactly as
		/// the caller passed it, so a caller can preset a default.
		/// </summary>
		private static bool HasStringCSS(string name, CrossSectionParameter cssSimple, ref string val)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name == cssSimple.Parameters[kk].Name)
				{
					val = (cssSimple.Parameters[kk] as ParameterString).Value;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Tests only for a parameter named exactly name, whatever its parameter type; no message
		/// is added, so it can guard an optional parameter before a reporting getter is called.
		/// </summary>
		private static bool HasValueCSS(string name, CrossSectionParameter cssSimple)
		{

			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name == cssSimple.Parameters[kk].Name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Upper-cases both sides, so "bw" matches "Bw"; the first match wins and must be a
		/// ParameterDouble. A missing name adds a message and returns 0.0, so the caller keeps
		/// building the shape with a zero dimension instead of stopping, and the message list is
		/// the only sign of the gap.
		/// </summary>
		internal static double GetDoubleCSS(string name, CrossSectionParameter cssSimple, OpenMessages messages)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name.ToUpper() == cssSimple.Parameters[kk].Name.ToUpper())
				{
					return (cssSimple.Parameters[kk] as ParameterDouble).Value;
				}
			}
			messages.Add(OpenMessage.Create(MessageNumber.Support_crossSection_parameter, cssSimple, name));
			return 0.0;
		}

		/// <summary>
		/// Same case-insensitive lookup as GetDoubleCSS, but the matching parameter must be a
		/// ParameterInt; a missing name adds the same message and yields 0.
		/// </summary>
		internal static int GetIntCSS(string name, CrossSectionParameter cssSimple, OpenMessages messages)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name.ToUpper() == cssSimple.Parameters[kk].Name.ToUpper())
				{
					return (cssSimple.Parameters[kk] as ParameterInt).Value;
				}
			}
			messages.Add(OpenMessage.Create(MessageNumber.Support_crossSection_parameter, cssSimple, name));
			return 0;
		}

		/// <summary>
		/// Same case-insensitive lookup for a ParameterBool; a missing name adds the same message
		/// and yields false, which only the message list distinguishes from a stored false.
		/// </summary>
		internal static bool GetBoolCSS(string name, CrossSectionParameter cssSimple, OpenMessages messages)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name.ToUpper() == cssSimple.Parameters[kk].Name.ToUpper())
				{
					return (cssSimple.Parameters[kk] as ParameterBool).Value;
				}
			}
			messages.Add(OpenMessage.Create(MessageNumber.Support_crossSection_parameter, cssSimple, name));
			return false;
		}

		/// <summary>
		/// Returns the reference held by a ParameterReferenceElement whose name matches exactly, or
		/// null after adding a message. A null result handed on to GetSmReferenceObject comes back
		/// as null without a second message.
		/// </summary>
		private static ReferenceElement GetReferenceElementParam(string name, CrossSectionParameter cssSimple, OpenMessages messages)
		{
			for (int kk = 0; kk < cssSimple.Parameters.Count; kk++)
			{
				if (name == cssSimple.Parameters[kk].Name)
				{
					return (cssSimple.Parameters[kk] as ParameterReferenceElement).Value;
				}
			}
			messages.Add(OpenMessage.Create(MessageNumber.Support_crossSection_parameter, cssSimple, name));
			return null;
		}

		/// <summary>
		/// Builds the structural cross-section for a parameter-defined open cross-section in one
		/// step. The primary material is resolved first, then the switch on CrossSectionType reads
		/// the named dimensions and calls the matching CssFactory or CrossSectionFactory method
		/// with the open Id. Types without a case return null, which UserCreator hands back
		/// unchanged.
		/// </summary>
		private object CreatorCrossSectionParameter(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			// A new factory per cross-section; see GetCssFactory.
			var factory = GetCssFactory();

			// i have crosssection parameter
			var cssSimple = openObj as CrossSectionParameter;
			CI.StructModel.Libraries.CrossSection.ICrossSection retCs = null;

			// The primary material is resolved for every type, including types the switch does not
			// handle; a null material is passed to the factory as it is.
			var material = GetSmReferenceObject(creator, cssSimple, "Material", cssSimple.Material, openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMaterial;

			// Dim reports each missing dimension against cssSimple and substitutes 0.0; every Dim
			// call is a separate lookup, so a name read twice is searched twice and, if missing,
			// reported twice.
			double Dim(string name) => GetDoubleCSS(name, cssSimple, messages);

			// SecondMaterial resolves the "Material2" reference parameter only when a composite
			// case calls it. Its parameter lookup is case-sensitive, unlike Dim, and a missing
			// parameter gives one message from GetReferenceElementParam and a null second
			// material.
			CI.StructModel.Libraries.Material.IMaterial SecondMaterial() =>
				GetSmReferenceObject(creator, cssSimple, "Material2", GetReferenceElementParam("Material2", cssSimple, messages), openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMaterial;

			switch (cssSimple.CrossSectionType)
			{
				case SyneLin.OpenModel.CrossSection.CrossSectionType.ShapeO:
					double diameter = GetDoubleCSS("D", cssSimple, messages);
					retCs = factory.CreateShapeO(diameter, material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;

				case SyneLin.OpenModel.CrossSection.CrossSectionType.Rectang:
					retCs = CrossSectionFactory.GetRectCSS(material, cssSimple, messages, factory);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.IShape:
					retCs = CrossSectionFactory.GetShapeICSS(material, cssSimple, messages, factory);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.TShape:
					retCs = CrossSectionFactory.GetShapeTCSS(material, cssSimple, messages, factory);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.Trev:
					retCs = CrossSectionFactory.GetShapeTrevCSS(material, cssSimple, messages, factory);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.LShape:
					// The four values are read in B, H, TH, SH order but H is passed first; the
					// argument order follows the CreateShapeL signature, so a new dimension must
					// be placed by that signature, not by reading order.
					double LSB = GetDoubleCSS("B", cssSimple, messages);
					double LSH = GetDoubleCSS("H", cssSimple, messages);
					double LSTH = GetDoubleCSS("TH", cssSimple, messages);
					double LSSH = GetDoubleCSS("SH", cssSimple, messages);
					retCs = factory.CreateShapeL(LSH, LSB, LSTH, LSSH, material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.UShape:
					double UsH = GetDoubleCSS("H", cssSimple, messages);
					double UBt = GetDoubleCSS("Bt", cssSimple, messages);
					double UBb = GetDoubleCSS("Bb", cssSimple, messages);
					double UBw = GetDoubleCSS("Bw", cssSimple, messages);
					double UTt = GetDoubleCSS("Tt", cssSimple, messages);
					double UTb = GetDoubleCSS("Tb", cssSimple, messages);

					retCs = factory.CreateShapeU(UBt, UsH, UBw, UTt, UTb, material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.MashHollow:
					double radius = GetDoubleCSS("R", cssSimple, messages);
					double thickness = GetDoubleCSS("T", cssSimple, messages);
					retCs = factory.CreateMassiveOHollow(radius, thickness, material, cssSimple.Id);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.ShapeS:
					double SH = GetDoubleCSS("H", cssSimple, messages);
					double SBt = GetDoubleCSS("Bt", cssSimple, messages);
					double SBb = GetDoubleCSS("Bb", cssSimple, messages);
					double SBw = GetDoubleCSS("Bw", cssSimple, messages);
					double STt = GetDoubleCSS("Tt", cssSimple, messages);
					double STb = GetDoubleCSS("Tb", cssSimple, messages);

					retCs = factory.CreateShapeS(SH, SBt, SBb, SBw, STt, STb, material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.RectangHollow:
					double sOhWa = GetDoubleCSS("W", cssSimple, messages);
					double sOhHa = GetDoubleCSS("H", cssSimple, messages);
					double sOhTla = GetDoubleCSS("Tl", cssSimple, messages);
					double sOhTra = GetDoubleCSS("Tr", cssSimple, messages);
					double sOhTta = GetDoubleCSS("Tt", cssSimple, messages);
					double sOhTba = GetDoubleCSS("Tb", cssSimple, messages);
					retCs = factory.CreateRectangleHollow(sOhWa, sOhHa, sOhTla, sOhTra, sOhTta, sOhTba, material, cssSimple.Id);

					break;

				#region composite beams
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamBox:
					retCs = factory.CreateCompositeBeamBox(Dim("Bw"), Dim("Bw2"), Dim("Bw3"), Dim("H2"), Dim("Htf"), Dim("Hf"), Dim("Hf2"), Dim("C"), Dim("C2"), Dim("O"), Dim("H3"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamBox1:
					retCs = factory.CreateCompositeBeamBox1(Dim("Bw"), Dim("Bw2"), Dim("Bw3"), Dim("H2"), Dim("Htf"), Dim("Htf2"), Dim("Hf"), Dim("Hf2"), Dim("C"), Dim("C2"), Dim("O"), Dim("H3"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamIgenT:
					retCs = factory.CreateCompositeBeamIgenT(Dim("Bbf"), Dim("Hbf"), Dim("Hbfh"), Dim("Bw"), Dim("H2"), Dim("Htfh"), Dim("Htf"), Dim("Btf"), Dim("Hc"), Dim("L"), Dim("R"), Dim("Hn"), Dim("Bn"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamLLeft:
					retCs = factory.CreateCompositeBeamLLeft(Dim("Bw"), Dim("H"), Dim("Bw2"), Dim("L"), Dim("Bn"), Dim("Hn"), Dim("Hc"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamPlate:
					retCs = factory.CreateCompositeBeamPlate(Dim("B"), Dim("H"), Dim("Hc"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamRResT:
					{
						// Reading B and H into locals lets H be passed before B while any
						// missing-parameter messages still appear in B, H order.
						double b = Dim("B");
						double h = Dim("H");
						retCs = factory.CreateCompositeBeamRResT(h, b, Dim("Bn2"), Dim("Bn3"), Dim("Hn"), Dim("Hc"), Dim("L"), Dim("Hn2"), Dim("Hn3"), Dim("Hc2"), Dim("R"),
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamRResT1:
					retCs = factory.CreateCompositeBeamRResT1(Dim("B"), Dim("H"), Dim("Bn2"), Dim("Bn3"), Dim("Hn"), Dim("Hc"), Dim("L"), Dim("Hn2"), Dim("Hn3"), Dim("Hc2"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamRT:
					retCs = factory.CreateCompositeBeamRT(Dim("Bw"), Dim("H2"), Dim("Hc"), Dim("L"), Dim("R"), Dim("Bn"), Dim("Hn"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeChamf:
					retCs = factory.CreateCompositeBeamShapeChamf(Dim("Bbf"), Dim("Hbf"), Dim("Hbfh"), Dim("Bw"), Dim("Bwh"), Dim("H2"), Dim("Htfh"), Dim("Htf"), Dim("Btf"), Dim("Hc"), Dim("L"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeChamfAssym:
					{
						// Locals fix the order in which Dim runs, and so the order of
						// missing-dimension messages, while the factory call below takes l, r and
						// hc in a different order than they are read.
						double bbf = Dim("Bbf");
						double hbf = Dim("Hbf");
						double hbfh = Dim("Hbfh");
						double bw = Dim("Bw");
						double bwh = Dim("Bwh");
						double h2 = Dim("H2");
						double htfh = Dim("Htfh");
						double htf = Dim("Htf");
						double btfl = Dim("Btfl");
						double btfr = Dim("Btfr");
						double hc = Dim("Hc");
						double l = Dim("L");
						double r = Dim("R");
						retCs = factory.CreateCompositeBeamShapeChamfAssym(bbf, hbf, hbfh, bw, bwh, h2, htfh, htf, btfl, btfr, l, r, hc,
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeIgen:
					{
						double bbf = Dim("Bbf");
						double hbf = Dim("Hbf");
						double hbfh = Dim("Hbfh");
						double bw = Dim("Bw");
						double h2 = Dim("H2");
						double htfh = Dim("Htfh");
						double htf = Dim("Htf");
						double btf = Dim("Btf");
						double hc = Dim("Hc");
						double l = Dim("L");
						double r = Dim("R");
						retCs = factory.CreateCompositeBeamShapeIgen(bbf, hbf, hbfh, bw, h2, htfh, htf, btf, l, r, hc,
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeIT:
					retCs = factory.CreateCompositeBeamShapeIT(Dim("Bbf"), Dim("Hbf"), Dim("Hbfh"), Dim("Bw"), Dim("H2"), Dim("Htfh"), Dim("Htf"), Dim("Btf"), Dim("Bwh"), Dim("Hc"), Dim("L"), Dim("R"), Dim("Hn"), Dim("Bn"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeITAssym:
					{
						double bbf = Dim("Bbf");
						double hbf = Dim("Hbf");
						double hbfh = Dim("Hbfh");
						double bw = Dim("Bw");
						double h2 = Dim("H2");
						double htfh = Dim("Htfh");
						double htf = Dim("Htf");
						double btfl = Dim("Btfl");
						double btfr = Dim("Btfr");
						double bwh = Dim("Bwh");
						double hc = Dim("Hc");
						double l = Dim("L");
						double r = Dim("R");
						double hn = Dim("Hn");
						double bn = Dim("Bn");
						retCs = factory.CreateCompositeBeamShapeITAssym(bbf, hbf, hbfh, bw, bwh, h2, htfh, htf, btfl, btfr, hc, l, r, hn, bn,
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTLeft:
					retCs = factory.CreateCompositeBeamTLeft(Dim("Bw"), Dim("H"), Dim("H2"), Dim("Bw2"), Dim("Bw3"), Dim("Bw4"), Dim("Hn"), Dim("Hc"), Dim("Bn2"), Dim("L"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrapezoid:
					retCs = factory.CreateCompositeBeamTrapezoid(Dim("Bb"), Dim("Bt"), Dim("H2"), Dim("Hc"), Dim("L"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTresT:
					retCs = factory.CreateCompositeBeamTresT(Dim("Bw"), Dim("Bwh"), Dim("Hf"), Dim("H2"), Dim("Htf"), Dim("Bc"), Dim("Hc"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrev:
					retCs = factory.CreateCompositeBeamTrev(Dim("Bbf"), Dim("Hbf"), Dim("Hbf2"), Dim("Hbf3"), Dim("Bw"), Dim("Bbfh2"), Dim("H2"), Dim("Hc"), Dim("Hc3"), Dim("L"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrevResI:
					{
						double bbf = Dim("Bbf");
						double bbfh = Dim("Bbfh");
						double hbf = Dim("Hbf");
						double hbf2 = Dim("Hbf2");
						double hbf3 = Dim("Hbf3");
						double bw = Dim("Bw");
						double bbfh2 = Dim("Bbfh2");
						double h2 = Dim("H2");
						double hc = Dim("Hc");
						double l = Dim("L");
						double r = Dim("R");
						// Arguments follow the factory order (bbf, bbfh, bbfh2, hbf, ...), not the
						// reading order above, so bbfh2 moves from seventh to third place.
						retCs = factory.CreateCompositeBeamTrevResI(bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h2, hc, l, r,
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrevResI1:
					{
						double bbf = Dim("Bbf");
						double bbfh = Dim("Bbfh");
						double hbf = Dim("Hbf");
						double hbf2 = Dim("Hbf2");
						double hbf3 = Dim("Hbf3");
						double bw = Dim("Bw");
						double bbfh2 = Dim("Bbfh2");
						double h2 = Dim("H2");
						double hc = Dim("Hc");
						double l = Dim("L");
						double r = Dim("R");
						retCs = factory.CreateCompositeBeamTrevResI1(bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h2, hc, l, r,
							material, SecondMaterial(), 1, 2, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrevResR:
					retCs = factory.CreateCompositeBeamTrevResR(Dim("Bbf"), Dim("Bw"), Dim("Hbf"), Dim("Hbfh"), Dim("H2"), Dim("Htfh"), Dim("Hc"), Dim("Btf"), Dim("L"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrevResR1:
					retCs = factory.CreateCompositeBeamTrevResR1(Dim("Bbf"), Dim("Bbfh"), Dim("Bw"), Dim("Hbf"), Dim("Hbfh"), Dim("H2"), Dim("Bc2"), Dim("H3"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamTrevT:
					retCs = factory.CreateCompositeBeamTrevT(Dim("Bbf"), Dim("Bbfh"), Dim("Bbfh2"), Dim("Hbf"), Dim("Hbf2"), Dim("Hbf3"), Dim("Bw"), Dim("H2"), Dim("Hc"), Dim("Hn"), Dim("Bn"), Dim("L"), Dim("R"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.CompositeBeamShapeTT:
					retCs = factory.CreateCompositeBeamShapeTT(Dim("Bw"), Dim("Bwh"), Dim("Bwh2"), Dim("Bs"), Dim("Hf"), Dim("Htf"), Dim("H2"), Dim("B"), Dim("Hc"),
						material, SecondMaterial(), 1, 2, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				#endregion

				#region beam shapes
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeIHaunchChamfer:
					retCs = CrossSectionFactory.GetBeamShapeIHaunchChamferCSS(material, cssSimple, messages, factory);
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeIHaunchChamferAssym:
					retCs = factory.CreateBeamShapeIHaunchChamferAssym(Dim("Bbf"), Dim("Hbf"), Dim("Hbfh"), Dim("Bw"), Dim("Bwh"), Dim("H"), Dim("Htfh"), Dim("Htf"), Dim("Btfl"), Dim("Btfr"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeRevU:
					retCs = factory.CreateBeamShapeRevU(Dim("H"), Dim("B"), Dim("Tl"), Dim("Tr"), Dim("Tb"), material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeBox:
					retCs = factory.CreateBeamShapeBox(Dim("Bw"), Dim("Bw2"), Dim("Bw3"), Dim("H2"), Dim("C"), Dim("C2"), Dim("Htf"), Dim("Hf"), Dim("Hf2"), Dim("O"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeBox1:
					{
						double bw = Dim("Bw");
						double bw2 = Dim("Bw2");
						double bw3 = Dim("Bw3");
						double h2 = Dim("H2");
						double c = Dim("C");
						double c2 = Dim("C2");
						double htf = Dim("Htf");
						double hf = Dim("Hf");
						double htf2 = Dim("Htf2");
						double hf2 = Dim("Hf2");
						double o = Dim("O");
						retCs = factory.CreateBeamShapeBox1(bw, bw2, bw3, h2, c, c2, htf, htf2, hf, hf2, o, material, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeTrevChamferHaunchS:
					retCs = factory.CreateBeamShapeTrevChamferHaunchS(Dim("Bbf"), Dim("Hbf"), Dim("Hbf2"), Dim("Hbf2"), Dim("Bw"), Dim("Bbfh2"), Dim("H"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeTrevChamferHaunchD:
					{
						double bbf = Dim("Bbf");
						double bbfh = Dim("Bbfh");
						double hbf = Dim("Hbf");
						double hbf2 = Dim("Hbf2");
						double hbf2Repeated = Dim("Hbf2");
						double bw = Dim("Bw");
						double bbfh2 = Dim("Bbfh2");
						double h = Dim("H");
						retCs = factory.CreateBeamShapeTrevChamferHaunchD(bbf, bbfh, bbfh2, hbf, hbf2, hbf2Repeated, bw, h, material, cssSimple.Id);
						retCs.Name = cssSimple.Name;
					}
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeIrevDegen:
					retCs = factory.CreateBeamShapeIrevDegen(Dim("Bbf"), Dim("Bw"), Dim("Hbf"), Dim("Hbfh"), Dim("H"), Dim("Htfh"), Dim("Btf"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeIrevDegenAdd:
					retCs = factory.CreateBeamShapeIrevDegenAdd(Dim("Bbf"), Dim("Bw"), Dim("Hbf"), Dim("Hbfh"), Dim("H2"), Dim("Htfh"), Dim("Hc"), Dim("Btf"), Dim("L"), Dim("R"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeTrevDegen:
					retCs = factory.CreateBeamShapeTrevDegen(Dim("Bbf"), Dim("Bbfh"), Dim("Bw"), Dim("Hbf"), Dim("Hbfh"), Dim("H"), Dim("Bc2"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeTrevDegenAdd:
					retCs = factory.CreateBeamShapeTrevDegenAdd(Dim("Bw"), Dim("Hbfh"), Dim("H"), Dim("H3"), Dim("Bc"), Dim("Bc2"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeZDegen:
					retCs = factory.CreateBeamShapeZDegen(Dim("Bn"), Dim("Hn"), Dim("Hc"), Dim("L"), Dim("Hn2"), Dim("Hn3"), Dim("Hc2"), Dim("R"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeIZDegen:
					retCs = factory.CreateBeamShapeIZDegen(Dim("Bn"), Dim("Bn3"), Dim("Hn"), Dim("Hc"), Dim("L"), Dim("Hn2"), Dim("Hc2"), Dim("Hc3"), Dim("R"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				case SyneLin.OpenModel.CrossSection.CrossSectionType.BeamShapeLDegen:
					retCs = factory.CreateBeamShapeLDegen(Dim("Bw"), Dim("H"), Dim("H2"), Dim("Bw2"), Dim("Bw3"), Dim("Bla"),
						material, cssSimple.Id);
					retCs.Name = cssSimple.Name;
					break;
				#endregion

				// Any CrossSectionType without a case leaves retCs null, so the method returns
				// null and no rotation is applied.
				default:
					break;
			}
			// Rotation is copied once after the switch, so every branch that produced an object,
			// including the CrossSectionFactory helpers, gets it.
			if (retCs != null && cssSimple != null)
			{	
				retCs.CrossSectionRotation = cssSimple.CrossSectionRotation;
			}

			return retCs;
		}


		/// <summary>
		/// Registered as the conversion for CrossSectionParameter; it returns true without touching
		/// smObj because CreatorCrossSectionParameter has already filled the object when it was
		/// created.
		/// </summary>
		private static bool ConvertCrossSectionParameter(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{

			return true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectsFactory()
		{
			//Creator
			userCreators = new Dictionary<Type, UserCreatorFunc>();

			// Creators are keyed by exact runtime type because UserCreator looks them up with
			// GetType(), so a subclass of Point2D or Element1D needs its own entry. Element1D and
			// CrossSectionParameter appear here and in userConversions: the creator picks or
			// builds the target object and the conversion then fills it, while for
			// CrossSectionParameter the creator does all the work.
			userCreators.Add(typeof(Point2D), CreatorPoint);
			userCreators.Add(typeof(Vector2D), CreatorVector);
			userCreators.Add(typeof(Element1D),CreatorElement1D);

			userCreators.Add(typeof(CrossSectionParameter), CreatorCrossSection);

			//Conversions
			userConversions = new Dictionary<Type, UserConversionFunc>();

			// Each entry maps one open type to one handler; Dictionary.Add throws on a repeated
			// key, so a type can be registered once only.
			userConversions.Add(typeof(PolyLine3D), ConvertPolyline3D);

			userConversions.Add(typeof(CrossSectionComponent), ConvertCrossSectionComponent);
			userConversions.Add(typeof(CrossSectionParameter), ConvertCrossSectionParameter);
			userConversions.Add(typeof(ReinforcedCrossSection), ConvertReinforcedCrossSection);

			userConversions.Add(typeof(PolyLine2D), ConvertPolyline2D);
			userConversions.Add(typeof(Polygon2D), ConvertPolygon2D);
			userConversions.Add(typeof(LineSegment2D), ConvertLineSegment2D);
			userConversions.Add(typeof(ArcSegment2D), ConvertArcSegment2D);
			userConversions.Add(typeof(Element1D), ConvertElement1D);

			userConversions.Add(typeof(Member1D), ConvertMember1D);
			userConversions.Add(typeof(PointOnLine3D), ConvertPointOnLine3D);

			userConversions.Add(typeof(PointLoadOnLine), ConvertPointLoadOnLine);
			userConversions.Add(typeof(StrainLoadOnLine), ConvertStrainLoadOnLine);
			userConversions.Add(typeof(LoadOnLine), ConvertLoadOnLine);
			userConversions.Add(typeof(TemperatureLoadOnLine), ConvertTemperatureLoadOnLine);
			userConversions.Add(typeof(TemperatureCurve2D), ConvertTemperatureCurve2D);

			userConversions.Add(typeof(CombiInputEC), ConvertCombiInputEC);

			userConversions.Add(typeof(SyneLin.OpenModel.CrossSection.CrossSectionThermalAttribute), ConvertCssThermalAttribute);
			userConversions.Add(typeof(SyneLin.OpenModel.CrossSection.CrossSectionCreepCoefficientAttribute), ConvertCssCreepAttribute);

			//projectdata

			userConversions.Add(typeof(SyneLin.OpenModel.ProjectData), ConvertProjectData);

			//Check data before create SM
			checkData = new Dictionary<Type, CheckDataFunc>();
			// Checks receive the converted structural object as smObj and read their values from
			// it, so they validate what was copied rather than the open input.
			checkData.Add(typeof(SyneLin.OpenModel.Material.MatConcreteEc2), CheckDataMatConcreteEc2);
			checkData.Add(typeof(SyneLin.OpenModel.Material.MatReinforcementEc2), CheckDataMatReinforcementEc2);
			checkData.Add(typeof(SyneLin.OpenModel.Material.MatSteelEc2), CheckDataMatSteelEc2);
			
			checkData.Add(typeof(TemperatureLoadOnLine), CheckDataTemperatureLoadOnLine);

			// Concrete module
			userConversions.Add(typeof(SyneLin.OpenModel.Concrete.StandardCheckSection), ConvertConcreteStandardCheckSection);
			// The concrete module entries forward to protected virtual ...Base methods that return
			// true here, so a derived factory supplies the real conversion by overriding them.
			userConversions.Add(typeof(SyneLin.OpenModel.Concrete.StagedCheckSection), ConvertConcreteStagedCheckSection);
			userConversions.Add(typeof(SyneLin.OpenModel.Concrete.ConcreteMemberDataEc2), ConvertConcreteMemberDataEc2);
			userConversions.Add(typeof(SyneLin.OpenModel.Concrete.ReinforcedSectionDataEc2), ConvertReinforcedSectionDataEc2);
		}
		
		/// <summary>
		/// Lets a derived factory register extra handlers after the base constructor ran;
		/// Dictionary.Add throws ArgumentException for an already registered type, so built-in
		/// entries cannot be replaced through these methods.
		/// </summary>
		protected void AddUserCreator(Type obj, UserCreatorFunc func)
		{
			userCreators.Add(obj, func);
		}
		
		protected void AddUserConversion(Type obj, UserConversionFunc func)
		{
			userConversions.Add(obj, func);
		}
		/// <summary>
		/// CheckDataFunc handlers get no refMap, so they cannot resolve references and only inspect
		/// openObj and smObj.
		/// </summary>
		protected void AddCheckData(Type obj, CheckDataFunc func)
		{
			checkData.Add(obj, func);
		}

		/// <summary>
		/// Copies a load combination, rebuilding Items as a new list so a repeated conversion does
		/// not append to older items. Each open item keeps its coefficient and may point to a load
		/// case, a nested combination, or both; each reference is resolved through
		/// GetSmReferenceObject and stays null when the item lacks it or it cannot be resolved.
		/// </summary>
		private bool ConvertCombiInputEC(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openCombiInputEC = openObj as CombiInputEC;

			var combiInputEC = smObj as CI.StructModel.Loading.CombiInputEC;

			// A type mismatch is not treated as an error: the handler reports true and leaves
			// smObj untouched, as the other conversions below do.
			if ((combiInputEC == null) || (openCombiInputEC == null))
			{
				return true;
			}
			
			combiInputEC.Id = openCombiInputEC.Id;
			combiInputEC.Name = openCombiInputEC.Name;
			combiInputEC.TypeCombiEC = openCombiInputEC.TypeCombiEC;
			combiInputEC.Items = new List<CI.StructModel.Loading.ICombiItem>();

			foreach (var it in openCombiInputEC.Items)
			{
				var ci = new CI.StructModel.Loading.CombiItem();
				
				ci.Coeff = it.Coeff;

				if (it.LoadCase != null)
				{
					var lc = GetSmReferenceObject(creator, it, "LoadCase", it.LoadCase, openModel, refMap, messages) as CI.StructModel.Loading.LoadCase;
					
					ci.LoadCase = lc;
				}

				if (it.Combination != null)
				{

					var cmb = GetSmReferenceObject(creator, it, "Combination", it.Combination, openModel, refMap, messages) as CI.StructModel.Loading.CombiInputEC;
					
					ci.Combination = cmb;
				}

				combiInputEC.Items.Add(ci);
			}
			
			return true;
		}

		/// <summary>
		/// openObj must not be null, since GetType is called on it. A type with no registered
		/// creator yields null, the same value a registered creator returns when it builds nothing,
		/// so the result alone does not tell the two apart.
		/// </summary>
		internal object UserCreator(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			Type openObjType = openObj.GetType();

			UserCreatorFunc func;
			if (userCreators.TryGetValue(openObjType, out func))
			{
				return func(creator, openObj, openModel, refMap, messages);;
			}
			return null;
		}

		/// <summary>
		/// Returns false only when no conversion is registered for the exact type; otherwise the
		/// handler's own result is returned, and the handlers here return true even when the
		/// objects do not have the expected types.
		/// </summary>
		internal bool UserConversion(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			Type openObjType = openObj.GetType();

			UserConversionFunc func;
			if (userConversions.TryGetValue(openObjType, out func))
			{
				return func(creator, openObj, smObj, openModel, refMap, messages);
			}
			return false;

		}

		/// <summary>
		/// Same dispatch for validation; false means no check is registered or the check could not
		/// cast its arguments, while problems found by a check go to messages with a true result.
		/// </summary>
		internal bool CheckData(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages)
		{
            Type openObjType = openObj.GetType();

			CheckDataFunc func;
			if (checkData.TryGetValue(openObjType, out func))
			{
				return func(creator, openObj, smObj, openModel, messages);
			}
			return false;
		}

		
		/// <summary>
		/// Returns a new default System.Windows.Point without copying any coordinates from the open
		/// point.
		/// </summary>
		private object CreatorPoint(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{

			if (openObj is Point2D)
			{
				return new Point();
			}

			return null;
		}

		private object CreatorVector(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{

			if (openObj is Vector2D)
			{
				return new Vector(); 
			}

			return null;
		}

		/// <summary>
		/// Chooses the structural element class by reflection: the OpenModelClassAttribute on the
		/// open type names the target type as a string, which Type.GetType resolves. Without that
		/// attribute the creator returns null.
		/// </summary>
		private object CreatorElement1D(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{

			if (openObj is Element1D)
			{
				var el = openObj as Element1D;
				// find destination type from OpenModelClassAttribute
				Type openObjType = openObj.GetType();
				object attr = openObjType.GetCustomAttributes(typeof(OpenModelClassAttribute), true).FirstOrDefault();
				if (attr == null)
				{
					return null;
				}

				OpenModelClassAttribute ota = attr as OpenModelClassAttribute;
				Type smType = Type.GetType(ota.StructuralModelClassType);
				// When both ends have cross-sections that differ by Id or by TypeName,
				// TaperedElement replaces the attribute's class. Example: begin Id 3 and end Id 5
				// selects TaperedElement; both ends Id 3 of the same type keep the attribute's
				// class; a null at either end never switches.
				if ((el.CrossSectionBegin != null) && (el.CrossSectionEnd != null)
					&& ((el.CrossSectionBegin.Id != el.CrossSectionEnd.Id) || (el.CrossSectionBegin.TypeName != el.CrossSectionEnd.TypeName)))
				{
					smType = Type.GetType("CI.StructModel.Structure.TaperedElement,CI.StructuralElements");
				}

				// Activator needs a public parameterless constructor on the chosen type; the
				// element stays empty until ConvertElement1D fills it.
				return Activator.CreateInstance(smType); 
			}

			return null;
		}

		/// <summary>
		/// Forwards to CreatorCrossSectionParameter; anything that is not a CrossSectionParameter
		/// gives null.
		/// </summary>
		private object CreatorCrossSection(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			if (openObj is CrossSectionParameter)
			{
				return CreatorCrossSectionParameter(creator, openObj, openModel, refMap, messages);
			}

			return null;
		}

		/// <summary>
		/// Copies a load case: Id, name, load group, and then the structural counterparts of each
		/// load list in the order they appear in the open case. The target lists are appended to
		/// and not cleared first.
		/// </summary>
		private bool ConvertLoadCase(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openLoadCase = openObj as LoadCase;

			var loadCase = smObj as CI.StructModel.Loading.LoadCase;

			if ((loadCase == null) || (openLoadCase == null))
			{
				return true;
			}

			loadCase.Id = openLoadCase.Id;
			loadCase.Name = openLoadCase.Name;

			var loadGr = (CI.StructModel.Loading.LoadGroup)GetSmReferenceObject(creator, openLoadCase, "LoadGroup", openLoadCase.LoadGroup, openModel, refMap, messages);
			loadCase.LoadGroup = loadGr;

			foreach (var iop in openLoadCase.LoadsInPoint)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "LoadInPoint", iop, openModel, refMap, messages) as CI.StructModel.Loading.LoadInPoint;
				loadCase.LoadsInPoint.Add(ilp);
			}

			foreach (var iop in openLoadCase.LoadsOnLine)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "LoadOnLine", iop, openModel, refMap, messages) as CI.StructModel.Loading.LoadOnLine;
				loadCase.LoadsOnLine.Add(ilp);
			}
			
			foreach (var iop in openLoadCase.LoadsOnSurface)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "LoadOnSurface", iop, openModel, refMap, messages) as CI.StructModel.Loading.LoadOnSurface;
				loadCase.LoadsOnSurface.Add(ilp);
			}

			foreach (var iop in openLoadCase.PointLoadsOnLine)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "PointLoadOnLine", iop, openModel, refMap, messages) as CI.StructModel.Loading.PointLoadOnLine;
				loadCase.PointLoadsOnLine.Add(ilp);
			}

			foreach (var iop in openLoadCase.Settlements)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "Setlement", iop, openModel, refMap, messages) as CI.StructModel.Loading.Settlement;
				loadCase.Settlements.Add(ilp);
			}

			foreach (var iop in openLoadCase.StrainLoadsOnLine)
			{
				var ilp = GetSmReferenceObject(creator, openLoadCase, "StrainLoadOnLine", iop, openModel, refMap, messages) as CI.StructModel.Loading.StrainLoadOnLine;
				loadCase.StrainLoadsOnLine.Add(ilp);
			}

			return true;
		}


		/// <summary>
		/// The start point and segments are passed to creator.GetSmObject directly instead of
		/// through GetSmReferenceObject, with the false flag.
		/// </summary>
		private bool ConvertPolyline2D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openPoly = openObj as PolyLine2D;

			var poly = smObj as CI.Geometry2D.PolyLine2D;

			if ((poly == null) || (openPoly == null))
			{
				return true;
			}

			// The Id is set to 0 instead of copied; ConvertReinforcedCrossSection also calls this
			// method for stirrup outlines built in memory.
			poly.Id = 0;
			// The returned object is unboxed to System.Windows.Point, so the start point must come
			// back as that struct type or the cast throws.
			var sp = (System.Windows.Point)creator.GetSmObject(openPoly.StartPoint, openModel, false, refMap, messages);
			poly.StartPoint=  sp;
			// Segments are appended in open order; ConvertLineSegment2D stores only each segment's
			// end point, so this order must be kept.
			foreach (var segIom in openPoly.Segments)
			{
				var s2d = creator.GetSmObject(segIom, openModel, false, refMap, messages) as CI.Geometry2D.Segment2D;
				poly.Segments.Add(s2d);
			}

			return true;

		}


		/// <summary>
		/// Appends each open vertex as a System.Windows.Point in input order; the polygon is not
		/// cleared first.
		/// </summary>
		private bool ConvertPolygon2D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openPoly = openObj as Polygon2D;

			var poly = smObj as CI.Geometry2D.Polygon2D;

			if ((poly == null) || (openPoly == null))
			{
				return true;
			}

			foreach (var point in openPoly.Points)
			{
				var p1 = (System.Windows.Point)creator.GetSmObject(point, openModel, false, refMap, messages);

				poly.Add(p1);
			}

			return true;
		}


		/// <summary>
		/// Only EndPoint is copied; the segment gets no start point here, and ConvertPolyline2D
		/// sets the polyline's StartPoint instead.
		/// </summary>
		private bool ConvertLineSegment2D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openSeg = openObj as LineSegment2D;

			var seg = smObj as CI.Geometry2D.LineSegment2D;

			if ((seg == null) || (openSeg == null))
			{
				return true;
			}
			var p2 = (System.Windows.Point)creator.GetSmObject(openSeg.EndPoint, openModel, false, refMap, messages);
			seg.EndPoint = p2;

			return true;
		}


		/// <summary>
		/// Copies the arc's Point and EndPoint, each converted through creator.GetSmObject and
		/// unboxed as a System.Windows.Point.
		/// </summary>
		private bool ConvertArcSegment2D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openSeg = openObj as ArcSegment2D;

			var seg = smObj as CI.Geometry2D.CircularArcSegment2D;

			if ((seg == null) || (openSeg == null))
			{
				return true;
			}

			var p2 = (System.Windows.Point)creator.GetSmObject(openSeg.Point, openModel, false, refMap, messages);
			seg.Point = p2;
			p2 = (System.Windows.Point)creator.GetSmObject(openSeg.EndPoint, openModel, false, refMap, messages);
			seg.EndPoint = p2;

			return true;
		}



		/// <summary>
		/// Routes by open type to the component or parameter conversion; any other object returns
		/// false, unlike the registered handlers, which return true on a type mismatch.
		/// </summary>
		private bool ConvertCrossSection(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			if (openObj is CrossSectionComponent)
			{
				return ConvertCrossSectionComponent(creator, openObj, smObj, openModel, refMap, messages);
			}
			else if (openObj is CrossSectionParameter)
			{
				return ConvertCrossSectionParameter(creator, openObj, smObj, openModel, refMap, messages);
			}


			return false;
		}

		/// <summary>
		/// Copies a cross-section assembled from components: each component is converted, given
		/// phase 1 when it had phase 0, and given an Id that is unique within the section. With
		/// more than one component, a UserDefined section is retyped as MultiComp, or
		/// MultiCompComposit when the first component's material is concrete, and a
		/// GcssComponentsAttribute describing every component is attached unless one is already
		/// present.
		/// </summary>
		private bool ConvertCrossSectionComponent(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openCrossSection = openObj as CrossSectionComponent;

			var crossSection = smObj as CI.StructModel.Libraries.CrossSection.CrossSection;

			if ((crossSection == null) || (openCrossSection == null))
			{
				return true;
			}

			
			crossSection.Id = openCrossSection.Id;
			
			crossSection.Name = openCrossSection.Name;

			// it starts at the largest open component Id, or 0 when there are none; duplicates are
			// renumbered past it, so a new Id never equals any original one. Example: Ids 1, 1, 2
			// give it = 2, and the second 1 becomes 3, leaving Ids 1, 3, 2.
			var it = openCrossSection.Components.Any()? openCrossSection.Components.Max(c => c.Id) : 0;

			HashSet<int> set = new HashSet<int>();
			foreach (var cssComponent in openCrossSection.Components)
			{
				var component = creator.GetSmObject(cssComponent, openModel, false, refMap, messages) as CI.StructModel.Libraries.CrossSection.CssComponent;

				// Phase 0 is raised to 1 so every component has a stage; the phase also feeds
				// StageNumber in the attribute below.
				if (component.Phase == 0)
				{
					component.Phase = 1;
				}

				var compId = cssComponent.Id;
				if (set.Contains(compId))
				{
					it++;
					compId = it;
				}
				set.Add(compId);

				component.Id = compId;
				crossSection.Components.Items.Add(component);
			}
			if (crossSection.Components.Items.Count > 1)
			{
				// Only a section whose type is still UserDefined is retyped; a section of any
				// other type keeps its type and gets no attribute here.
				if (crossSection.CrossSectionType == CI.StructModel.Libraries.CrossSection.CrossSectionType.UserDefined)
				{
					crossSection.CrossSectionType = CI.StructModel.Libraries.CrossSection.CrossSectionType.MultiComp;
					// Only the first component's material decides the composite variant: concrete
					// first and steel second gives MultiCompComposit, steel first and concrete
					// second gives MultiComp.
					if (crossSection.Components.Items[0].Material is CI.StructModel.Libraries.Material.IMatConcrete)
					{
						crossSection.CrossSectionType = CI.StructModel.Libraries.CrossSection.CrossSectionType.MultiCompComposit;
					}
						
					CI.StructModel.Libraries.CrossSection.CssFactory csf 
						= new CI.StructModel.Libraries.CrossSection.CssFactory(null, null);
					// create gcss dictionary
					if (!crossSection.HasAttribute<SyneLin.WsLibCssService.Gcss.GcssComponentsAttribute>())
					{
						// One data item per component, keyed by component Id; the HasAttribute
						// test above keeps an attribute already on the section, so a repeated
						// conversion does not overwrite it.
						SyneLin.WsLibCssService.Gcss.GcssComponentsAttribute sdata = new SyneLin.WsLibCssService.Gcss.GcssComponentsAttribute();

						foreach (CI.StructModel.Libraries.CrossSection.ICssComponent comp in crossSection.Components.Items)
						{
							SyneLin.WsLibCssService.Gcss.CssComponentDataItem componentDataProperties = new SyneLin.WsLibCssService.Gcss.CssComponentDataItem();
							// The outline start point becomes PosY and PosZ, and those values,
							// negated, are passed to CreateGeneralShape with a cloned geometry, so
							// the shape does not share the component's own region instance.
							componentDataProperties.PosY = comp.Geometry.Outline.StartPoint.X;
							componentDataProperties.PosZ = comp.Geometry.Outline.StartPoint.Y;
							CI.Geometry2D.IRegion2D clone = (comp.Geometry.Clone() as CI.Geometry2D.IRegion2D);
							componentDataProperties.ComponentAsCss = csf.CreateGeneralShape(comp.Material, clone, -componentDataProperties.PosY, -componentDataProperties.PosZ, 0.0);
							componentDataProperties.ComponentAsCss.Name = string.Format("Component {0}", comp.Id);

							componentDataProperties.Name = string.Format("Component {0}", comp.Id);
							componentDataProperties.Id = comp.Id;
							componentDataProperties.StageNumber = comp.Phase;
							// The links treat Ids as running 1..Count. Example with Ids 1, 2, 3:
							// component 3 gets NextComponentID 0 because its Id equals Count,
							// component 1 gets PrevComponentID 0, and component 2 links to 1 and
							// 3.
							componentDataProperties.NextComponentID = (comp.Id == crossSection.Components.Items.Count ? 0 : comp.Id + 1);
							componentDataProperties.PrevComponentID = (comp.Id - 1);

							sdata.Components.Add(comp.Id, componentDataProperties);
						}

						var orgSdata = crossSection.GetAttribute<SyneLin.WsLibCssService.Gcss.GcssComponentsAttribute>();
						crossSection.AddAttribute(sdata);
					}

				}
			}

			return true;
		}

		/// <summary>
		/// Builds a reinforced section in a fixed order: base cross-section, longitudinal bars,
		/// stirrups, tendons with or without ducts, free ducts, and finally a collision scan.
		/// Reinforcement objects are attached to rcrossSection as owner or observer while they are
		/// created.
		/// </summary>
		private bool ConvertReinforcedCrossSection(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openRCrossSection = openObj as ReinforcedCrossSection;

			var rcrossSection = smObj as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection;

			if ((rcrossSection == null) || (openRCrossSection == null))
			{
				return true;
			}


			rcrossSection.Id = openRCrossSection.Id;

			rcrossSection.Name = openRCrossSection.Name;

			// Resolved first so the base cross-section is already on rcrossSection when the bar
			// layers and tendons below are attached to it.
			rcrossSection.CrossSection = GetSmReferenceObject(creator, openRCrossSection, "CrossSection", openRCrossSection.CrossSection, openModel, refMap, messages) as CI.StructModel.Libraries.CrossSection.ICrossSection;

			foreach (var bar in openRCrossSection.Bars)
			{
				var material = GetSmReferenceObject(creator, bar, "Material", bar.Material, openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMaterial;
				// Each open bar becomes its own layer with the bar point passed as both ends; the
				// layer is bound to the section and creates its reinforcement immediately.
				var bl = new GALVENO.Services.Concrete.ReinforcedSection.ReinfCreatorBarsLayer(1, bar.Diameter, bar.Point.X, bar.Point.Y, bar.Point.X, bar.Point.Y, material);
				bl.SetReinfSectionAndComponent(rcrossSection, 0, 0, null, null, null, null, true);
				bl.CreateReinforcement(null, false);
			}

			// Stirrup Ids are assigned 1, 2, 3 in input order; open stirrup Ids are not used.
			int curId = 1;
			foreach (var stirrup in openRCrossSection.Stirrups)
			{
				var material = GetSmReferenceObject(creator, stirrup, "Material", stirrup.Material, openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMatReinforcement;
				CI.Geometry2D.IPolyLine2D polyLine = new CI.Geometry2D.PolyLine2D();
				// The outline is converted into a fresh PolyLine2D by calling ConvertPolyline2D
				// directly rather than through the conversion table, so its Id is set to 0.
				ConvertPolyline2D(creator, stirrup.Geometry, polyLine, openModel, refMap, messages);

				var stirrupRs = new GALVENO.Services.Concrete.ReinforcedSection.OneStirrup(stirrup.Diameter, material, (stirrup.DiameterOfMandrel+1)/2, stirrup.IsClosed, stirrup.ShearCheck, stirrup.TorsionCheck, stirrup.Distance, rcrossSection as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSectionObserver);

				var inputVertex = new GALVENO.Services.Concrete.ReinforcedSection.InputVertexPolyLine(polyLine);
				stirrupRs.InpVertexes.Add(inputVertex);
				// Every input vertex of the stirrup, including the one just added, is hooked to
				// the section through AddVertexEvent.
				foreach (var inpVertex in stirrupRs.InpVertexes)
				{
					inpVertex.AddVertexEvent(rcrossSection as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSectionObserver);
				}

				stirrupRs.Id = curId++;
				rcrossSection.ShearReinf.Stirrups.Add(stirrupRs);
			}

			// Called once after all stirrups are added rather than per stirrup.
			rcrossSection.InvalidateStirrups();

			// One TendonsCssCreator serves all tendons and ducts of this section and works on the
			// model's container storage.
			GALVENO.Services.Concrete.ReinforcedSection.TendonsCssCreator addTendons = new GALVENO.Services.Concrete.ReinforcedSection.TendonsCssCreator(creator.StructuralModel.ContainerStorage);
			foreach (var tendon in openRCrossSection.TendonBars)
			{
				var material = GetSmReferenceObject(creator, tendon, "Material", tendon.Material, openModel, refMap, messages) as CI.StructModel.Libraries.Material.IMaterial;

				// A tendon without TendonDuct is added alone; with a duct, the duct's diameter and
				// material are added together with the tendon. The material is cast to
				// IMatPrestressSteel, so any other material type arrives as null.
				if (tendon.TendonDuct == null)
				{
					addTendons.AddTendon(tendon.Point.X, tendon.Point.Y, material as CI.StructModel.Libraries.Material.IMatPrestressSteel, tendon.NumStrandsInTendon, tendon.PrestressingOrder, rcrossSection, 3, 0, 0, tendon.Id);
				}
				else
				{
					// Only Steel maps to Steel; any other open duct material becomes
					// PlastomerOrPE.
					GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct materialDuct = tendon.TendonDuct.MaterialDuct == SyneLin.OpenModel.CrossSection.MaterialDuct.Steel ? GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct.Steel : GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct.PlastomerOrPE; ;

					addTendons.AddTendonAndDuct(tendon.Point.X, tendon.Point.Y, tendon.TendonDuct.Diameter, material as CI.StructModel.Libraries.Material.IMatPrestressSteel, materialDuct, tendon.NumStrandsInTendon, tendon.PrestressingOrder, rcrossSection, 3, 0, 0, tendon.Id);
				}
				GALVENO.Services.Concrete.ReinforcedSection.ITendonBar newTendon = addTendons.GetLastAddedTendon(rcrossSection);

			}
			// Ducts listed apart from tendons are added without a tendon, keeping their own Id and
			// debonding flag.
			foreach(var tendonDuct in openRCrossSection.TendonDucts)
			{
				GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct materialDuct = tendonDuct.MaterialDuct == SyneLin.OpenModel.CrossSection.MaterialDuct.Steel ? GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct.Steel : GALVENO.Services.Concrete.ReinforcedSection.MaterialDuct.PlastomerOrPE;
				addTendons.AddTendonDuct(tendonDuct.Point.X, tendonDuct.Point.Y, tendonDuct.Diameter, tendonDuct.IsDebondingTube, materialDuct, rcrossSection, tendonDuct.Id);
			}

			// collisionsInBars starts true and becomes false at the first bar for which
			// BarsInCollision reports true; both loops then stop, so at most one collision message
			// is added, and the method still returns true.
			bool collisionsInBars = true;
			foreach (GALVENO.Services.Concrete.ReinforcedSection.IReinfBarsGroupBase barsGroup in rcrossSection.LongReinf.Groups)
			{
				foreach (GALVENO.Services.Concrete.ReinforcedSection.IReinfBarBase reinfBar in barsGroup.Bars)
				{
					if (rcrossSection.BarsInCollision(reinfBar))
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.ReinforcedCrossSection_bar_collision, openRCrossSection, "Bars"));
						collisionsInBars = false;
						break;
					}
				}
				if (!collisionsInBars)
				{
					break;
				}
			}
		
			return true;
		}

		
		/// <summary>
		/// Copies the Id and appends each segment, given as a reference and resolved through
		/// GetSmReferenceObject; unresolved segments are skipped, so the result can have fewer
		/// segments than the open polyline.
		/// </summary>
		private bool ConvertPolyline3D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			// I have polyline3D
			var openPoly = openObj as PolyLine3D;

			var poly = smObj as CI.Geometry3D.PolyLine3D;

			if ((poly == null) || (openPoly == null))
			{
				return true;
			}

			poly.Id = openPoly.Id;

			foreach (var segIom in openPoly.Segments)
			{
				var segRef = segIom;
				var segSm = GetSmReferenceObject(creator, openPoly, "Segment", segRef, openModel, refMap, messages) as CI.Geometry3D.ISegment3D;
				if (segSm != null)
				{
					poly.Add(segSm);
				}
			}

			return true;
			
		}




		/// <summary>
		/// Fills the element made by CreatorElement1D. Each end cross-section may resolve to a
		/// plain cross-section or to a reinforced section, whose CrossSection is used; any other
		/// result leaves that end unset. A missing end takes the begin section, so both ends then
		/// share one section.
		/// </summary>
		private bool ConvertElement1D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openMember = openObj as Element1D;

			var member = smObj as CI.StructModel.Structure.Element1D;

			if ((member == null) || (openMember == null))
			{
				return true;
			}

			member.Id = openMember.Id;
			var csb = GetSmReferenceObject(creator, openMember, "CrossSectionBegin", openMember.CrossSectionBegin, openModel, refMap, messages);
			if (csb is CI.StructModel.Libraries.CrossSection.ICrossSection)
			{
				member.CrossSectionBegin = (csb as CI.StructModel.Libraries.CrossSection.ICrossSection);
			} else if (csb is GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection)
			{
				member.CrossSectionBegin = (csb as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection).CrossSection;
			}
			var cse = GetSmReferenceObject(creator, openMember, "CrossSectionEnd", openMember.CrossSectionEnd, openModel, refMap, messages);
			if (cse is CI.StructModel.Libraries.CrossSection.ICrossSection)
			{
				member.CrossSectionEnd = (cse as CI.StructModel.Libraries.CrossSection.ICrossSection);
			}
			else if (cse is GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection)
			{
				member.CrossSectionEnd = (cse as GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection).CrossSection;
			}
			if (member.CrossSectionEnd == null)
			{
				member.CrossSectionEnd = member.CrossSectionBegin;
			}
			// The element's line is a referenced 3D segment; a reference that cannot be resolved
			// leaves LineSegment null.
			member.LineSegment = GetSmReferenceObject(creator, openMember, "Segment", openMember.Segment, openModel, refMap, messages) as CI.Geometry3D.ISegment3D;

			member.Name = openMember.Name;

			member.RotationRx = openMember.RotationRx;

			member.EccentricityBeginX = openMember.EccentricityBeginX;
			member.EccentricityBeginY = openMember.EccentricityBeginY;
			member.EccentricityBeginZ = openMember.EccentricityBeginZ;
			member.EccentricityEndX = openMember.EccentricityEndX;
			member.EccentricityEndY = openMember.EccentricityEndY;
			member.EccentricityEndZ = openMember.EccentricityEndZ;


			return true;
		}
		/// <summary>
		/// Copies member data, maps both torsion enums, resolves the end hinges and the element
		/// list, and then builds Geometry as a new polyline of the elements' segments in element
		/// order.
		/// </summary>
		private bool ConvertMember1D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			// I have member 1d
			var openMember = openObj as Member1D;

			var member = smObj as CI.StructModel.Structure.Member1D;

			if ((member == null) || (openMember == null))
			{
				return true;
			}

			member.Id = openMember.Id;
			member.Name = openMember.Name;

			member.Member1DType = openMember.Member1DType;
			// Only No and Automatic are mapped; any other open value leaves MemberTorsionCheck as
			// the new member already had it, whereas UsedTorsionCheck below falls back to No.
			switch (openMember.MemberTorsionCheck)
			{
				case SyneLin.OpenModel.Model.MemberTorsionCheck.No:
					member.MemberTorsionCheck = CI.StructModel.Structure.MemberTorsionCheck.No;
					break;
				case SyneLin.OpenModel.Model.MemberTorsionCheck.Automatic:
					member.MemberTorsionCheck = CI.StructModel.Structure.MemberTorsionCheck.Automatic;
					break;
			}
			switch (openMember.UsedTorsionCheck)
			{
				case SyneLin.OpenModel.Model.UsedTorsionCheck.No:
					member.UsedTorsionCheck = CI.StructModel.Structure.UsedTorsionCheck.No;
					break;
				case SyneLin.OpenModel.Model.UsedTorsionCheck.Yes:
					member.UsedTorsionCheck = CI.StructModel.Structure.UsedTorsionCheck.Yes;
					break;
				default:
					member.UsedTorsionCheck = CI.StructModel.Structure.UsedTorsionCheck.No;
					break;
			}

			// Whatever type was copied above, any type other than Beam is replaced, so the
			// converted member is a beam after this line.
			if (openMember.Member1DType != Member1DType.Beam)
				member.Member1DType = Member1DType.Beam;

			member.HingeBegin = GetSmReferenceObject(creator, openMember, "HingeBegin", openMember.HingeBegin, openModel, refMap, messages) as CI.StructModel.Structure.IHingeElement1D;
			member.HingeEnd = GetSmReferenceObject(creator, openMember, "HingeEnd", openMember.HingeEnd, openModel, refMap, messages) as CI.StructModel.Structure.IHingeElement1D;

			// Unresolved element references are skipped, so Geometry is built only from elements
			// that exist in the structural model.
			foreach (var elmIom in openMember.Elements1D)
			{
				var elmRef = elmIom;
				var elmSm = GetSmReferenceObject(creator, openMember, "Element1D", elmRef, openModel, refMap, messages) as CI.StructModel.Structure.Element1D;
				if (elmSm != null)
				{
					member.Elements1D.Add(elmSm);
				}
			}

			// The polyline comes from the model's GeomItemFactory and receives the elements' own
			// LineSegment objects in element order.
			CI.Geometry3D.IPolyLine3D polyline = creator.StructuralModel.GeomItemFactory.CreatePolyline();
			foreach (var el1d in member.Elements1D)
			{
				polyline.Add(el1d.LineSegment);
			}

			// I have to test polyline in elements is continuous for correct warping calculation
			if (polyline.Count > 1)
			{
				for (int i = 1; i < polyline.Count; i++) // i iterates over length of polyline
				{
					CI.Geometry3D.ISegment3D prevSeg = (CI.Geometry3D.ISegment3D)polyline[i-1];
					CI.Geometry3D.ISegment3D currSeg = (CI.Geometry3D.ISegment3D)polyline[i];

					// The first gap stops the scan after one message; Geometry is still assigned
					// below even when the elements are not continuous. Example: segments A→B and
					// C→D with B ≠ C give one message.
					if (prevSeg.EndPoint != currSeg.StartPoint)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Member_elements_must_be_continuous, openMember, "Polyline"));
						break;
					}
				}

			}
			member.Geometry = polyline;

			return true;
		}
		

		/// <summary>
		/// Converts a point placed on a line. When Geometry resolves to a segment, the position is
		/// re-expressed along the first stored polyline that contains that segment; when it
		/// resolves to a polyline, the open values are copied as they are. Only IsRelative,
		/// IsFromStart and Position are written; the polyline found is not stored on rel.
		/// </summary>
		private bool ConvertPointOnLine3D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openRel = openObj as PointOnLine3D;

			var rel = smObj as CI.Geometry3D.PointOnLine;

			if ((rel == null) || (openRel == null))
			{
				return true;
			}

			rel.Id = openRel.Id;

			// convert from member to polyline
			var geomReferenceObject = GetSmReferenceObject(creator, openRel, "Geometry", openRel.Geometry, openModel, refMap, messages);
			// A geometry reference that cannot be resolved leaves rel with only its Id and still
			// reports success.
			if (geomReferenceObject == null)
			{
				return true;
			}
			else
			{
				CI.Geometry3D.IPolyLine3D geom = null;
				// Defaults kept when the segment lies in no stored polyline: relative, from start,
				// position 0.
				bool isRelative = true;
				bool isFromStart = true;
				double position = 0;
				if (geomReferenceObject is CI.Geometry3D.ISegment3D)
				{
					var seg = geomReferenceObject as CI.Geometry3D.ISegment3D;
					// Searches every IPolyLine3D in the model's container; the first one whose
					// Segments contains seg is used, so a segment shared by several polylines is
					// measured against whichever comes first in that enumeration.
					var geoms = creator.StructuralModel.ContainerStorage.GetContainer<CI.Geometry3D.IPolyLine3D>().GetElements().Values;
					geom = geoms.FirstOrDefault(p => p.Segments.Contains(seg));
					if (geom != null)
					{
						double polyLength = 0.0;
						double prevSegLength = 0.0;
						double segLength = 0.0;
						bool belongs = false;
						// One pass sums all segment lengths into polyLength and the lengths before
						// seg into prevSegLength. belongs is set on the matching segment before
						// the !belongs test, so seg itself is not counted. Example: lengths 2, 3,
						// 5 with seg second give prevSegLength 2, segLength 3, polyLength 10.
						for (int j = 0; j < geom.Count; j++)
						{
							CI.Geometry3D.ISegment3D currSeg = (CI.Geometry3D.ISegment3D)geom[j];
							var currentSegLength = CI.Geometry3D.GeomOperation.GetLength(currSeg);
							// Both operands are interface-typed, so == compares references and seg
							// must be the same instance that GetSmReferenceObject returned.
							if (currSeg == seg)
							{
								segLength = currentSegLength;
								belongs = true;
							}
							if (!belongs)
								prevSegLength += currentSegLength;
							polyLength += currentSegLength;
						}

						isRelative = openRel.IsRelative;
						isFromStart = openRel.IsFromStart;
						position = openRel.Position;
						
						// Relative positions become fractions of the whole polyline. Example with
						// lengths 2, 3, 5 and seg second: from start, 0.5 gives (2 + 0.5·3)/10 =
						// 0.35; from end, 0.5 gives (10 − 2 − 1.5)/10 = 0.65.
						if (openRel.IsRelative)
						{
							// relative must be converted from member 1d to polyline
							if (openRel.IsFromStart)
							{
								position = (prevSegLength + position * segLength) / polyLength;
							}
							else
							{
								position = (polyLength - prevSegLength - position * segLength) / polyLength;
							}
						}
						else
						{
							// absolute must be converted from member 1d to polyline
							if (openRel.IsFromStart)
							{
								// Absolute positions stay lengths: with lengths 2, 3, 5 and seg
								// second, 1.0 from start gives 2 + 1 = 3.0, and 1.0 from end gives
								// 10 − 2 − 1 = 7.0.
								position = prevSegLength + position;
							}
							else
							{
								// The in-segment value is already a length, so it is not scaled
								// by segLength, and the result is an absolute length measured
								// from the polyline end.
								position = polyLength - prevSegLength - position;
							}
						}
					}
				} else if (geomReferenceObject is CI.Geometry3D.IPolyLine3D)
				{
					// A polyline reference is already the target geometry, so IsRelative,
					// IsFromStart and Position are copied unchanged.
					geom = geomReferenceObject as CI.Geometry3D.IPolyLine3D;
					isRelative = openRel.IsRelative;
					isFromStart = openRel.IsFromStart;
					position = openRel.Position;
				}
				rel.IsRelative = isRelative;
				rel.IsFromStart = isFromStart;
				rel.Position = position;
			}

			return true;
		}

		/// <summary>
		/// Converts a point load on a line. The relative position is rescaled from a segment to its
		/// containing polyline by the same scheme as ConvertPointOnLine3D, always from the start,
		/// and the polyline found, or the referenced one, becomes GeometryPolyLine.
		/// </summary>
		private bool ConvertPointLoadOnLine(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openLoad = openObj as PointLoadOnLine;

			var load = smObj as CI.StructModel.Loading.PointLoadOnLine;

			if ((load == null) || (openLoad == null))
			{
				return true;
			}

			load.Id = openLoad.Id;

			// convert from member to polyline
			var geomReferenceObject = GetSmReferenceObject(creator, openLoad, "Geometry", openLoad.Geometry, openModel, refMap, messages);
			// An unresolved geometry returns early, so Direction, eccentricities and force
			// components are not copied in that case.
			if (geomReferenceObject == null)
			{
				return true;
			}
			else
			{
				CI.Geometry3D.IPolyLine3D geom = null;
				double position = 0;
				if (geomReferenceObject is CI.Geometry3D.ISegment3D)
				{
					var seg = geomReferenceObject as CI.Geometry3D.ISegment3D;
					var geoms = creator.StructuralModel.ContainerStorage.GetContainer<CI.Geometry3D.IPolyLine3D>().GetElements().Values;
					geom = geoms.FirstOrDefault(p => p.Segments.Contains(seg));
					if (geom != null)
					{
						double polyLength = 0.0;
						double prevSegLength = 0.0;
						double segLength = 0.0;
						bool belongs = false;
						for (int j = 0; j < geom.Count; j++)
						{
							CI.Geometry3D.ISegment3D currSeg = (CI.Geometry3D.ISegment3D)geom[j];
							var currentSegLength = CI.Geometry3D.GeomOperation.GetLength(currSeg);
							if (currSeg == seg)
							{
								segLength = currentSegLength;
								belongs = true;
							}
							if (!belongs)
								prevSegLength += currentSegLength;
							polyLength += currentSegLength;
						}

						position = openLoad.RelativePosition;
						// Example: 0.5 on the second of segments 2, 3, 5 gives (2 + 1.5)/10 = 0.35
						// of the polyline.
						position = (prevSegLength + position * segLength) / polyLength;
					}
				}
				else if (geomReferenceObject is CI.Geometry3D.IPolyLine3D)
				{
					geom = geomReferenceObject as CI.Geometry3D.IPolyLine3D;
					position = openLoad.RelativePosition;
				}
				load.RelativePosition = position;
				load.GeometryPolyLine = geom;
			}

			// Only Global and Local are mapped; another open value leaves Direction as the target
			// already had it.
			switch (openLoad.Direction)
			{
				case SyneLin.OpenModel.Loading.LoadDirection.Global:
					load.Direction = CI.StructModel.Loading.LoadDirection.Global;
					break;
				case SyneLin.OpenModel.Loading.LoadDirection.Local:
					load.Direction = CI.StructModel.Loading.LoadDirection.Local;
					break;
			}

			load.Ey = openLoad.Ey;
			load.Ez = openLoad.Ez;
			load.Fx = openLoad.Fx;
			load.Fy = openLoad.Fy;
			load.Fz = openLoad.Fz;
			load.Mx = openLoad.Mx;
			load.My = openLoad.My;
			load.Mz = openLoad.Mz;

			return true;
		}

		/// <summary>
		/// Converts a strain load on a line: both relative ends are rescaled from the segment to
		/// the containing polyline by the same formula, and the begin and end strain impulses are
		/// rebuilt from their six open components. An unresolved geometry returns early before the
		/// impulses are copied.
		/// </summary>
		private bool ConvertStrainLoadOnLine(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openLoad = openObj as StrainLoadOnLine;

			var load = smObj as CI.StructModel.Loading.StrainLoadOnLine;

			if ((load == null) || (openLoad == null))
			{
				return true;
			}

			load.Id = openLoad.Id;

			// convert from member to polyline
			var geomReferenceObject = GetSmReferenceObject(creator, openLoad, "Geometry", openLoad.Geometry, openModel, refMap, messages);
			if (geomReferenceObject == null)
			{
				return true;
			}
			else
			{
				CI.Geometry3D.IPolyLine3D geom = null;
				double positionBegin = 0;
				double positionEnd = 0;
				if (geomReferenceObject is CI.Geometry3D.ISegment3D)
				{
					var seg = geomReferenceObject as CI.Geometry3D.ISegment3D;
					var geoms = creator.StructuralModel.ContainerStorage.GetContainer<CI.Geometry3D.IPolyLine3D>().GetElements().Values;
					geom = geoms.FirstOrDefault(p => p.Segments.Contains(seg));
					if (geom != null)
					{
						double polyLength = 0.0;
						double prevSegLength = 0.0;
						double segLength = 0.0;
						bool belongs = false;
						for (int j = 0; j < geom.Count; j++)
						{
							CI.Geometry3D.ISegment3D currSeg = (CI.Geometry3D.ISegment3D)geom[j];
							var currentSegLength = CI.Geometry3D.GeomOperation.GetLength(currSeg);
							if (currSeg == seg)
							{
								segLength = currentSegLength;
								belongs = true;
							}
							if (!belongs)
								prevSegLength += currentSegLength;
							polyLength += currentSegLength;
						}

						positionBegin = openLoad.RelativeBeginPosition;
						// Example: begin 0 and end 1 on the second of segments 2, 3, 5 map to 0.2
						// and 0.5, covering exactly that segment within the polyline.
						positionBegin = (prevSegLength + positionBegin * segLength) / polyLength;
						positionEnd = openLoad.RelativeEndPosition;
						positionEnd = (prevSegLength + positionEnd * segLength) / polyLength;
					}
				}
				else if (geomReferenceObject is CI.Geometry3D.IPolyLine3D)
				{
					geom = geomReferenceObject as CI.Geometry3D.IPolyLine3D;
					positionBegin = openLoad.RelativeBeginPosition;
					positionEnd = openLoad.RelativeEndPosition;
				}
				// convert from member to polyline
				load.RelativeBeginPosition = positionBegin;
				load.RelativeEndPosition = positionEnd;
				load.GeometryPolyLine = geom;
			}

			// Bimp and Eimp are read without a null test, so both must be present on the open
			// load.
			load.Bimp = new CI.StructModel.Loading.StrainImpulse(openLoad.Bimp.EpsX, openLoad.Bimp.PhiX, openLoad.Bimp.PhiY, openLoad.Bimp.PhiZ, openLoad.Bimp.GammaXY, openLoad.Bimp.GammaXZ);
			load.Eimp = new CI.StructModel.Loading.StrainImpulse(openLoad.Eimp.EpsX, openLoad.Eimp.PhiX, openLoad.Eimp.PhiY, openLoad.Eimp.PhiZ, openLoad.Eimp.GammaXY, openLoad.Eimp.GammaXZ);

			return true;
		}

		/// <summary>
		/// Converts a distributed line load: positions are rescaled as in ConvertStrainLoadOnLine,
		/// then eccentricities, Type, Direction and LoadProjection are copied, and the begin and
		/// end force impulses are rebuilt from X, Y, Z. An unresolved geometry returns early before
		/// any of these are copied.
		/// </summary>
		private bool ConvertLoadOnLine(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openLoad = openObj as LoadOnLine;

			var load = smObj as CI.StructModel.Loading.LoadOnLine;

			if ((load == null) || (openLoad == null))
			{
				return true;
			}

			load.Id = openLoad.Id;

			// convert from member to polyline
			var geomReferenceObject = GetSmReferenceObject(creator, openLoad, "Geometry", openLoad.Geometry, openModel, refMap, messages);
			if (geomReferenceObject == null)
			{
				return true;
			}
			else
			{
				CI.Geometry3D.IPolyLine3D geom = null;
				double positionBegin = 0;
				double positionEnd = 0;
				if (geomReferenceObject is CI.Geometry3D.ISegment3D)
				{
					var seg = geomReferenceObject as CI.Geometry3D.ISegment3D;
					var geoms = creator.StructuralModel.ContainerStorage.GetContainer<CI.Geometry3D.IPolyLine3D>().GetElements().Values;
					geom = geoms.FirstOrDefault(p => p.Segments.Contains(seg));
					if (geom != null)
					{
						double polyLength = 0.0;
						double prevSegLength = 0.0;
						double segLength = 0.0;
						bool belongs = false;
						for (int j = 0; j < geom.Count; j++)
						{
							CI.Geometry3D.ISegment3D currSeg = (CI.Geometry3D.ISegment3D)geom[j];
							var currentSegLength = CI.Geometry3D.GeomOperation.GetLength(currSeg);
							if (currSeg == seg)
							{
								segLength = currentSegLength;
								belongs = true;
							}
							if (!belongs)
								prevSegLength += currentSegLength;
							polyLength += currentSegLength;
						}

						positionBegin = openLoad.RelativeBeginPosition;
						positionBegin = (prevSegLength + positionBegin * segLength) / polyLength;
						positionEnd = openLoad.RelativeEndPosition;
						positionEnd = (prevSegLength + positionEnd * segLength) / polyLength;
					}
				}
				else if (geomReferenceObject is CI.Geometry3D.IPolyLine3D)
				{
					geom = geomReferenceObject as CI.Geometry3D.IPolyLine3D;
					positionBegin = openLoad.RelativeBeginPosition;
					positionEnd = openLoad.RelativeEndPosition;
				}
				// convert from member to polyline
				load.RelativeBeginPosition = positionBegin;
				load.RelativeEndPosition = positionEnd;
				load.GeometryPolyLine = geom;
			}

			load.ExY = openLoad.ExY;
			load.ExZ = openLoad.ExZ;
			load.ExYEnd = openLoad.ExYEnd;
			load.ExZEnd = openLoad.ExZEnd;
				
			// Unmapped enum values leave the target's current value in place for Type, Direction
			// and LoadProjection alike.
			switch (openLoad.Type)
			{
				case SyneLin.OpenModel.Loading.LoadType.Coordinates:
					load.Type = CI.StructModel.Loading.LoadType.Coordinates;
					break;
				case SyneLin.OpenModel.Loading.LoadType.Lengths:
					load.Type = CI.StructModel.Loading.LoadType.Lengths;
					break;
			}
			switch (openLoad.Direction)
			{
				case SyneLin.OpenModel.Loading.LoadDirection.Global:
					load.Direction = CI.StructModel.Loading.LoadDirection.Global;
					break;
				case SyneLin.OpenModel.Loading.LoadDirection.Local:
					load.Direction = CI.StructModel.Loading.LoadDirection.Local;
					break;
			}
			switch (openLoad.LoadProjection)
			{
				case SyneLin.OpenModel.Loading.LoadProjection.Direct:
					load.LoadProjection = CI.StructModel.Loading.LoadProjection.Direct;
					break;
				case SyneLin.OpenModel.Loading.LoadProjection.Projected:
					load.LoadProjection = CI.StructModel.Loading.LoadProjection.Projected;
					break;
			}
			load.Bimp = new CI.StructModel.Loading.LoadImpulse(openLoad.Bimp.X, openLoad.Bimp.Y, openLoad.Bimp.Z);
			load.Eimp = new CI.StructModel.Loading.LoadImpulse(openLoad.Eimp.X, openLoad.Eimp.Y, openLoad.Eimp.Z);

			return true;
		}

		/// <summary>
		/// Converts a temperature load, which takes only a segment as geometry: positions are
		/// copied without rescaling, and a polyline reference throws. It then maps the direction,
		/// copies the temperature curve points and the per-component edge selections, and copies
		/// both coefficients.
		/// </summary>
		private bool ConvertTemperatureLoadOnLine(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openLoad = openObj as TemperatureLoadOnLine;

			var load = smObj as CI.StructModel.Loading.TemperatureLoadOnLine;

			if ((load == null) || (openLoad == null))
			{
				return true;
			}

			load.Id = openLoad.Id;
			var geomReferenceObject = GetSmReferenceObject(creator, openLoad, "Geometry", openLoad.Geometry, openModel, refMap, messages);
			// A null geometry returns early, before direction, curve, edges and coefficients are
			// copied.
			if (geomReferenceObject == null)
			{
				return true;
			}
			else
			{
				// A result that is neither a segment nor a polyline leaves Geometry and both
				// positions unset, but the rest is still copied.
				if (geomReferenceObject is CI.Geometry3D.ISegment3D)
				{
					load.Geometry = geomReferenceObject as CI.Geometry3D.ISegment3D;
					load.RelativeBeginPosition = openLoad.RelativeBeginPosition;
					load.RelativeEndPosition = openLoad.RelativeEndPosition;
				} else if (geomReferenceObject is CI.Geometry3D.IPolyLine3D)
				{
					// The exception leaves this handler and UserConversion, so a polyline-based
					// temperature load stops the conversion instead of adding a message.
					throw new NotSupportedException("No support to input temperature load on polyline");
				}
			}

			switch (openLoad.Direction)
			{
				case SyneLin.OpenModel.Loading.TemperatureDirection.AlongLength:
					load.Direction = CI.StructModel.Loading.TemperatureDirection.AlongLength;
					break;
				case SyneLin.OpenModel.Loading.TemperatureDirection.AcrossSelection:
					load.Direction = CI.StructModel.Loading.TemperatureDirection.AcrossSelection;
					break;
			}

			// Curve points and edge selections are appended to the target's existing collections,
			// which are not cleared first.
			foreach (var item in openLoad.TemperatureCurve.Points)
			{
				load.TemperatureCurve.Add(new System.Windows.Point(item.X, item.Y));
			}
			
			foreach (var edges in openLoad.DirectionEdges)
			{
				var cssEdges = new CI.StructModel.Loading.CrossSectionComponentEdges(edges.ComponentIndex, edges.EdgeIndexes);
				load.DirectionEdges.Add(cssEdges);
			}
			load.ConvectionCoefficient = openLoad.ConvectionCoefficient;
			load.RadiationCoefficient = openLoad.RadiationCoefficient;

			return true;
		}

		/// <summary>
		/// Copies the curve's temperature and appends its points in order.
		/// </summary>
		private bool ConvertTemperatureCurve2D(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openCurve = openObj as TemperatureCurve2D;

			var crv = smObj as CI.Geometry2D.TemperatureCurve2D;

			if ((crv == null) || (openCurve == null))
			{
				return true;
			}

			crv.Temperature = openCurve.Temperature;
			foreach (var point in openCurve.Points)
			{
				crv.Add(new System.Windows.Point(point.X, point.Y));
			}

			return true;
		}

		/// <summary>
		/// Builds one thermal data item per open component entry, keyed by ComponentIndex; an
		/// unmapped ThermalConductivityLimit keeps the new item's default.
		/// </summary>
		private bool ConvertCssThermalAttribute(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openAtt = openObj as CrossSectionThermalAttribute;
			var att = smObj as CI.StructModel.Libraries.CrossSection.ComponentsThermalAttribute;
			
			if ((openAtt == null) || (att == null))
			{
				return true;
			}

			foreach (var item in openAtt.Components)
			{
				var dataItem = new CI.StructModel.Libraries.CrossSection.ComponentThermalDataItem();
				dataItem.MoistureContent = item.MoistureContent;
				switch (item.ThermalConductivityLimit)
				{
					case SyneLin.OpenModel.CrossSection.ThermalConductivityLimit.Lower:
						dataItem.ThermalConductivityLimit = CI.StructModel.Libraries.CrossSection.ThermalConductivityLimit.Lower;
						break;
					case SyneLin.OpenModel.CrossSection.ThermalConductivityLimit.Upper:
						dataItem.ThermalConductivityLimit = CI.StructModel.Libraries.CrossSection.ThermalConductivityLimit.Upper;
						break;
				}
				att.Components.Add(item.ComponentIndex, dataItem);
			}
			return true;
		}

		/// <summary>
		/// One open entry can list several component indexes; each index gets its own new data item
		/// with the same settings, so items are not shared between components. The user creep curve
		/// is copied as a polygon only when it has points; otherwise UserCreepCoeeficient is left
		/// unset.
		/// </summary>
		private bool ConvertCssCreepAttribute(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var openAtt = openObj as CrossSectionCreepCoefficientAttribute;
			var att = smObj as CI.StructModel.Libraries.CrossSection.ComponentsCreepCoefficientAttribute;
			
			if ((openAtt == null) || (att == null))
			{
				return true;
			}

			foreach (var item in openAtt.Components)
			{
				foreach (var compId in item.ComponentIndex)
				{
					var dataItem = new CI.StructModel.Libraries.CrossSection.ComponentCreepCoefficientDataItem();
					switch (item.CreepInput)
					{
						case SyneLin.OpenModel.CrossSection.InputValueType.Calculated:
							dataItem.CreepInput = CI.StructModel.Libraries.CrossSection.InputValueType.Calculated;
							break;
						case SyneLin.OpenModel.CrossSection.InputValueType.User:
							dataItem.CreepInput = CI.StructModel.Libraries.CrossSection.InputValueType.User;
							break;
					}
					switch (item.NotionalSizeInput)
					{
						case SyneLin.OpenModel.CrossSection.InputValueType.Calculated:
							dataItem.NotionalSizeInput = CI.StructModel.Libraries.CrossSection.InputValueType.Calculated;
							break;
						case SyneLin.OpenModel.CrossSection.InputValueType.User:
							dataItem.NotionalSizeInput = CI.StructModel.Libraries.CrossSection.InputValueType.User;
							break;
					}
					if ((item.UserCreepCoeeficient != null) && (item.UserCreepCoeeficient.Points.Any()))
					{
						var outline = new CI.Geometry2D.Polygon2D();
						foreach (var point in item.UserCreepCoeeficient.Points)
						{
							outline.Add(new System.Windows.Point(point.X, point.Y));
						}
						dataItem.UserCreepCoeeficient = outline;
					}
					dataItem.Humidity = item.Humidity;
					dataItem.NotionalSize = item.NotionalSize;

					att.Components.Add(compId, dataItem);
				}
			}

			return true;
		}


		/// <summary>
		/// The four concrete handlers only forward to protected virtual ...Base methods, so a
		/// derived factory changes their behaviour by overriding those methods rather than by
		/// registering the types again.
		/// </summary>
		private bool ConvertConcreteStandardCheckSection(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return ConvertConcreteStandardCheckSectionBase(creator, openObj, smObj, openModel, refMap, messages);

		}

		private bool ConvertConcreteStagedCheckSection(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return ConvertConcreteStagedCheckSectionBase(creator, openObj, smObj, openModel, refMap, messages);

		}
		
		private bool ConvertConcreteMemberDataEc2(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return ConvertConcreteMemberDataEc2Base(creator, openObj, smObj, openModel, refMap, messages);
		}
		
		private bool ConvertReinforcedSectionDataEc2(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return ConvertReinforcedSectionDataEc2Base(creator, openObj, smObj, openModel, refMap, messages);
		}

		/// <summary>
		/// Copies project identity fields and, when the code-dependent data is a ProjectDataEc,
		/// builds a new structural ProjectDataEc with the annex mapped through GetAnnexCode.
		/// </summary>
		private bool ConvertProjectData(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			var open = openObj as SyneLin.OpenModel.ProjectData;
			var pdata = smObj as CI.ProjectData.ProjectData;

			if ((pdata == null) || (open == null))
			{
				return true;
			}

			pdata.ProjectName = open.Name;
			pdata.Description = open.Description;
			pdata.ProjectNo = open.Number;
			pdata.Author = open.Author;
			pdata.DateOfCreate = open.Date;

			if (open.CodeDependentData is SyneLin.OpenModel.ProjectDataEc)
			{
				var isrcData = open.CodeDependentData as SyneLin.OpenModel.ProjectDataEc;
				var data = new CI.ProjectData.ProjectDataEc();
				data.AnnexCode = GetAnnexCode(isrcData.AnnexCode);
				data.FatigueCheck = isrcData.FatigueCheck;
				data.FatigueAnnexNN = isrcData.FatigueAnnexNN;
				pdata.CodeDependentData = data;
			}
			else
			{
				// Any other kind of code-dependent data, or none, clears CodeDependentData on the
				// target.
				pdata.CodeDependentData = null;
			}

			return true;
		}

		/// <summary>
		/// Maps each listed annex one to one; any value not listed becomes Other.
		/// </summary>
		private GALVENO.Services.Setup.NationalAnnexCode GetAnnexCode(SyneLin.OpenModel.Concrete.NationalAnnexCode iomAnnex)
		{
			switch (iomAnnex)
			{
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Austria:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Austria;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.CzechRepublic:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.CzechRepublic;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.France:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.France;
					}
					
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.UnitedKingdom:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.UnitedKingdom;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Germany:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Germany;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Netherlands:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Netherlands;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Norway7:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Norway7;
					}
					

				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Turkey:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Turkey;
					}
				case SyneLin.OpenModel.Concrete.NationalAnnexCode.Other:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Other;
					}
				default:
					{
						return GALVENO.Services.Setup.NationalAnnexCode.Other;
					}
			}
		}

		protected virtual bool ConvertConcreteStandardCheckSectionBase(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return true;
		}

		protected virtual bool ConvertConcreteStagedCheckSectionBase(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return true;
		}

		protected virtual bool ConvertConcreteMemberDataEc2Base(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return true;
		}


		protected virtual bool ConvertReinforcedSectionDataEc2Base(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			return true;
		}

		/// <summary>
		/// Get refered object from structura model. If it doesn't exist than it is created from open model.
		/// </summary>
		/// <param name="openObject">Open model object.</param>
		/// <param name="re">ReferenceElement item.</param>
		/// <param name="creator">Creator.</param>
		/// <param name="propertyName">Name of property with reference element.</param>
		/// <param name="messages">Messages.</param>
		/// <param name="refMap">Map of references.</param>
		/// <returns>Obect.</returns>
		protected object GetSmReferenceObject(StructuralModelCreator creator, OpenObject openObject, string propertyName,
		                                      ReferenceElement re, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages)
		{
			// Resolution order: a null reference gives null with no message; a reference that
			// openModel.GetObject cannot find adds a converting-reference message and gives null;
			// an object already in refMap is returned as it is; otherwise creator.GetSmObject is
			// asked to build it, with the same refMap and the true flag.
			if (re == null)
			{
				return null;
			}

			var openId = openModel.GetObject(re);

			if (openId == null)
			{
				// The inner message points at the referenced element's Id and the outer one at the
				// referring object and property, so the report names both sides.
				var om = SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.OpenModel_Id_not_in_the_open_model, re.Element, "Id");
				messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.OpenModel_converting_reference_element_not_found, openObject, propertyName, string.Empty, om));
				return null;
			}

			// A missing key leaves retVal null, as does a key mapped to null; both cases go to the
			// creator.
			refMap.TryGetValue(openId, out var retVal);

			if (retVal == null)
			{
				object retValO = creator.GetSmObject(openId, openModel, true, refMap, messages);
				if (retValO == null)
				{
					return null;
				}

				return retValO;
			}

			return retVal;
		}
		#region Check
		/// <summary>
		/// Validates a concrete material after conversion: base elastic constants, the user
		/// stress-strain diagram when the diagram type is UserDefinedSimple, and each thermal curve
		/// whose state is User. Problems only add messages; the result is false only when the
		/// arguments are not the expected types.
		/// </summary>
		private bool CheckDataMatConcreteEc2(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages)
		{
			var open = openObj as SyneLin.OpenModel.Material.MatConcreteEc2;
			var matConc = smObj as CI.StructModel.Libraries.Material.ECEN.IMatConcreteECEN;

			if ((matConc == null) || (open == null))
			{
				return false;
			}
			
			CheckMaterialBase(matConc, openObj as OpenObject, messages);


			if (matConc.DiagramType == CI.StructModel.Libraries.Material.ConcDiagramType.UserDefinedSimple)
			{
				CI.Geometry2D.IPolygon2D stressStrainDiagram = matConc.UserDiagram;

				CheckMaterialDiagram(stressStrainDiagram, openObj as OpenObject, messages, "UserDiagram", null);
			}

			CheckMaterialThermalBase(matConc, openObj as OpenObject, messages);
			return true;
		}
		
		/// <summary>
		/// Same sequence as CheckDataMatConcreteEc2, applied to a reinforcement material and its
		/// ReinfDiagramType.
		/// </summary>
		private bool CheckDataMatReinforcementEc2(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages)
		{
			var open = openObj as SyneLin.OpenModel.Material.MatReinforcementEc2;
			var matReinf = smObj as CI.StructModel.Libraries.Material.ECEN.IMatReinforcementECEN;

			if ((matReinf == null) || (open == null))
			{
				return false;
			}
			
			CheckMaterialBase(matReinf, openObj as OpenObject, messages);

			if (matReinf.DiagramType == CI.StructModel.Libraries.Material.ReinfDiagramType.UserDefinedSimple)
			{
				CI.Geometry2D.IPolygon2D stressStrainDiagram = matReinf.UserDiagram;

				CheckMaterialDiagram(stressStrainDiagram, openObj as OpenObject, messages, "UserDiagram", null);
			}
			CheckMaterialThermalBase(matReinf, openObj as OpenObject, messages);
			return true;
		}

		/// <summary>
		/// Same sequence for a steel material and its SteelDiagramType.
		/// </summary>
		private bool CheckDataMatSteelEc2(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages)
		{
			var open = openObj as SyneLin.OpenModel.Material.MatSteelEc2;
			var matSteel = smObj as CI.StructModel.Libraries.Material.ECEN.IMatSteelECEN;

			if ((matSteel == null) || (open == null))
			{
				return false;
			}

			CheckMaterialBase(matSteel, openObj as OpenObject, messages);


			if (matSteel.DiagramType == CI.StructModel.Libraries.Material.SteelDiagramType.UserDefinedSimple)
			{
				CI.Geometry2D.IPolygon2D stressStrainDiagram = matSteel.UserDiagram;

				CheckMaterialDiagram(stressStrainDiagram, openObj as OpenObject, messages, "UserDiagram", null);
			}
			CheckMaterialThermalBase(matSteel, openObj as OpenObject, messages);
			return true;
		}

		/// <summary>
		/// Each thermal property is checked only when its state is User; limits are passed as (min,
		/// max) tuples with a tolerance and a text for the message. Only the thermal strain curve
		/// is also required not to decrease.
		/// </summary>
		private bool CheckMaterialThermalBase(CI.StructModel.Libraries.Material.IMaterial material, OpenObject openObj, OpenMessages messages)
		{
			if (material.StateOfThermalConductivity == CI.StructModel.Libraries.Material.ThermalConductivityState.User)
			{
				CheckMaterialThermalCurvature(material.UserThermalConductivityCurvature, openObj, messages, "UserThermalConductivityCurvature", Tuple.Create(0.1, 1000.0), 0.001, false, "λc = <1e-1, 1e3> W/(m K)");
			}
			if (material.StateOfThermalExpansion == CI.StructModel.Libraries.Material.ThermalExpansionState.User)
			{
				CheckMaterialThermalCurvature(material.UserThermalExpansionCurvature, openObj, messages, "UserThermalExpansionCurvature", Tuple.Create(1e-6, 1e-4), 0.00000001, false, "γ = <1e-6, 1e-4> K-1");
			}
			if (material.StateOfThermalSpecificHeat == CI.StructModel.Libraries.Material.ThermalSpecificHeatState.User)
			{
				CheckMaterialThermalCurvature(material.UserThermalSpecificHeatCurvature, openObj, messages, "UserThermalSpecificHeatCurvature", Tuple.Create(1e2, 2e4), 0.1, false, "cp = <1e2, 2e4> J/(kg K)");
			}
			if (material.StateOfThermalStrain == CI.StructModel.Libraries.Material.ThermalStrainState.User)
			{
				CheckMaterialThermalCurvature(material.UserThermalStrainCurvature, openObj, messages, "UserThermalStrainCurvature", Tuple.Create(0.0, 0.1), 0.001, true, "εc = <0, 1e-1> Δl/l");
			}
			if (material.StateOfThermalStressStrain == CI.StructModel.Libraries.Material.ThermalStressStrainState.User)
			{
				// Stress-strain curves per temperature go through CheckMaterialThermalDiagrams,
				// which checks each one as a full material diagram.
				CheckMaterialThermalDiagrams(material.UserThermalStressStrainCurvature, openObj, messages, "UserThermalStressStrainCurvature");
			}
			return true;
		}
		/// <summary>
		/// Checks E and Poisson against fixed ranges and G against the isotropic relation G =
		/// E/(2(1+ν)). Example: E = 210e9, ν = 0.3, G = 80.8e9 gives a ratio of about 1.0 and
		/// passes; G = 70e9 gives 210/182 ≈ 1.15, a deviation of 0.15 above 0.1, so a G message is
		/// added.
		/// </summary>
		private bool CheckMaterialBase(CI.StructModel.Libraries.Material.IMaterial material, OpenObject openObj, OpenMessages messages)
		{
			if (CI.Extension.IsLesser(material.E, 1e9, 1.0e6) || CI.Extension.IsGreater(material.E, 1e12, 1.0e6))
			{
				messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_wrong_value_of_stress, openObj, "E", "<1e9, 1e12>"));
			}

			if (CI.Extension.IsLesser(material.Poisson, 0, 0.001) || CI.Extension.IsGreater(material.Poisson, 0.5, 0.001))
			{
				messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_wrong_value_of_stress, openObj, "Poisson", "<0, 0.5>"));
			}

			if (CI.Extension.IsGreater(Math.Abs(1.0 - (material.E / (2.0 * (1.0 + material.Poisson) * material.G))), 0.1, 0.001))
			{
				messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_wrong_value_of_stress, openObj, "G", "|1-E/(2*(1+μ)*G)| < 0.1"));
			}

			return true;
		}

		/// <summary>
		/// Validates a stress-strain polygon with strain on X and stress on Y, as the message texts
		/// state: at least two points, some point at the origin, rising strain with a slope of at
		/// most 1e13, values within ±1e9 and ±1, and at most 100 points. Each problem adds one
		/// message; when outerMessage is given, each such message is nested inside a copy of it.
		/// </summary>
		private bool CheckMaterialDiagram(CI.Geometry2D.IPolygon2D diagram, OpenObject openObj, OpenMessages messages, string propertyName, OpenMessage outerMessage)
		{
			if ((diagram != null) && (diagram.Count > 1))
			{
				// atOrigin starts from the first point and becomes true if any later point lies at
				// (0, 0) within 1e-8, so the origin can sit anywhere in the list; (-0.002, -20e6),
				// (0, 0), (0.002, 20e6) passes.
				bool atOrigin = CI.Extension.IsZero(diagram[0].X, 1e-8) && CI.Extension.IsZero(diagram[0].Y, 1e-8);
				bool xzero = true;
				bool xdecreasing = true;
				for (int i = 1; i < diagram.Count; i++)
				{
					double deltaX = diagram[i].X - diagram[i - 1].X;
					// xdecreasing stays true only while the diagram is acceptable: a step to the
					// left, a zero-length step or a slope above 1e13 clears it, and it is never
					// set back.
					if (CI.Extension.IsLesser(deltaX, 0, 1.0e-10))
					{
						xdecreasing = false;
					}
					else if (xzero && CI.Extension.IsLesser(deltaX, 1e-8, 1.0e-10))
					{
						// xzero is cleared by the first step that moves right by less than about
						// 1e-8, a zero step included; the else means a leftward step does not
						// clear it as well. Example: (0, 0), (0, 1e6) clears both xzero and
						// xdecreasing.
						xzero = false;
					}

					double deltaY = diagram[i].Y - diagram[i - 1].Y;

					// Slope example: a strain step of 0.001 with a stress change of 20e6 has slope
					// 2e10 and passes; the same stress change over 1e-6 gives 2e13 and clears
					// xdecreasing.
					if (xdecreasing && (CI.Extension.IsZero(deltaX, 1e-9) || CI.Extension.IsGreater(Math.Abs(deltaY / deltaX), 1e13, 1.0e-10)))
					{
						xdecreasing = false;
					}

					if (!atOrigin)
					{
						atOrigin = CI.Extension.IsZero(diagram[i].X, 1e-8) && CI.Extension.IsZero(diagram[i].Y, 1e-8);
					}
				}

				if (!atOrigin)
				{
					var om = SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_first_point_of_diagram_not_in_origin, openObj, propertyName);

					// The origin message is wrapped when an outer message exists and added on its
					// own otherwise; the same wrap-or-add pattern repeats for each check below.
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
				if (!xzero)
				{
					var om = OpenMessage.Create(MessageNumber.Materials_first_point_of_diagram_must_have_nonzero_x, openObj, propertyName);
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
				if (!xdecreasing)
				{
					var om = OpenMessage.Create(MessageNumber.Materials_wrong_stress_strain_tangency, openObj, propertyName, "|dσ/dε|< 10^13");
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
				if (CI.Extension.IsGreater(diagram.Bounds.Bottom, 1000000000.0, 1.0e-10) || CI.Extension.IsLesser(diagram.Bounds.Top, -1000000000.0, 1.0e-10))
				{
					var om = OpenMessage.Create(MessageNumber.Materials_wrong_value_of_stress, openObj, propertyName, "σ = <1e5,1e9> Pa");
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
				if (CI.Extension.IsGreater(diagram.Bounds.Right, 1.0, 1.0e-10) || CI.Extension.IsLesser(diagram.Bounds.Left, -1.0, 1.0e-10))
				{
					var om = OpenMessage.Create(MessageNumber.Materials_wrong_value_of_stress, openObj, propertyName, "ε = <-1, 1>");
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
				// More than 100 points adds a message, but the other checks on the diagram still
				// ran.
				if (diagram.Count > 100)
				{
					var om = SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_too_many_points_in_diagaram, openObj, propertyName);
					if (outerMessage != null)
					{
						messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
					}
					else
					{
						messages.Add(om);
					}
				}
			}
			else
			{
				// A null or single-point diagram skips all shape checks and gets only the
				// wrong-diagram message.
				var om = OpenMessage.Create(MessageNumber.Materials_wrong_diagram, openObj, propertyName);
				if (outerMessage != null)
				{
					messages.Add(SyneLin.OpenModel.Message.OpenMessage.Create(outerMessage.Number, outerMessage.Object, outerMessage.PropertyName, outerMessage.Description, om));
				}
				else
				{
					messages.Add(om);
				}
			}
			return true;
		}
		/// <summary>
		/// Checks a temperature-dependent property curve with temperature in kelvin on X: X must
		/// not step left by more than 1e-8, Y must stay within limits, X within 273..2000 K, and,
		/// when notDecreasing is set, no Y step may fall below zero beyond tolerance. Unlike in
		/// CheckMaterialDiagram, the flags here start false and turn true at the first problem.
		/// </summary>
		private bool CheckMaterialThermalCurvature(CI.Geometry2D.IPolygon2D curve, OpenObject openObj, OpenMessages messages, string propertyName, Tuple<double, double> limits, double tolerance, bool notDecreasing, string valueDescr)
		{
			if ((curve != null) && (curve.Count > 1))
			{
				bool xdecreasing = false;
				bool yincreasing = false;
				for (int i = 1; i < curve.Count; i++)
				{
					double deltaX = curve[i].X - curve[i - 1].X;
					double deltaY = curve[i].Y - curve[i - 1].Y;
					// A leftward step is reported with
					// Materials_first_point_of_diagram_must_have_nonzero_x, the same number
					// CheckMaterialDiagram uses for a zero strain step.
					if (!xdecreasing && CI.Extension.IsLesser(deltaX, 0, 1.0e-8))
					{
						xdecreasing = true;
					}
					if (notDecreasing)
					{
						if (!yincreasing && CI.Extension.IsLesser(deltaY, 0, tolerance))
						{
							yincreasing = true;
						}
					}
				}
				if (xdecreasing)
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_first_point_of_diagram_must_have_nonzero_x, openObj, propertyName));
				}
				if (notDecreasing && yincreasing)
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_decreasing_strain_curvature, openObj, propertyName));
				}
				if (CI.Extension.IsGreater(curve.Bounds.Bottom, limits.Item2, 1.0e-10) || CI.Extension.IsLesser(curve.Bounds.Top, limits.Item1, 1.0e-10))
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_value_of_stress, openObj, propertyName, valueDescr));
				}

				if (CI.Extension.IsGreater(curve.Bounds.Right, 2000, 1.0e-10) || CI.Extension.IsLesser(curve.Bounds.Left, 273, 1.0e-10))
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_values_of_material_temperature, openObj, propertyName, "Θ = <273, 2000>[K]"));
				}
			}
			else
			{
				messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_diagram, openObj, propertyName));
			}
			return true;
		}
		/// <summary>
		/// Checks a list of stress-strain curves, one per temperature: temperatures must not
		/// decrease from one curve to the next and must lie within 273..2000 K, and each curve must
		/// pass CheckMaterialDiagram. A null or empty list gives only the wrong-diagram message.
		/// </summary>
		private bool CheckMaterialThermalDiagrams(System.Collections.Generic.IList<CI.Geometry2D.ITemperatureCurve2D> tempDiagram, OpenObject openObj, OpenMessages messages, string propertyName)
		{
			if ((tempDiagram != null) && tempDiagram.Any())
			{
				bool xdecreasing = false;
				double minTemp = double.MaxValue;
				double maxTemp = double.MinValue;
				for (int i = 0; i < tempDiagram.Count; i++)
				{
					if (i > 0)
					{
						double deltaX = tempDiagram[i].Temperature - tempDiagram[i - 1].Temperature;
						if (!xdecreasing && CI.Extension.IsLesser(deltaX, 0, 1.0e-8))
						{
							xdecreasing = true;
						}
					}
					minTemp = Math.Min(minTemp, tempDiagram[i].Temperature);
					maxTemp = Math.Max(maxTemp, tempDiagram[i].Temperature);

					// Each curve gets an outer message naming its temperature, formatted with
					// invariant culture so 293.15 prints as "293.15 K" in any locale;
					// CheckMaterialDiagram nests its findings for that curve inside it, so the
					// report says which temperature failed.
					var om = SyneLin.OpenModel.Message.OpenMessage.Create(SyneLin.OpenModel.Message.MessageNumber.Materials_wrong_value_of_stress, openObj, propertyName, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F2} K", tempDiagram[i].Temperature));
					CheckMaterialDiagram(tempDiagram[i], openObj, messages, propertyName, om);
				}
				if (xdecreasing)
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_first_point_of_diagram_must_have_nonzero_x, openObj, propertyName));
				}

				if (CI.Extension.IsGreater(maxTemp, 2000, 1.0e-10) || CI.Extension.IsLesser(minTemp, 273, 1.0e-10))
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_values_of_material_temperature, openObj, propertyName, "Θ = <273, 2000>[K]"));
				}
			}
			else
			{
				messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_diagram, openObj, propertyName));
			}
			return true;
		}


		/// <summary>
		/// Validates the converted temperature load: coefficients and relative positions against
		/// fixed ranges, then the temperature curve, whose X must not step left and whose Y
		/// temperatures must lie within 273..2000 K. Values come from loadSm, so the check sees the
		/// structural object's values rather than the open ones.
		/// </summary>
		private bool CheckDataTemperatureLoadOnLine(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages)
		{
			var openLoad = openObj as TemperatureLoadOnLine;
			var loadSm = smObj as CI.StructModel.Loading.TemperatureLoadOnLine;

			if ((loadSm == null) || (openLoad == null))
			{
				return false;
			}

			CheckValueLimit(loadSm.ConvectionCoefficient, 1.0, 100000.0, 0.1, openObj as OpenObject, messages, "ConvectionCoefficient", MessageNumber.Materials_wrong_values_of_material_temperature, "αc = <1, 1e5> W/(m2K)");
			CheckValueLimit(loadSm.RadiationCoefficient, 0.0, 1e-7, 1e-9, openObj as OpenObject, messages, "RadiationCoefficient", MessageNumber.Materials_wrong_values_of_material_temperature, "αr = <0, 1e-7> W/(m2 K^4)");
			CheckValueLimit(loadSm.RelativeBeginPosition, 0.0, 1.0, 1e-8, openObj as OpenObject, messages, "RelativeBeginPosition", MessageNumber.Materials_wrong_value_of_stress, "<0, 1>");
			CheckValueLimit(loadSm.RelativeEndPosition, 0.0, 1.0, 1e-8, openObj as OpenObject, messages, "RelativeEndPosition", MessageNumber.Materials_wrong_value_of_stress, "<0, 1> ");

			if ((loadSm.TemperatureCurve != null) && loadSm.TemperatureCurve.Any())
			{
				bool xdecreasing = false;
				double minTemp = double.MaxValue;
				double maxTemp = double.MinValue;
				for (int i = 0; i < loadSm.TemperatureCurve.Count; i++)
				{
					if (i > 0)
					{
						// X is checked for order and Y for the temperature range; for example (0,
						// 300), (0.5, 250) passes the order test, but 250 K lies below 273 and
						// adds the range message.
						double deltaX = loadSm.TemperatureCurve[i].X - loadSm.TemperatureCurve[i - 1].X;
						if (!xdecreasing && CI.Extension.IsLesser(deltaX, 0, 1e-8))
						{
							xdecreasing = true;
						}
					}
					minTemp = Math.Min(minTemp, loadSm.TemperatureCurve[i].Y);
					maxTemp = Math.Max(maxTemp, loadSm.TemperatureCurve[i].Y);
				}

				if (xdecreasing)
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_first_point_of_diagram_must_have_nonzero_x, openObj as OpenObject, "TemperatureCurve", string.Empty));
				}

				if (CI.Extension.IsGreater(maxTemp, 2000, 1.0e-10) || (CI.Extension.IsLesser(minTemp, 273, 1.0e-10)))
				{
					messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_values_of_material_temperature, openObj as OpenObject, "TemperatureCurve", "Θ = <273, 2000>[K]"));
				}
			}
			else
			{
				messages.Add(OpenMessage.Create(MessageNumber.Materials_wrong_diagram, openObj as OpenObject, "TemperatureCurve"));
			}

			return true;
		}
		/// <summary>
		/// Adds one message when value falls outside minVal..maxVal with the given tolerance; the
		/// result is true in every case, so only the message list reports a failure.
		/// </summary>
		private bool CheckValueLimit(double value, double minVal, double maxVal, double tolerance, OpenObject openObj, OpenMessages messages, string propertyName, MessageNumber messageNumber, string description)
		{
			if (CI.Extension.IsLesser(value, minVal, tolerance) || CI.Extension.IsGreater(value, maxVal, tolerance))
			{
				messages.Add(OpenMessage.Create(messageNumber, openObj, propertyName, description));
			}
			return true;
		}

		#endregion Check

		#region protectd const
		/// <summary>
		/// Signature for validation handlers; unlike the conversion delegate it takes no refMap.
		/// </summary>
		protected delegate bool CheckDataFunc(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, OpenMessages messages);
		/// <summary>
		/// Open model to structural model convert function.
		/// </summary>
		/// <param name="openObj">OpenModel object.</param>
		/// <param name="smObj">Structural model object.</param>
		/// <param name="creator">Creator.</param>
		/// <param name="messages">Messages.</param>
		/// <param name="refMap">Map of references.</param>
		/// <returns>True when successful conversion otherwise false.</returns>
		protected delegate bool UserConversionFunc(StructuralModelCreator creator, object openObj, object smObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages);

		/// <summary>
		/// Creates a structural model object for an open model object.
		/// </summary>
		/// <param name="creator">Structural model cretor.</param>
		/// <param name="openObj">Open model object.</param>
		/// <param name="refMap">Map of reference element in open model and model in structural model.</param>
		/// <returns>Created structural model object or null.</returns>
		protected delegate object UserCreatorFunc(StructuralModelCreator creator, object openObj, OpenModel openModel, Dictionary<OpenElementId, CI.DataModel.IModelItem> refMap, OpenMessages messages);
		#endregion
	}
}
