/*
 * Creates blank SectionResult objects holding a fixed count of zero numbers and empty strings,
 * both counts set once at construction.
 */
using System.Collections.Generic;

namespace MellaRia.CheckResults
{
	class CheckResultsCount
	{
		public CheckResultsCount(int numD, int numS)
		{
			numDouble = numD;
			numString = numS;
		}
		public SectionResult CreateEmptyResult()
		{
			// new double[numDouble] supplies numDouble zeros.
			var secRes = new SectionResult
			{
				doubleValues = new List<double>(new double[numDouble])
			};
			for (int i = 0; i < numString; i++)
			{
				secRes.stringValues.Add("");
			}
			return secRes;
		}

		public int numDouble
		{
			get;
			private set;
		}
		public int numString
		{
			get;
			private set;
		}

	}
}
