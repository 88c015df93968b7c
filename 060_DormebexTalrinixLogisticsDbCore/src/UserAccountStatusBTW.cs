/*
 * Account status codes; zero is undefined, so a default value reads as undefined.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum UserAccountStatusBTW
	{
		status_undefined = 0,
		status_active = 1,
		status_passive = 2
	}
}
