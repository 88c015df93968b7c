/*
 * Two extra type codes: HierarchyId at 100 and Undefined at -1.
 */
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	public enum SqlDbTypeEx
	{
		HierarchyId = 100,
		Undefined = -1
	}
}
