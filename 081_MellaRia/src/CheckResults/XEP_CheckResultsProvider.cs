/*
 * Keeps one instance of each concrete-check result class and returns the one whose CheckID matches
 * a requested ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MellaRia.CheckResults
{
	internal class XEP_CheckResultsProvider
	{
		private List<XEP_BaseCheckResult> m_checkResults;

		public XEP_CheckResultsProvider()
		{
			m_checkResults = new List<XEP_BaseCheckResult>	{
				new XEP_CapacityCheckResults(),
				new XEP_ShearTorsionCheckResults(),
				new XEP_CrackWidthCheckResults(),
				new XEP_DetProvisionsCheckResults(),
				new XEP_InteractionCheckResults(),
				new XEP_StressLimitReinfCheckResults(),
				new XEP_StressLimitTendonCheckResults(),
				new XEP_OveralCheckResults(),
			};
		}

		public XEP_BaseCheckResult GetCheckResult(Guid checkId)
		{
			// Returns null when no entry has the ID; if two entries shared an ID, the one listed
			// first would win.
			return m_checkResults.FirstOrDefault(cr => cr.CheckID == checkId);
		}
	}
}
