/*
 * Holds a fixed table that links each cross-section geometry kind to an entry of an external
 * profile catalog. Each entry is given by a catalog id string and an item index, together with a
 * material and the ordered names of the dimensions that shape needs. Export code can look a row up
 * either by geometry kind or by the catalog id and index pair. Lookups scan the table from the
 * top, so when a kind appears in several catalogs the earliest row wins, and row order is part of
 * the behaviour. The table is built once in the static initializer, and none of the shown code
 * changes it afterwards.
 */
using System;

using WELBENEX.Structure;
using static WELBENEX.Structure.CrossSection;
using static WELBENEX.Structure.Material;

namespace WELBENEX.Export
{

	public static class GeometricCssDb
	{

			/// <summary>
			/// One row of the table; every field is set once in the constructor and exposed through
			/// a get-only property.
			/// </summary>
			internal class CssItem
			{
				/// <summary>
				/// Multiplier used at every step of the hash mix in GetHashCode.
				/// </summary>
				private const int HASH_CONST = 152726;

				private readonly CssGeometryType m_cssType;
				private readonly String          m_type;
				private readonly Int32           m_catalogItem;
				private readonly String          m_catalogId;
				private readonly MaterialType    m_materal;
				/// <summary>
				/// Dimension names in the order the catalog entry lists them; for example, the Tube
				/// row holds D then t. The paramSet property hands out this same array, not a copy.
				/// </summary>
				private readonly String[]        m_paramSet;

				public CssGeometryType cssType
				{
					get {
						return m_cssType;
					}
				}

				public String type
				{
					get {
						return m_type;
					}
				}

				public Int32 catalogItem
				{
					get {
						return m_catalogItem;
					}
				}

				public String catalogId
				{
					get {
						return m_catalogId;
					}
				}

				public MaterialType material
				{
					get {
						return m_materal;
					}
				}

				public String[] paramSet
				{
					get {
						return m_paramSet;
					}
				}

				/// <summary>
				/// Stores the arguments as given, with no checks; the catalog id comes before the
				/// item index here, the reverse of the field order.
				/// </summary>
				public CssItem (CssGeometryType _cssType, String _type, String _catalogId, Int32 _catalogItem, MaterialType _material, String[] _paramSet)
				{
					m_cssType = _cssType;
					m_type    = _type;
					m_catalogItem = _catalogItem;
					m_catalogId = _catalogId;
					m_materal = _material;
					m_paramSet = _paramSet;
				}

				/// <summary>
				/// Compares against a CssGeometryType value, not another CssItem. The result is
				/// true only when _obj is a boxed CssGeometryType that is a defined member and
				/// equals this row's cssType. Any other object, null, or an undefined numeric enum
				/// value gives false. For example, a Circle row equals
				/// (object)CssGeometryType.Circle but not another Circle row.
				/// </summary>
				public override bool Equals (Object _obj)
				{
					bool result = false;

					// The as cast yields null both for null and for non-enum objects, which sends
					// them to the final else branch.
					var enumObj = (_obj as System.Enum);

					if (enumObj != null)
					{
						if (enumObj.GetType() == typeof(CssGeometryType))
						{
							if (System.Enum.IsDefined(typeof(CssGeometryType), enumObj))
							{
								result = ((CssGeometryType) enumObj == this.cssType);
							}
							else
							{
								result = false;
							}
						}
						else
						{
							result = false;
						}
					}
					else
					{
						result =false;
					}

					return result;
				}

