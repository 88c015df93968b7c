/*
 * Collects string constants for report settings, the pre-create event and its parameters, together
 * with an enum of image units. Each string value equals its constant's name once any __eRL_, _pce
 * or __en prefix is removed.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public struct ReportsPredefinedNames
	{
		public const string ReportName = "ReportName";
		public const string ReportID = "ReportID";
		public const string AllowInModule = "AllowInModule";
		public const string ReportLocking = "ReportLocking";
		/// <summary>
		/// The prefix is dropped in the value: __eRL_Lock gives Lock, and the _pce and __en
		/// prefixes below are dropped the same way.
		/// </summary>
		public const string __eRL_Lock = "Lock";
		public const string __eRL_Check = "Check";
		public const string __eRL_None = "None";

		public const string PreCreateEvent = "PreCreateEvent";
		public const string _pceEventName = "EventName";
		public const string __enReinforcementBarCell = "ReinforcementBarCell";
		public const string __enReinforcementBarCell_Valmetec = "ReinforcementBarCell_Valmetec";
		public const string __enStack3DGraphicCell = "Stack3DGraphicCell";
		public const string __enStack2D3DGraphicCell = "Stack2D3DGraphicCell";
		public const string __enCaster2DGraphicCell = "Caster2DGraphicCell";
		public const string __enCaster2DGraphicCell_Valmetec = "Caster2DGraphicCell_Valmetec";

		public const string _pceWidth = "Width";
		public const string _pceHeight = "Height";

		public const string _pceImageFormat = "ImageFormat";
		public const string _pceParameter = "Parameter";

		public const string _pceStraightBar = "StraightBar";
		public const string ProjectID = "ProjectID";
		public const string ElementID = "ElementID";
		public const string StackID = "StackID";
		public const string CasterID = "CasterID";
        public const string ReportLanguage = "ReportLanguage";

		public const string PhaseTypeID = "PhaseTypeID";
	}

	public enum ImageUnitType
	{
		/// <summary>
		/// Numbering starts at 1, and the members after it take 2, 3 and 4. No member is 0, so
		/// default(ImageUnitType) matches no named unit.
		/// </summary>
		Inch = 1,
		Pixel,
		Cm,
		Mm
	}
}
