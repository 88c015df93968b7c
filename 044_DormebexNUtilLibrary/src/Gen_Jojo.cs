#pragma warning disable 1591

using System;

namespace Dormebex.NUtilLibrary
{
	#region *** EGeometryObjects ***

	/// <summary>
	/// Geometrie-Objekt-Typ
	/// </summary>
	public enum eGeometryObjects
	{
		/// <summary>
		/// Only 0, 3 and 7 are defined. Any other number cast to this type has no name.
		/// </summary>
		UnknownGeometry = 0,
		PolyederGeometry = 3,
		CSGObjectGeometry = 7,
	}

	#endregion

	#region *** ECSGOperator ***

	/// <summary>
	/// Operator für mehrere und verschachtelte Elemente in der CSGList
	/// </summary>
	public enum eCSGOperator
	{
		Unknown = 0,			// unbekannt
		Root = 1,				// oberster Operator
		First = 2,				// erstes CSG-Element muss keine Operation haben
		Union = 3,				// Vereinigung
		Difference = 4,			// Differenz
		Intersection = 5,		// Schnitt
		Adding = 6				// Hinzufügen
	}

	#endregion

	#region *** EPolyederType ***

	/// <summary>
	/// Kennzeichnung für Vor- und Nachbearbeitung des Polyeders
	/// </summary>
	[FlagsAttribute]
	public enum PolyederType
	{
		/// <summary>
		/// Flags: values combine with |. ModifiedElem is not a bit of its own but 8388608 |
		/// 16777216 | 33554432, the three ModifiedElem_* bits together. HasFlag(ModifiedElem) is
		/// therefore true only when all three are set. Display bits (1, 2, 4), color categories (16
		/// to 256) and element types (from 4096) share one value.
		/// </summary>
		None = 0,
		/// <summary>
		/// Element ist selektierbar
		/// </summary>
		Selectable = 1,
		/// <summary>
		/// Element ist transparent dargestellt
		/// </summary>
		Transparent = 2,
		/// <summary>
		/// Element hat unveränderbare Farben (nicht selektierbar)
		/// </summary>
		ColorImmutable = 4,
		/// <summary>
		/// Element ist ein Bewehrungsdraht
		/// </summary>
		ColorBarReinforcement = 16,
		/// <summary>
		/// Element ist ein Bewehrungsmatte
		/// </summary>
		ColorMeshReinforcement = 32,
		/// <summary>
		/// Element ist ein Einbauteil
		/// </summary>
		ColorFixture = 64,
		/// <summary>
		/// Element ist eine Boundingbox
		/// </summary>
		ColorBoundingBox = 128,
		/// <summary>
		/// Element ist einem Versionsvergleich
		/// </summary>
		ColorRevisionCompare = 256,
		/// <summary>
		/// Elementtyp Polyeder Element (Art 100)
		/// </summary>
		Element= 4096,
		/// <summary>
		/// Elementtyp Polyeder Teil (Art 200)
		/// </summary>
		SubElement = 8192,
		/// <summary>
		/// Elementtyp Polyeder Grundplatte (Art 300)
		/// </summary>
		Bedplate = 16384,
		/// <summary>
		/// Elementtyp Polyeder der Bubble (Art 400)
		/// </summary>
		Bubble = 32768,
		/// <summary>
		/// Elementtyp Polyeder der Bewehrung (Art 501)
		/// </summary>
		Reinforcement = 65536,
		/// <summary>
		/// Elementtyp Polyeder ist ein Anfasser mit Fläche
		/// </summary>
		Handle = 131072,
		/// <summary>
		/// Elementtyp Polyeder ist ein Anfasser als Linie
		/// </summary>
		HandleLine = 262144,
		/// <summary>
		/// Elementtyp Kollisionsansicht (Polyeder ist Überlappungsbereich)
		/// </summary>
		Collision = 524288,
		/// <summary>
		/// Elementtyp Versionsvergleich (unveränderter Teil)
		/// </summary>
		UnchangedElem = 1048576,
		/// <summary>
		/// Elementtyp Versionsvergleich (neue Elemente)
		/// </summary>
		NewElem = 2097152,
		/// <summary>
		/// Elementtyp Versionsvergleich (gelöschte Elemente)
		/// </summary>
		DeletedElem = 4194304,
		/// <summary>
		/// Elementtyp Versionsvergleich (geänderte Elemente)
		/// </summary>
		ModifiedElem = 58720256,
		/// <summary>
		/// Elementtyp Versionsvergleich (gelöschte Elemente NEW-OLD)
		/// </summary>
		ModifiedElem_NEWminusOLD = 8388608,
		/// <summary>
		/// Elementtyp Versionsvergleich (gelöschte Elemente OLD-NEW)
		/// </summary>
		ModifiedElem_OLDminusNEW = 16777216,
		/// <summary>
		/// Elementtyp Versionsvergleich (geänderte Elemente NEW und OLD)
		/// </summary>
		ModifiedElem_NEWandOLD = 33554432,
		/// <summary>
		/// Elementtyp Versionsvergleich (geänderte Elemente Fehler)
		/// </summary>
		ErrorByRevisionCompare = 67108864,
		/// <summary>
		/// Backface Culling für Elemente in Sicht bzw Überlappungsbereich
		/// </summary>
		BackfaceCulling = 134217728,
	}

	#endregion

	#region *** enumElementReportErrorCode***

	/// <summary>
	/// Fehlercodes beim Polyeder Healer
	/// </summary>
	public enum eElementReportErrorCode
	{
		/// <summary>
		/// Codes 1 to 15 name the healer step that failed. 0 means no trouble, and 99 stands apart
		/// from that range for an unclassified failure.
		/// </summary>
		Status_NO_TROUBLE = 0,
		Status_TROUBLE_WITH_ELIMINATING_UNUSED_POINTS = 1,
		Status_TROUBLE_WITH_ELIMINATING_UNUSED_EDGES = 2,
		Status_TROUBLE_WITH_ELIMINATING_DOUBLE_EDGES = 3,
		Status_TROUBLE_WITH_ELIMINATING_OVERLAPPING_EDGES = 4,
		Status_TROUBLE_WITH_MERGEING_EDGES = 5,
		Status_TROUBLE_WITH_ELIMINATING_OPEN_FACES = 6,
		Status_TROUBLE_WITH_MERGEING_FACES = 7,
		Status_TROUBLE_WITH_NORMAL_HEALING = 8,
		Status_TROUBLE_WITH_EXTRA_HEALING = 9,
		Status_TROUBLE_WITH_IDENTICAL_POINTS = 10,
		Status_TROUBLE_WITH_IDENTICAL_EDGES = 11,
		Status_TROUBLE_WITH_WARPED_FACE = 12,
		Status_TROUBLE_WITH_TOO_MANY_POINTS = 13,
		Status_TROUBLE_WITH_TOO_MANY_EDGES = 14,
		Status_TROUBLE_WITH_TOO_MANY_FACES = 15,
		Status_UNKNOWN = 99
	};

	#endregion
}
