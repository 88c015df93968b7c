/*
 * Integer result codes. S_OK is zero, and the failures are negative numbers mostly spaced by tens,
 * with one positive exception.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// The struct holds only const fields, read as ErrorCodes.E_FAIL and so on. Their values are
	/// copied into callers at compile time, so renumbering a code needs a rebuild of every assembly
	/// that uses it.
	/// </summary>
	public struct ErrorCodes
	{
		public const int S_OK = 0;
		public const int E_FAIL = -1;
		
		// DB connection
		public const int E_NO_CONNECTION = -40;

		public const int E_NO_RECORD = -1000;
		public const int E_NO_TABLE = -1010;

		public const int E_NULL_PRIMARY_KEY = -1020;
		
		public const int E_USER_NOT_FOUND = -1030;
		public const int E_BAD_USER_PASSWORD = -1032;
		public const int E_USER_ALREADY_EXISTS = -1034;
		public const int E_DUPLICATED_USER_ACCOUNT = -1036;
	
		public const int E_DATABASE_NOT_FOUND = -1040;
		public const int E_DATABASE_IS_REPAIRED = -1050;
	
		public const int E_EXCEPTION = -1060;
		public const int E_SQL_EXCEPTION = -1062;
		public const int E_UNKNOWN_EXCEPTION = -1070;
		public const int E_NO_TRANSACTION = -1080;
		public const int E_SQL_TRANSACTION_EXIST = -1090;
		public const int E_TEMPLATE_NOT_FOUND = -1100;
		public const int E_REFERENCED_RECORD = -1110;
		public const int E_SQLDMO_NOT_FOUND = -1120;
		public const int E_ACCESS_DENIED = -1130;
		public const int E_LOGIN_NOT_FOUND = -1140;
		public const int E_LOGIN_ALREADY_EXIST = -1150;
		public const int E_INVALID_CHARACTER = -1160;
		public const int E_SQL_SYSADMIN_MEMBER = -1170;
		public const int E_INVALID_PROJECT = -1180;
		public const int E_POPULATE_FAILED = -1190;

		/// <summary>
		/// This is the only positive value in the struct. A test such as code &lt; 0 would not
		/// treat it as a failure, while code != S_OK would.
		/// </summary>
		public const int E_SQL_REDUNDAND_RECORD = 2627;

		public const int E_BAD_PARAMETER		= -1200;

		public const int E_NULL_PROGRESSUNIT	= -1210;
		public const int E_CHECKED_OUT			= -1220;

		public const int E_PROJECT_ALREADY_EXISTS	= -1230;

		public const int E_READ_ONLY_HISTORY		= -1240;

		public const int E_DUPLICATED_RECORD		= -1250;

		public const int E_PROJECT_GUID_ALREADY_EXISTS	= -1260;

		public const int E_INVALID_HISTORY_TIME	= -1270;

		public const int E_BAD_VERSION			= -1280;

		/// <summary>
		/// This value lies far outside the -1000 to -1280 band that holds most of the other codes.
		/// </summary>
		public const int E_EXTERNAL_ACCESS_OR_UNSAFE_PREMISSION = -10314;
	}
}
