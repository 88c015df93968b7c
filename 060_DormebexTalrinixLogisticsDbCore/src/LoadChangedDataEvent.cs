using System;
using System.Data.SqlClient;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Delegate for a method that reacts on a change notification of loaded data.
	/// </summary>
	public delegate void LoadChangedDataEvent(object sender, SqlNotificationEventArgs e);
}
