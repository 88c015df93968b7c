/*
 * An exception that carries an application error number (PMDbError). SqlError returns the Number
 * of an inner SqlException, or 0 when there is no inner exception or it is of another type.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	using System;
	using System.Data.SqlClient;

	public class CDbException : System.Exception
	{
		int nPMDbError;
		
		public CDbException(int nError)
		{
			nPMDbError = nError;
		}
		public CDbException(int nError,string csMessage):
			base(csMessage)
		{
			nPMDbError = nError;
		}
		public CDbException(int nError,string csMessage,System.Exception exInner):
			base (csMessage,exInner)
		{
			nPMDbError = nError;
		}
		public int PMDbError
		{
			get
			{
				return(nPMDbError);
			}
		}
		public int SqlError
		{
			get
			{
				int n = 0;
				if(InnerException is SqlException)
				{
					SqlException sqlex = (SqlException)InnerException;
					n = sqlex.Number;
				}
				return(n);
			}
		}

	}
}
