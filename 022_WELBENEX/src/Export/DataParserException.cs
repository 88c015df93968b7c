using System;

namespace WELBENEX.Export
{
	/// <summary>
	/// vynimka pri spracovani dat
	/// </summary>
	public class DataParserException : Exception
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_message">zprava vyvolana chybou</param>
		public DataParserException(string _message) : base(_message)
		{
		}
	}
}
