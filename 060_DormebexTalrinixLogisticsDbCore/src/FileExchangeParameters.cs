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
		BVBS = 16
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
}
