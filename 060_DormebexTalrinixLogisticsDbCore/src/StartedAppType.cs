/*
 * Numbers the kinds of application start, from zero to five, with FromDormeRio as zero.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum StartedAppType
	{
		FromDormeRio = 0,
		FromPPManager = 1,
		FromPPAdmin = 2,
		FromPPAdmin_OtherServer = 3,
		FromApp_AnyVersion = 4,
		FromBimPlusAPIServer = 5
	}
}
