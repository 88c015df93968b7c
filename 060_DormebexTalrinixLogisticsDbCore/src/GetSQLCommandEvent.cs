using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Delegate for methode, that delivers an result as SQL-Command to an given ID value.
	/// </summary>
	/// <param name="dependencyID"> ID value as input</param>
	/// <returns>SQL-Command as result</returns>
	public delegate string GetSQlCommandEvent(Int64 dependencyID);
}
