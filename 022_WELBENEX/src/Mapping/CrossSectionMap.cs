using System;

namespace WELBENEX.Mapping
{
	/// <summary>
	/// Interface for detecting cross-Section from external applications
	/// </summary>
	[Serializable]
	public sealed class CrossSectionMap : CrossSectionMapImpl
	{
		public CrossSectionMap()
			: base()
		{
		}
	}
}
