/*
 * Two result records for checking a calendar day: one gives availability in hours, the other in
 * percentages, each with an exception part.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public struct DefaultCalendarCheckResults
	{
		public bool DayAvailable;
		public double AvailableHours;
		public bool HasException;
		public double ExceptionHours;
	}

	public struct SimpleCalendarCheckResults
	{
		public bool DayAvailable;
		public double AvailablePercentage;
		public bool HasException;
		public double ExceptionPercentage;
	}
}
