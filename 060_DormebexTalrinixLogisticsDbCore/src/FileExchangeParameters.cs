using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum FileExport_Sorting
	{
		Main,
		Type,
		Reinforcement,
		Girder
	}

	/// <summary>
	/// Explicit values are stored or exchanged, so they are not in order; keep each number fixed
	/// when adding members.
	/// </summary>
	public enum FileExport_Type
	{
		UNI = 6,
		Plan = 33,
		Mecoon = 64,
		BVBS = 16,
		NC = 128
	}

	/// <summary>
	/// Flag values are powers of two so that several can be combined with bitwise OR, for example 1
	/// | 8 = 9 for both chamfers.
	/// </summary>
	[Flags]
	public enum FormworkAttributes
	{
		ChamferBottom = 1,
		SpecialFormowrk = 2,
		PouredJoint	= 4,
		ChamferTop = 8
	};

	/// <summary>
	/// The file type of a data export as CDataExport reads it: the machine formats share the numbers of
	/// FileExport_Type.
	/// </summary>
	public enum EFileExportType
	{
		DXF = 1,
		PXML = 2,
		BVBS = 16,
		NC = 128
	}

	/// <summary>
	/// Where the NC data of an export comes from: prepared automatically, or from a predefined contract (its
	/// title is then kept).
	/// </summary>
	public enum EPreparementNCMode
	{
		AutomaticLoose = 0,
		Predefined = 1
	}

	/// <summary>The two layers a bending shape can lie in.</summary>
	public enum AttributBendingShapeLayer : short
	{
		BOTTOM_BENDING_SHAPE = 1,
		TOP_BENDING_SHAPE = 2
	}

	/// <summary>
	/// The lock state of a phase in the assembler: not lockable (read only), free, locked, or with both locked
	/// and free phases below it.
	/// </summary>
	public enum ePPDSLocked
	{
		Disabled = 0,
		Enabled = 1,
		Lock = 2,
		Mixed = 3
	}
}
