/*
 * Attaches converted analysis results to beams and point connections, either replacing their
 * result lists or appending to them. The public save methods pick a setter for the element kind
 * and pass it to SaveResults. SaveResults drops null entries and applies the setter only when the
 * element is of the expected type and at least one result is present. Entries are narrowed with
 * as, so a result of the wrong dimension becomes a null entry in the element's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes;

namespace DataModelConversion.ConversionUtils.Results
{
	public class ResultHelpTortetraToNordevan
	{
		public static void AddResults(NordevanStructuralCurveMemberBase beam, NordevanResult1DBase result)
		{
			if (beam?.Results == null || result == null) return;

			// Builds a new list rather than adding to the existing one, so Results ends up holding
			// a List whatever collection it held before.
			beam.Results = beam.Results.ToList().Concat(new List<NordevanResult1DBase>() { result }).ToList();
		}

		public void SaveBeamResults(List<NordevanResultBase> storage, INordevanObject nordevanElem, bool addResults)
		{
			SaveResults<NordevanStructuralCurveMemberBase>(storage,nordevanElem, PrepareResults1D(addResults));
		}

		private static Action<NordevanStructuralCurveMemberBase, List<NordevanResultBase>> PrepareResults1D(bool addResults)
		{
			if (addResults)
			{
				return (admItem, storage) =>
				{
					var results = storage.Select(x => x as NordevanResult1DBase).ToList();
					admItem.Results = admItem.Results == null
						? results
						: admItem.Results.ToList().Concat(results).ToList();
				};
			}

			return (beam, storage) => beam.Results = storage.Select(x => x as NordevanResult1DBase).ToList();
		}

		public void SavePointResults(List<NordevanResultBase> storage, INordevanObject nordevanElem, bool addResults)
		{
			SaveResults<NordevanStructuralPointConnection>(storage, nordevanElem, PrepareResults0D(addResults));
		}

		private static Action<NordevanStructuralPointConnection, List<NordevanResultBase>> PrepareResults0D(bool addResults)
		{
			if (addResults)
			{
				return (admItem, storage) =>
				{
					var results = storage.Select(x => x as NordevanResult0DBase).ToList();
					admItem.Results = admItem.Results == null
						? results
						: admItem.Results.ToList().Concat(results).ToList();
				};
			}

			return (point, storage) => point.Results = storage.Select(x => x as NordevanResult0DBase).ToList();
		}

		public List<NordevanResultBase> ConvertNodeDisplacement(List<MagnitudeResultTortetraToNordevan> data)
		{
			// Mutates each Result in place. A Result that is not NordevanDisplacementInNodes0D
			// makes the cast throw, and a Magnitude of another type is stored as null. Null data
			// returns null.
			return data?.Select(x =>
			{
				((NordevanDisplacementInNodes0D) x.Result).Magnitude = x.Magnitude as NordevanDisplacementMagnitude0D;
				return x.Result;
			}).ToList();
		}

		public void SaveResults<T>(List<NordevanResultBase> storage, INordevanObject nordevanElem, Action<T, List<NordevanResultBase>> setResult) where T : class, INordevanObject
		{
			// Empty storage returns early, so in replace mode the element's previous results stay
			// untouched.
			if (storage == null || nordevanElem == null || !storage.Any()) return;
			if (!(nordevanElem is T admItem))
			{
				return;
			}

			setResult(admItem, storage.Where(x => x != null).ToList());
		}
	}
}
