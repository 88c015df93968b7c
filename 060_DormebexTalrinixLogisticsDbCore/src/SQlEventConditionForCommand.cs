using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Definition of Delegate for a method, that delivers the condition for the insert of a SQL-Command dependent on the input value.
	/// </summary>
	/// <param name="dependencyID">input value</param>
	/// <returns>result of condtion</returns>
	public delegate bool SQlConditionForCommandEvent(Int64 dependencyID);
}