				/// <summary>
				/// Folds the six fields into one value; at each step it XORs the next field's hash
				/// into the running value and multiplies by HASH_CONST. The string and array fields
				/// must be non-null, which every table row satisfies.
				/// </summary>
				public override int GetHashCode ()
				{
					int hash = 0;

					// unchecked lets the multiplications wrap around on overflow instead of
					// throwing, even in a checked build.
					unchecked
					{
						hash = HASH_CONST * (hash ^ m_cssType.GetHashCode());
						hash = HASH_CONST * (hash ^ m_catalogId.GetHashCode());
						hash = HASH_CONST * (hash ^ m_catalogItem);
						hash = HASH_CONST * (hash ^ m_type.GetHashCode());
						// Arrays use reference hashing, so two rows with equal dimension names but
						// separate arrays hash differently here.
						hash = HASH_CONST * (hash ^ m_paramSet.GetHashCode());
						hash = HASH_CONST * (hash ^ m_materal.GetHashCode());
					}

					return hash;
				}
			}

			/// <summary>
			/// Rows are grouped by catalog: general geometric, thin-walled, concrete, timber and
			/// welded sheet. Within a catalog the index identifies the entry, and each id and index
			/// pair appears once. Some kinds, such as Rectangle, Circle and I_ng, appear under
			/// several catalogs with different materials.
			/// </summary>
			private static readonly CssItem[] m_cssDb =
			{
				new CssItem(CssGeometryType.I_ng, "I ng", "EP_CssLib.EP_ProfLib_Geometric.1", 0, MaterialType.Other,    new String[]{"H", "Bh", "Bs", "ts", "th", "s"}),
				new CssItem(CssGeometryType.I_gh, "I gh", "EP_CssLib.EP_ProfLib_Geometric.1", 1, MaterialType.Other,    new String[]{"H", "B", "ta", "s", "ts", "th"}),
				new CssItem(CssGeometryType.Rectangle, "Rectangle", "EP_CssLib.EP_ProfLib_Geometric.1", 2, MaterialType.Other, new String[]{"H", "B"}),
				new CssItem(CssGeometryType.Circle, "Circle", "EP_CssLib.EP_ProfLib_Geometric.1", 3, MaterialType.Other, new String[]{"D"}),
				new CssItem(CssGeometryType.Oval, "Oval", "EP_CssLib.EP_ProfLib_Geometric.1", 4, MaterialType.Other,         new String[]{"H", "B"}),
				new CssItem(CssGeometryType.T_g, "T g", "EP_CssLib.EP_ProfLib_Geometric.1", 5, MaterialType.Other,        new String[]{"H", "B", "th", "sh"}),
				new CssItem(CssGeometryType.L_g, "L g", "EP_CssLib.EP_ProfLib_Geometric.1", 6, MaterialType.Other,        new String[]{"H", "B", "th", "sh"}),
				new CssItem(CssGeometryType.U_g, "U g", "EP_CssLib.EP_ProfLib_Geometric.1", 7, MaterialType.Other,        new String[]{"H", "B", "th", "sh"}),
				new CssItem(CssGeometryType.Tube, "Tube", "EP_CssLib.EP_ProfLib_Geometric.1", 8, MaterialType.Other, new String[]{"D", "t"}),
				new CssItem(CssGeometryType.X, "X", "EP_CssLib.EP_ProfLib_Geometric.1", 9, MaterialType.Other,          new String[]{"A", "tha", "B", "thb"}),
				new CssItem(CssGeometryType.Z, "Z", "EP_CssLib.EP_ProfLib_Geometric.1", 10, MaterialType.Other,          new String[]{"A", "tha", "B", "thb1", "thb2", "C"}),
				new CssItem(CssGeometryType.O, "O", "EP_CssLib.EP_ProfLib_Geometric.1", 11, MaterialType.Other,       new String[]{"A", "tha", "B", "thb"}),
				new CssItem(CssGeometryType.C, "C", "EP_CssLib.EP_ProfLib_Geometric.1", 12, MaterialType.Other,       new String[]{"A", "tha1", "tha2", "B", "thb1", "thb2"}),
				new CssItem(CssGeometryType.O_asymetric, "O asymetric", "EP_CssLib.EP_ProfLib_Geometric.1", 13, MaterialType.Other,      new String[]{"A", "tha", "B", "thb1", "thb2"}),
				new CssItem(CssGeometryType.Polygon, "Polygon", "EP_CssLib.EP_ProfLib_Geometric.1", 14, MaterialType.Other,    new String[]{"R", "n"}),

				new CssItem(CssGeometryType.I, "I", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 0, MaterialType.Other,    new String[]{"H", "B", "t", "s", "R"}),
				new CssItem(CssGeometryType.RHS, "RHS", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 1, MaterialType.Other,    new String[]{"H", "B", "s", "R"}),
				new CssItem(CssGeometryType.CHS, "CHS", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 2, MaterialType.Other,    new String[]{"D", "s"}),
				new CssItem(CssGeometryType.Angle, "Angle", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 3, MaterialType.Other,    new String[]{"H", "B", "t", "R", "R1"}),
				new CssItem(CssGeometryType.Channel, "Channel", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 4, MaterialType.Other,    new String[]{"H", "B", "t", "s", "R"}),
				new CssItem(CssGeometryType.T, "T", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 5, MaterialType.Other,    new String[]{"H", "B", "t", "s", "R"}),
				new CssItem(CssGeometryType.Full_rectangular, "Full rectangular", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 6, MaterialType.Other,    new String[]{"H", "B"}),
				new CssItem(CssGeometryType.Full_circle, "Full circle", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 7, MaterialType.Other,    new String[]{"D"}),
				new CssItem(CssGeometryType.Asymetric_I, "Asymetric I", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 8, MaterialType.Other,    new String[]{"H", "s", "Bt", "Bb", "tt", "tb", "R"}),
				new CssItem(CssGeometryType.Rolled_Z, "Rolled Z", "EP_CssLib.EP_ProfLib_GeomThinWalled.1", 9, MaterialType.Other,    new String[]{"H", "B", "t", "s", "R", "R1"}),

				new CssItem(CssGeometryType.Rectangle, "Rectangle", "EP_CssLib.EP_ProfLib_Concrete.1", 0, MaterialType.Concrete, new String[]{"H", "B"}),
				new CssItem(CssGeometryType.I_ng, "I ng", "EP_CssLib.EP_ProfLib_Concrete.1", 1, MaterialType.Concrete, new String[]{"H", "Bh", "Bs", "ts", "th", "s"}),
				new CssItem(CssGeometryType.T_g, "T g", "EP_CssLib.EP_ProfLib_Concrete.1", 2, MaterialType.Concrete, new String[]{"H", "B", "th", "sh"}),
				new CssItem(CssGeometryType.L_g, "L g", "EP_CssLib.EP_ProfLib_Concrete.1", 3, MaterialType.Concrete, new String[]{"H", "B", "th", "sh"}),
				new CssItem(CssGeometryType.Circle, "Circle", "EP_CssLib.EP_ProfLib_Concrete.1", 4, MaterialType.Concrete, new String[]{"D"}),
				new CssItem(CssGeometryType.Oval, "Oval", "EP_CssLib.EP_ProfLib_Concrete.1", 5, MaterialType.Concrete, new String[]{"H", "B"}),
				new CssItem(CssGeometryType.L_ng, "L-g", "EP_CssLib.EP_ProfLib_Concrete.1", 6, MaterialType.Concrete, new String[]{"H", "B", "th", "sh"}),

				new CssItem(CssGeometryType.Rectangle, "RECT", "EP_CssLib.EP_ProfLib_Timber.1", 0, MaterialType.Timber, new String[]{"B", "H"}),
				new CssItem(CssGeometryType.Circle, "CIRC", "EP_CssLib.EP_ProfLib_Timber.1", 1, MaterialType.Timber, new String[]{"D"}),
				new CssItem(CssGeometryType.T_g, "T profile", "EP_CssLib.EP_ProfLib_Timber.1", 4, MaterialType.Timber, new String[]{"Ba", "tha", "Bb", "thb", "Bc", "thc"}),
				new CssItem(CssGeometryType.I_ng, "I non-sym m", "EP_CssLib.EP_ProfLib_Timber.1", 5, MaterialType.Timber, new String[]{"Ba", "tha", "Bb", "thb", "Bc", "thc"}),
				new CssItem(CssGeometryType.O, "I sym m", "EP_CssLib.EP_ProfLib_Timber.1", 13, MaterialType.Timber, new String[]{"Ba", "ha", "Bb", "hb"}),
				new CssItem(CssGeometryType.O_asymetric, "O asymetric", "EP_CssLib.EP_ProfLib_Timber.1", 14, MaterialType.Timber, new String[]{"Ba", "ha", "Bb", "hb"}),

				new CssItem(CssGeometryType.I_w, "I welded", "EP_CssLib.EP_ProfLib_SheetWelded.1", 0, MaterialType.Steel, new String[]{"Ba", "tha", "Bb", "thb", "Hw"}),
				new CssItem(CssGeometryType.I_wn, "I welded - asymetric", "EP_CssLib.EP_ProfLib_SheetWelded.1", 1, MaterialType.Steel, new String[]{"Ba", "tha", "Bb", "thb", "Bc", "thc", "Hw"}),
				new CssItem(CssGeometryType.U_w, "U welded", "EP_CssLib.EP_ProfLib_SheetWelded.1", 2, MaterialType.Steel, new String[]{"Ba", "tha", "Bb", "thb", "A"}),
				new CssItem(CssGeometryType.T_w, "T welded", "EP_CssLib.EP_ProfLib_SheetWelded.1", 3, MaterialType.Steel, new String[]{"Ba", "tha", "Bb", "thb"}),
				new CssItem(CssGeometryType.L_w, "L welded", "EP_CssLib.EP_ProfLib_SheetWelded.1", 4, MaterialType.Steel, new String[]{"Ba", "tha", "Bb", "thb", "A"}),
			};

