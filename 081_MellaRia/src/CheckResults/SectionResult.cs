/*
 * Holds one section's numeric and text results, and a code list that can be joined into one text
 * slot.
 */
using System.Collections.Generic;

namespace MellaRia.CheckResults
{
	class SectionResult
	{
		public List<double> doubleValues;
		public List<string> stringValues;
		public List<string> EWNCodes;

		public SectionResult()
		{
			doubleValues = new List<double>();
			stringValues = new List<string>();
			EWNCodes = new List<string>();
		}

		string AllEWN => string.Join(";", EWNCodes);
		
		public void FillListEWNstrResult(int listEwNIndex)
		{
			// A negative index skips the write.
			if (listEwNIndex < 0)
				return;
			stringValues[listEwNIndex] = AllEWN;
		}
	}
}
