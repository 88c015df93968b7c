/*
 * Translates profile-library identifiers between two data models in both directions, using two
 * static lookup tables that are built on first use and then reused. FixProfileLibraryToNordevan
 * takes a source library and a numeric profile id and returns a ProfileLibraryDataToNordevan. That
 * result names the target library, the ProfileLibraryId, the matching TortetraProfileLibraryId and
 * a changed flag, and may carry a parameter mapping or excluded names.
 * FixProfileLibraryIdToTortetra goes the other way: it takes a cross-section type and a
 * ProfileLibraryId and returns a library together with an index inside that library's enum block.
 * Every table entry in both directions passes through Convert, and keys that are not found fall
 * back to default results instead of throwing.
 */
using DataModelConversion.ConversionUtils.NordevanData;
using System;
using System.Collections.Generic;
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion.ConversionUtils.Conversion
{
	
	/// <summary>
	/// Holds no instance state: both public methods are instance members, but they read the shared
	/// static tables, so all instances see the same cached data.
	/// </summary>
	public class ProfileLibraryFixer
	{
		
		/// <summary>
		/// Outer key is the source library and inner key is the numeric profile id within that
		/// library. It is filled only by GetDataToNordevan and stays null until the first lookup
		/// that is not for SteelRolled.
		/// </summary>
		static IDictionary<ProfileLibrary, IDictionary<long, ProfileLibraryDataToNordevan>> dataToNordevan;

		
		/// <summary>
		/// Outer key is Single or Pairs. Each inner table maps a ProfileLibraryId to its library
		/// and enum-block index. It is filled only by GetDataToTortetra.
		/// </summary>
		static IDictionary<CrossSectionType, IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra>> dataToTortetra;

		
		/// <summary>
		/// Mostly a name-for-name mapping, but some targets differ: FilledRectangle becomes
		/// Rectangle, Rectangle becomes RectangleWithPlates, HalfISection becomes ISection,
		/// HollowPipe becomes Pipe, HollowBox becomes Box and DoubleHollowBox becomes DoubleBox.
		/// </summary>
		static TortetraProfileLibraryId Convert(ProfileLibraryId profLib)
		{
			switch (profLib)
			{
				case ProfileLibraryId.Circle: return TortetraProfileLibraryId.Circle;
				case ProfileLibraryId.FilledRectangle: return TortetraProfileLibraryId.Rectangle;
				case ProfileLibraryId.DoubleRectangle: return TortetraProfileLibraryId.DoubleRectangle;
				case ProfileLibraryId.TripleRectangle: return TortetraProfileLibraryId.TripleRectangle;
				case ProfileLibraryId.Rectangle: return TortetraProfileLibraryId.RectangleWithPlates;
				case ProfileLibraryId.DoubleRectangleWithPlates: return TortetraProfileLibraryId.DoubleRectangleWithPlates;
				case ProfileLibraryId.HalfISection: return TortetraProfileLibraryId.ISection;
				case ProfileLibraryId.ISectionWithHaunch: return TortetraProfileLibraryId.ISectionWithHaunch;
				case ProfileLibraryId.TSection: return TortetraProfileLibraryId.TSection;
				case ProfileLibraryId.CSection: return TortetraProfileLibraryId.CSection;
				case ProfileLibraryId.LSection: return TortetraProfileLibraryId.LSection;
				case ProfileLibraryId.LSectionOpposite: return TortetraProfileLibraryId.LSectionOpposite;
				case ProfileLibraryId.USection: return TortetraProfileLibraryId.USection;
				case ProfileLibraryId.Oval: return TortetraProfileLibraryId.Oval;
				case ProfileLibraryId.HollowPipe: return TortetraProfileLibraryId.Pipe;
				case ProfileLibraryId.Polygon: return TortetraProfileLibraryId.Polygon;
				case ProfileLibraryId.XSection: return TortetraProfileLibraryId.XSection;
				case ProfileLibraryId.ZSection: return TortetraProfileLibraryId.ZSection;
				case ProfileLibraryId.HollowBox: return TortetraProfileLibraryId.Box;
				case ProfileLibraryId.DoubleHollowBox: return TortetraProfileLibraryId.DoubleBox;
				case ProfileLibraryId.IRolled: return TortetraProfileLibraryId.IRolled;
				case ProfileLibraryId.IRolledAsymmetric: return TortetraProfileLibraryId.IRolledAsymmetric;
				case ProfileLibraryId.Tube: return TortetraProfileLibraryId.Tube;
				case ProfileLibraryId.Angle: return TortetraProfileLibraryId.Angle;
				case ProfileLibraryId.Channel: return TortetraProfileLibraryId.Channel;
				case ProfileLibraryId.TTee: return TortetraProfileLibraryId.TTee;
				case ProfileLibraryId.ZZee: return TortetraProfileLibraryId.ZZee;
				case ProfileLibraryId.ColdFormedChannel: return TortetraProfileLibraryId.ColdFormedChannel;
				case ProfileLibraryId.ColdFormedChannelWithLips: return TortetraProfileLibraryId.ColdFormedChannelWithLips;
				case ProfileLibraryId.ColdFormedZee: return TortetraProfileLibraryId.ColdFormedZee;
				case ProfileLibraryId.Pairs_DoubleISection: return TortetraProfileLibraryId.Pairs_DoubleISection;
				case ProfileLibraryId.Pairs_DoubleChannelFtf: return TortetraProfileLibraryId.Pairs_DoubleChannelFtf;
				case ProfileLibraryId.Pairs_DoubleChannelBtb: return TortetraProfileLibraryId.Pairs_DoubleChannelBtb;
				case ProfileLibraryId.Pairs_StarredAngle: return TortetraProfileLibraryId.Pairs_StarredAngle;
				case ProfileLibraryId.Pairs_DoubleAngleBtb: return TortetraProfileLibraryId.Pairs_DoubleAngleBtb;
				case ProfileLibraryId.Pairs_DoubleAngleFtf: return TortetraProfileLibraryId.Pairs_DoubleAngleFtf;
				case ProfileLibraryId.Pairs_DoubleAngleBtbLl: return TortetraProfileLibraryId.Pairs_DoubleAngleBtbLl;
				case ProfileLibraryId.Pairs_DoubleAngleFtfLl: return TortetraProfileLibraryId.Pairs_DoubleAngleFtfLl;
				case ProfileLibraryId.Pairs_FourAngleBtb: return TortetraProfileLibraryId.Pairs_FourAngleBtb;
				case ProfileLibraryId.Pairs_FourAngleFtf: return TortetraProfileLibraryId.Pairs_FourAngleFtf;
				case ProfileLibraryId.Pairs_FourAngleI: return TortetraProfileLibraryId.Pairs_FourAngleI;
				case ProfileLibraryId.Pairs_DoublePipe: return TortetraProfileLibraryId.Pairs_DoublePipe;
				// Any ProfileLibraryId not listed above throws. Because both table builders call
				// this method for every entry, adding such an id to a table makes the first lookup
				// fail while the table is being built.
				default: throw new ArgumentOutOfRangeException(nameof(profLib), profLib, null);
			}
		}

		
		/// <summary>
		/// Builds the entry, stores it under id and returns it, so the caller can chain
		/// SetParameters or SetExcludedNames on the same object that went into the table.
		/// Dictionary.Add throws on a repeated id, so ids within one table must be unique.
		/// </summary>
		static ProfileLibraryDataToNordevan Add(Dictionary<long, ProfileLibraryDataToNordevan> data, long id, ProfileLibrary profileLibraryChecked, ProfileLibraryId profileLibraryIdChecked, bool changed)
		{
			var read = new ProfileLibraryDataToNordevan(profileLibraryChecked, profileLibraryIdChecked, Convert(profileLibraryIdChecked), changed);
			data.Add(id, read);
			return read;
		}

		/// <summary>
		/// Same as the overload above, but also passes a cross-section type into the entry. Only
		/// the section-pairs table uses this overload.
		/// </summary>
		static ProfileLibraryDataToNordevan Add(Dictionary<long, ProfileLibraryDataToNordevan> data, CrossSectionType crossSectionType, long id, ProfileLibrary profileLibraryChecked, ProfileLibraryId profileLibraryIdChecked, bool changed)
		{
			var read = new ProfileLibraryDataToNordevan(crossSectionType,profileLibraryChecked, profileLibraryIdChecked, Convert(profileLibraryIdChecked), changed);
			data.Add(id, read);
			return read;
		}
		
		/// <summary>
		/// Builds one inner table per library, once. The libraries covered are Timber, Geometric,
		/// Concrete, GeomThinWalled and SectionPairs. SteelRolled has no table here;
		/// FixProfileLibraryToNordevan handles it before calling this method.
		/// </summary>
		private static IDictionary<ProfileLibrary, IDictionary<long, ProfileLibraryDataToNordevan>> GetDataToNordevan()
		{
			// Returns the cached table on every call after the first, so the Create methods run
			// only once.
			if (dataToNordevan != null) return dataToNordevan;
			dataToNordevan = new Dictionary<ProfileLibrary, IDictionary<long, ProfileLibraryDataToNordevan>>();
			dataToNordevan.Add(ProfileLibrary.Timber, CreateTimberDataToNordevan());
			dataToNordevan.Add(ProfileLibrary.Geometric, CreateGeometricDataToNordevan());
			dataToNordevan.Add(ProfileLibrary.Concrete, CreateConcreteDataToNordevan());
			dataToNordevan.Add(ProfileLibrary.GeomThinWalled, CreateThinWeldedDataToNordevan());
			dataToNordevan.Add(ProfileLibrary.SectionPairs, CreateSectionPairsDataToNordevan());
			return dataToNordevan;
		}

		
		/// <summary>
		/// Timber ids 0 to 15. Entries flagged true are redirected to the Geometric library; the
		/// others stay in Timber. Where a parameter list is given, it is passed unchanged to
		/// SetParameters on that entry.
		/// </summary>
		private static Dictionary<long, ProfileLibraryDataToNordevan> CreateTimberDataToNordevan()
		{
			var data = new Dictionary<long, ProfileLibraryDataToNordevan>();
			// Id 0 becomes a geometric FilledRectangle, so Convert gives
			// TortetraProfileLibraryId.Rectangle. The two-value list is attached to the entry.
			Add(data, 0, ProfileLibrary.Geometric, ProfileLibraryId.FilledRectangle, true).SetParameters(new[] { 1, 0 });
			Add(data, 1, ProfileLibrary.Geometric, ProfileLibraryId.Circle, true);
			Add(data, 2, ProfileLibrary.Timber, ProfileLibraryId.DoubleRectangle, false);
			Add(data, 3, ProfileLibrary.Timber, ProfileLibraryId.TripleRectangle, false);
			// For several entries the lists are jagged: each position holds one or more integers,
			// for example { 0, 3 } at the first position here.
			Add(data, 4, ProfileLibrary.Geometric, ProfileLibraryId.TSection, true).SetParameters(new IList<int>[] { new[] { 0, 3 }, new[] { 2 }, new[] { 3 }, new[] { 1 } });
			Add(data, 5, ProfileLibrary.Geometric, ProfileLibraryId.HalfISection, true).SetParameters(new IList<int>[] { new[] { 0, 3 }, new[] { 2 }, new[] { 4 }, new[] { 5 }, new[] { 3 }, new[] { 1 } });
			// Ids 5 and 6 both map to HalfISection and differ only in their parameter lists, so
			// the numeric id is what tells them apart.
			Add(data, 6, ProfileLibrary.Geometric, ProfileLibraryId.HalfISection, true).SetParameters(new IList<int>[] { new[] { 1 }, new[] { 2, 2, 0 }, new[] { 2, 2, 0 }, new[] { 3 }, new[] { 3 }, new[] { 0 } });
			// Ids 7 and 8 reuse the targets of ids 2 and 3, but with a three-value list whose last
			// element is int.MaxValue.
			Add(data, 7, ProfileLibrary.Timber, ProfileLibraryId.DoubleRectangle, false).SetParameters(new[] { 0, 1, int.MaxValue });
			Add(data, 8, ProfileLibrary.Timber, ProfileLibraryId.TripleRectangle, false).SetParameters(new[] { 0, 1, int.MaxValue });
			Add(data, 9, ProfileLibrary.Timber, ProfileLibraryId.Rectangle, false).SetParameters(new[] { 1, 0, 3, 2 });
			// Id 10 has the same target as id 9 but no parameter list. Ids 11 and 12 also share
			// one target.
			Add(data, 10, ProfileLibrary.Timber, ProfileLibraryId.Rectangle, false);
			Add(data, 11, ProfileLibrary.Timber, ProfileLibraryId.DoubleRectangleWithPlates, false);
			Add(data, 12, ProfileLibrary.Timber, ProfileLibraryId.DoubleRectangleWithPlates, false);
			Add(data, 13, ProfileLibrary.Geometric, ProfileLibraryId.HollowBox, true).SetParameters(new IList<int>[] { new[] { 0 }, new[] { 2 }, new[] { 3, 1, 1 }, new[] { 1 }, new[] { 1 } });
			Add(data, 14, ProfileLibrary.Geometric, ProfileLibraryId.HollowBox, true).SetParameters(new IList<int>[] { new[] { 2, 0, 0 }, new[] { 0 }, new[] { 1 }, new[] { 3 }, new[] { 3 } });
			Add(data, 15, ProfileLibrary.Timber, ProfileLibraryId.DoubleHollowBox, false);
			return data;
		}

		
		/// <summary>
		/// Geometric ids 0 to 14 all stay in the Geometric library with changed false. Ids 11 and
		/// 13 both map to HollowBox.
		/// </summary>
		private static Dictionary<long, ProfileLibraryDataToNordevan> CreateGeometricDataToNordevan()
		{
			var data = new Dictionary<long, ProfileLibraryDataToNordevan>();
			Add(data, 0, ProfileLibrary.Geometric, ProfileLibraryId.HalfISection, false);
			Add(data, 1, ProfileLibrary.Geometric, ProfileLibraryId.ISectionWithHaunch, false);
			Add(data, 2, ProfileLibrary.Geometric, ProfileLibraryId.FilledRectangle, false);
			Add(data, 3, ProfileLibrary.Geometric, ProfileLibraryId.Circle, false);
			Add(data, 4, ProfileLibrary.Geometric, ProfileLibraryId.Oval, false);
			Add(data, 5, ProfileLibrary.Geometric, ProfileLibraryId.TSection, false);
			Add(data, 6, ProfileLibrary.Geometric, ProfileLibraryId.LSection, false);
			Add(data, 7, ProfileLibrary.Geometric, ProfileLibraryId.USection, false);
			Add(data, 8, ProfileLibrary.Geometric, ProfileLibraryId.HollowPipe, false);
			Add(data, 9, ProfileLibrary.Geometric, ProfileLibraryId.XSection, false);
			Add(data, 10, ProfileLibrary.Geometric, ProfileLibraryId.ZSection, false);
			// Only id 11 carries a list. Here it is a flat list of five values in which the last
			// index, 3, appears twice.
			Add(data, 11, ProfileLibrary.Geometric, ProfileLibraryId.HollowBox, false).SetParameters(new[] { 0, 1, 2, 3, 3 });
			Add(data, 12, ProfileLibrary.Geometric, ProfileLibraryId.CSection, false);
			Add(data, 13, ProfileLibrary.Geometric, ProfileLibraryId.HollowBox, false);
			Add(data, 14, ProfileLibrary.Geometric, ProfileLibraryId.Polygon, false);
			return data;
		}

		
		/// <summary>
		/// Concrete ids 0 to 5 are redirected to geometric shapes with changed true.
		/// </summary>
		private static Dictionary<long, ProfileLibraryDataToNordevan> CreateConcreteDataToNordevan()
		{
			var data = new Dictionary<long, ProfileLibraryDataToNordevan>();
			Add(data, 0, ProfileLibrary.Geometric, ProfileLibraryId.FilledRectangle, true);
			Add(data, 1, ProfileLibrary.Geometric, ProfileLibraryId.HalfISection, true);
			Add(data, 2, ProfileLibrary.Geometric, ProfileLibraryId.TSection, true);
			Add(data, 3, ProfileLibrary.Geometric, ProfileLibraryId.LSection, true);
			Add(data, 4, ProfileLibrary.Geometric, ProfileLibraryId.Circle, true);
			Add(data, 5, ProfileLibrary.Geometric, ProfileLibraryId.Oval, true);
			// Id 6 is the only concrete entry that keeps the Concrete library. It matches the
			// single entry that AddConcreteDataToTortetra registers for the reverse direction.
			Add(data, 6, ProfileLibrary.Concrete, ProfileLibraryId.LSectionOpposite, false);
			return data;
		}

		
		/// <summary>
		/// Section-pairs ids 0 to 18, all kept in SectionPairs and all tagged with
		/// CrossSectionType.Pairs through the longer Add overload.
		/// </summary>
		private static Dictionary<long, ProfileLibraryDataToNordevan> CreateSectionPairsDataToNordevan()
		{
			var data = new Dictionary<long, ProfileLibraryDataToNordevan>();
			var crossSectionType = CrossSectionType.Pairs;

			// Some entries exclude the names "a'" or "a'" and "b'"; the other entries exclude
			// none.
			Add(data, crossSectionType, 0, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleISection, false).SetExcludedNames("a'");
			Add(data, crossSectionType, 1, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelFtf, false).SetExcludedNames("a'");
			Add(data, crossSectionType, 2, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelBtb, false);
			Add(data, crossSectionType, 3, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleAngleBtbLl, false);
			Add(data, crossSectionType, 4, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_StarredAngle, false);
			Add(data, crossSectionType, 5, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleAngleFtf, false).SetExcludedNames("a'");
			Add(data, crossSectionType, 6, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_FourAngleBtb, false);
			Add(data, crossSectionType, 7, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_FourAngleFtf, false).SetExcludedNames("a'", "b'");
			Add(data, crossSectionType, 8, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleAngleBtb, false);
			Add(data, crossSectionType, 9, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleAngleFtfLl, false).SetExcludedNames("a'");
			Add(data, crossSectionType, 10, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_StarredAngle, false);
			Add(data, crossSectionType, 11, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoublePipe, false);
			Add(data, crossSectionType, 12, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_FourAngleI, false).SetExcludedNames("a'", "b'");
			// Ids 13 to 18 repeat targets already used by lower ids, for example
			// Pairs_DoubleISection at both 0 and 13. Each such second entry has no excluded names.
			Add(data, crossSectionType, 13, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleISection, false);
			Add(data, crossSectionType, 14, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelBtb, false);
			Add(data, crossSectionType, 15, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelFtf, false);
			Add(data, crossSectionType, 16, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelBtb, false);
			Add(data, crossSectionType, 17, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleChannelFtf, false);
			Add(data, crossSectionType, 18, ProfileLibrary.SectionPairs, ProfileLibraryId.Pairs_DoubleAngleBtbLl, false);
			return data;
		}

		
		/// <summary>
		/// Thin-walled ids 0 to 12. Most entries stay in GeomThinWalled.
		/// </summary>
		private static Dictionary<long, ProfileLibraryDataToNordevan> CreateThinWeldedDataToNordevan()
		{
			var data = new Dictionary<long, ProfileLibraryDataToNordevan>();
			Add(data, 0, ProfileLibrary.GeomThinWalled, ProfileLibraryId.IRolled, false);
			Add(data, 1, ProfileLibrary.GeomThinWalled, ProfileLibraryId.Tube, false);
			// Ids 2, 6 and 7 are redirected to geometric HollowPipe, FilledRectangle and Circle
			// with changed true.
			Add(data, 2, ProfileLibrary.Geometric, ProfileLibraryId.HollowPipe, true);
			Add(data, 3, ProfileLibrary.GeomThinWalled, ProfileLibraryId.Angle, false);
			Add(data, 4, ProfileLibrary.GeomThinWalled, ProfileLibraryId.Channel, false);
			Add(data, 5, ProfileLibrary.GeomThinWalled, ProfileLibraryId.TTee, false);
			Add(data, 6, ProfileLibrary.Geometric, ProfileLibraryId.FilledRectangle, true);
			Add(data, 7, ProfileLibrary.Geometric, ProfileLibraryId.Circle, true);
			Add(data, 8, ProfileLibrary.GeomThinWalled, ProfileLibraryId.IRolledAsymmetric, false);
			Add(data, 9, ProfileLibrary.GeomThinWalled, ProfileLibraryId.ZZee, false);
			Add(data, 10, ProfileLibrary.GeomThinWalled, ProfileLibraryId.ColdFormedChannel, false);
			Add(data, 11, ProfileLibrary.GeomThinWalled, ProfileLibraryId.ColdFormedChannelWithLips, false);
			Add(data, 12, ProfileLibrary.GeomThinWalled, ProfileLibraryId.ColdFormedZee, false);
			return data;
		}

		
		/// <summary>
		/// Single-section ids from four libraries share one table keyed only by ProfileLibraryId,
		/// so an id may appear in at most one of those four lists, or Add throws. Pair ids get
		/// their own table.
		/// </summary>
		private static IDictionary<CrossSectionType, IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra>> GetDataToTortetra()
		{
			if (dataToTortetra != null) return dataToTortetra;
			dataToTortetra = new Dictionary<CrossSectionType, IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra>>();

			// Add order here does not affect lookups. Each entry's index comes from its own enum
			// value, not from its position in the list.
			var gtotalDictionary = new Dictionary<ProfileLibraryId, ProfileLibraryDataToTortetra>();
			AddTimberDataToTortetra(gtotalDictionary);
			AddGeometricDataToTortetra(gtotalDictionary);
			AddConcreteDataToTortetra(gtotalDictionary);
			AddThinWeldedDataToTortetra(gtotalDictionary);
			dataToTortetra.Add(CrossSectionType.Single, gtotalDictionary);

			// Kept apart from the single table, so a pair id is found only when the caller passes
			// CrossSectionType.Pairs.
			var gtotalDictionarySectionPairs = new Dictionary<ProfileLibraryId, ProfileLibraryDataToTortetra>();
			AddSectionPairsDataToTortetra(gtotalDictionarySectionPairs);
			dataToTortetra.Add(CrossSectionType.Pairs, gtotalDictionarySectionPairs);

			return dataToTortetra;
		}

		private static ProfileLibraryDataToTortetra AddItemToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data, ProfileLibraryId profileLibraryId, ProfileLibrary profLib, long start)
		{
			// The stored value is the application enum value minus the library's base (0, 100,
			// 200, 300 or 400). This assumes each library's TortetraProfileLibraryId values sit in
			// their own block starting at that base. For example, a value of 103 in the geometric
			// block becomes index 3.
			var read = new ProfileLibraryDataToTortetra(profLib, (int)Convert(profileLibraryId) - start);
			data.Add(profileLibraryId, read);
			return read;
		}

		
		/// <summary>
		/// Timber uses base 0, so each stored index equals the enum value itself.
		/// </summary>
		private static void AddTimberDataToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data)
		{
			long start = 0;
			var profLib = ProfileLibrary.Timber;
			AddItemToTortetra(data, ProfileLibraryId.DoubleRectangle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.TripleRectangle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Rectangle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.DoubleRectangleWithPlates, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.DoubleHollowBox, profLib, start);
		}

		
		/// <summary>
		/// Geometric block starting at base 100.
		/// </summary>
		private static void AddGeometricDataToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data)
		{
			long start = 100;
			var profLib = ProfileLibrary.Geometric;
			AddItemToTortetra(data, ProfileLibraryId.HalfISection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ISectionWithHaunch, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.FilledRectangle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Circle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Oval, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.TSection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.LSection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.USection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.HollowPipe, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.XSection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ZSection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.CSection, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.HollowBox, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Polygon, profLib, start);
		}

		
		/// <summary>
		/// Concrete has one reverse entry, in the block starting at base 200.
		/// </summary>
		private static void AddConcreteDataToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data)
		{
			long start = 200;
			var profLib = ProfileLibrary.Concrete;
			AddItemToTortetra(data, ProfileLibraryId.LSectionOpposite, profLib, start);
		}


		
		/// <summary>
		/// Thin-walled block starting at base 300.
		/// </summary>
		private static void AddThinWeldedDataToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data)
		{
			long start = 300;
			var profLib = ProfileLibrary.GeomThinWalled;
			AddItemToTortetra(data, ProfileLibraryId.IRolled, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Tube, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Angle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Channel, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.TTee, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.IRolledAsymmetric, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ZZee, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ColdFormedChannel, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ColdFormedChannelWithLips, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.ColdFormedZee, profLib, start);
		}
		
		/// <summary>
		/// Section-pairs block starting at base 400. Only the two double-channel entries and the
		/// back-to-back double-angle entry with "Ll" carry name sets.
		/// </summary>
		private static void AddSectionPairsDataToTortetra(IDictionary<ProfileLibraryId, ProfileLibraryDataToTortetra> data)
		{
			long start = 400;
			var profLib = ProfileLibrary.SectionPairs;
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleISection, profLib, start);
			// SetProfileLibraryNames attaches the name groups built below to the object that was
			// just stored in the table.
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleChannelFtf, profLib, start).SetProfileLibraryNames(CreateNamesDoubleChannelFtf());
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleChannelBtb, profLib, start).SetProfileLibraryNames(CreateNamesDoubleChannelBtb());
			AddItemToTortetra(data, ProfileLibraryId.Pairs_StarredAngle, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleAngleBtb, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleAngleFtf, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleAngleBtbLl, profLib, start).SetProfileLibraryNames(CreateNamesDoubleAngleBtbLl());
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoubleAngleFtfLl, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_FourAngleBtb, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_FourAngleFtf, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_FourAngleI, profLib, start);
			AddItemToTortetra(data, ProfileLibraryId.Pairs_DoublePipe, profLib, start);
		}

		
		/// <summary>
		/// Registers a single group: Pairs_CFLT with three names.
		/// </summary>
		private static ProfileLibraryNames CreateNamesDoubleAngleBtbLl()
		{
			var profLibNames = new ProfileLibraryNames();
			profLibNames.AddNames(ProfileLibraryIdPairs.Pairs_CFLT, "CFLeq", "CFLue", "KL");
			return profLibNames;
		}

		/// <summary>
		/// Registers two groups: six names under Pairs_2CFUc and eleven under Pairs_2CFCc.
		/// </summary>
		private static ProfileLibraryNames CreateNamesDoubleChannelFtf()
		{
			var profLibNames = new ProfileLibraryNames();
			profLibNames.AddNames(ProfileLibraryIdPairs.Pairs_2CFUc, "CFUeq", "CFUue", "KU", "SADEFU", "T(SSMA)", "U(Voestalpine)");
			profLibNames.AddNames(ProfileLibraryIdPairs.Pairs_2CFCc, "C(AISI)", "C(HH)", "C(ICEC)", "C(MET)", "C(Voestalpine)", "C(Voestalpine-METframe)", "CFC", "KC", "M(Voestalpine)", "S(SSMA)", "SADEFC");
			return profLibNames;
		}

		/// <summary>
		/// Uses the same two name lists as CreateNamesDoubleChannelFtf, but files them under the
		/// Pairs_2CFUo and Pairs_2CFCo ids.
		/// </summary>
		private static ProfileLibraryNames CreateNamesDoubleChannelBtb()
		{
			var profLibNames = new ProfileLibraryNames();
			profLibNames.AddNames(ProfileLibraryIdPairs.Pairs_2CFUo, "CFUeq", "CFUue", "KU", "SADEFU", "T(SSMA)", "U(Voestalpine)");
			profLibNames.AddNames(ProfileLibraryIdPairs.Pairs_2CFCo, "C(AISI)", "C(HH)", "C(ICEC)", "C(MET)", "C(Voestalpine)", "C(Voestalpine-METframe)", "CFC", "KC", "M(Voestalpine)", "S(SSMA)", "SADEFC");
			return profLibNames;
		}

		
		/// <summary>
		/// Looks up the library first, then the numeric id. For example, (Timber, 0) returns the
		/// cached geometric FilledRectangle entry with changed true, and (Timber, 99) returns new
		/// ProfileLibraryDataToNordevan(Timber). A found entry is the shared cached object, so the
		/// same instance comes back for the same key on every call.
		/// </summary>
		public ProfileLibraryDataToNordevan FixProfileLibraryToNordevan(ProfileLibrary profileLibrary, long profLibId)
		{
			// SteelRolled returns before the table is touched, so it never triggers table
			// building.
			if (profileLibrary == ProfileLibrary.SteelRolled) return new ProfileLibraryDataToNordevan(profileLibrary);
			var gtotalDictionary = GetDataToNordevan();
			// Covers both a library with no table and an id missing from a library's table: either
			// case yields a fresh entry built only from the library.
			return gtotalDictionary.ContainsKey(profileLibrary) && gtotalDictionary[profileLibrary].ContainsKey(profLibId) ? gtotalDictionary[profileLibrary][profLibId] : new ProfileLibraryDataToNordevan(profileLibrary);
		}

		
		/// <summary>
		/// Returns the library and enum-block index for a ProfileLibraryId. For example, (Single,
		/// Circle) yields Geometric with index (int)TortetraProfileLibraryId.Circle minus 100.
		/// </summary>
		public ProfileLibraryDataToTortetra FixProfileLibraryIdToTortetra(CrossSectionType crossSectionType,  ProfileLibraryId? profLibId)
		{
			// Only SteelRolled gets special handling. Every other cross-section type goes on to
			// the table lookup below.
			switch (crossSectionType)
			{
				case CrossSectionType.SteelRolled:
					return new ProfileLibraryDataToTortetra(ProfileLibrary.SteelRolled, -1);
			}

			// A null id gives Geometric with index 0, without building the table.
			if (!profLibId.HasValue) return new ProfileLibraryDataToTortetra(ProfileLibrary.Geometric, 0);
			var gtotalDictionary = GetDataToTortetra();
			// Falls back to Geometric with index 0 when the cross-section type has no table, or
			// when the id is in the other table. For example, (Pairs, Circle) takes this fallback,
			// because Circle is registered only under Single.
			return gtotalDictionary.ContainsKey(crossSectionType) && gtotalDictionary[crossSectionType].ContainsKey(profLibId.Value) ? gtotalDictionary[crossSectionType][profLibId.Value] : new ProfileLibraryDataToTortetra(ProfileLibrary.Geometric, 0);
		}
	}
}