			/// <summary>
			/// Linear scan that returns the first row whose kind matches, or null if none does.
			/// Because earlier rows win, Rectangle resolves to the geometric catalog row at index 2
			/// with material Other, never to the concrete or timber rows. I_w has a single row and
			/// resolves to the welded sheet catalog.
			/// </summary>
			internal static CssItem getCssItem (CssGeometryType _cssType)
			{
				CssItem result = null;

				for (int iCss = 0; iCss < m_cssDb.Length; iCss++)
				{
					if (_cssType == m_cssDb[iCss].cssType)
					{
						result = m_cssDb[iCss];
						break;
					}
				}

				return result;
			}

			/// <summary>
			/// Reverse lookup from catalog id and index to geometry kind. The id match uses ordinal
			/// string equality, so case and spelling must match exactly. For example, the timber
			/// catalog with index 13 gives O, while the same catalog with index 2 has no row and
			/// gives Library.
			/// </summary>
			internal static CssGeometryType getCssType (String _catalogId, int _catalogItem)
			{
				// Library is the fallback kind returned when no row matches, including for a null
				// id.
				CssGeometryType cssType = CssGeometryType.Library;

				for (int iCss = 0; iCss < m_cssDb.GetLength(0); iCss++)
				{
					CssItem item = m_cssDb[iCss];
					if (item.catalogItem == _catalogItem && item.catalogId == _catalogId)
					{
						cssType = item.cssType;
						break;
					}
				}

				return cssType;
			}

			/// <summary>
			/// Same search as getCssType, but returns the whole row so the caller also gets its
			/// material and dimension names. For example, the concrete catalog with index 6 gives
			/// the L_ng row named "L-g".
			/// </summary>
			internal static CssItem getCssItem2 (String _catalogId, int _catalogItem)
			{
				for (int iCss = 0; iCss < m_cssDb.GetLength(0); iCss++)
				{
					CssItem item = m_cssDb[iCss];
					if (item.catalogItem == _catalogItem && item.catalogId == _catalogId)
					{
						return item;
					}
				}

				// Reached when no row has this id and index pair, so callers must handle null,
				// unlike getCssType, which falls back to Library.
				return null;
			}
	}
}
