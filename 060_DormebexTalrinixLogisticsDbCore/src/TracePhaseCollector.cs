/*
 * Collects each phase ID passed to AddPhase into a public list, in call order, ignoring the other
 * three arguments.
 */
using System;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	internal class TracePhaseCollector : IPhaseCollector
	{
		public List<Guid> phases = new List<Guid>();

		#region IPhaseCollector Members
		public void AddPhase(Guid phaseID, string phaseName, DateTime phaseDate, int isLockedImage)
		{
			phases.Add( phaseID );
		}
		#endregion
	}
}
