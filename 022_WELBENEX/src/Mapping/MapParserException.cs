/*
 * An exception type for mapping-parser errors, with the three usual constructors that pass the
 * message and inner exception on to System.Exception.
 */
using System;

namespace WELBENEX.Mapping
{
	public class MapParserException : System.Exception
	{
		public MapParserException()	: base()
		{
		}

		public MapParserException ( string _description )
			: base (_description)
		{
		}

		public MapParserException( string _description, System.Exception _e )
			: base (_description, _e)
		{
		}
	}
}
