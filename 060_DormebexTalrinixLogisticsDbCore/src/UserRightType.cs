/*
 * Right scopes numbered from 3, so no member equals the default value zero.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum UserRightType
	{
		Project = 3,
		Model = 4,
		Global = 5
	}
}
