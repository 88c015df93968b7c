using System;
using System.Collections.Generic;
using System.Linq;
using CI.Mathematics;
using JalteRex;
using JalteRex.EmdData.Inputs.Abstract;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;

namespace MellaRia.Mapping
{
	/// <summary>
	/// Mapping for construction stages.
	/// </summary>
	internal class XEP_ConStagesMapping
	{
		#region Properties

		/// <summary>
		/// Per cross-section component presence in stages; its count and order are what
		/// GetCssComponentPhase indexes into.
		/// </summary>
		private IXEP_PresenceInStagesIO PresenceInStagesIO;

		/// <summary>
		/// Количество фаз без фазы Add.
		/// </summary>
		public int CountStages
		{
			get { return ConStagesLib.Count; }
		}

		/// <summary>
		/// Gets the count of cross-section components.
		/// </summary>
		public int CountCssComponents
		{
			get { return PresenceInStagesIO.ConStages.Count; }
		}

		/// <summary>
		/// Gets the construction stages library.
		/// </summary>
		public List<IXEP_EmdConStagesData> ConStagesLib { get; }

		/// <summary>
		/// The identifier for the Add stage.
		/// </summary>
		private string IdStageAdd = string.Empty;

		/// <summary>
		/// The identifier for the Prestressing stage.
		/// </summary>
		private string IdStagePrestressing = string.Empty;

		#endregion

		/// <summary>
		/// XEP_ConStagesMapping
		/// </summary>
		public XEP_ConStagesMapping()
		{
			// Both files are read once here; later changes to the directory data are not seen by
			// this instance.
			PresenceInStagesIO = XEP_EmdDir.GetData().CrossSectionFile.GetConStages();
			List<IXEP_EmdConStagesData> emdConStagesLib = XEP_EmdDir.GetData().ConStagesFile.GetConStages();
			if (emdConStagesLib.Count == 0)
			{
				// default value
				ConStagesLib = CreateDefaultConStages();
			}
			else
			{
				// Must run before ReadFilteredConStages, which compares every stage Id against
				// this value to set IsPrestressing.
				IdStagePrestressing = GetIdStagePrestressingLC();

				// filtered list
				ConStagesLib = ReadFilteredConStages(emdConStagesLib);
			}
		}

		/// <summary>
		/// Create default construction stages.
		/// </summary>
		/// <returns></returns>
		private List<IXEP_EmdConStagesData> CreateDefaultConStages()
		{
			// Fallback set used when no stages exist or none match a cross-section component: t0
			// at time 0, tg at 28 days marked as prestressing and last, tinf just after at 28.1
			// days.
			string idStageAdd = "t0";
			string idStagePrestressing = "tg";
			string idStageInfinity = "tinf";

			IdStageAdd = idStageAdd;
			IdStagePrestressing = idStagePrestressing;

			List<IXEP_EmdConStagesData> emdConStagesLib = new List<IXEP_EmdConStagesData>();
			// t0
			IXEP_EmdConStagesData emdDescStage1 = XEP_EmdFactory.CreateEmdConStagesData();
			emdDescStage1.Id = idStageAdd;
			emdDescStage1.Name = idStageAdd;
			emdDescStage1.Time = 0;
			emdDescStage1.IsPrestressing = false;
			emdDescStage1.IsLast = false;
			emdConStagesLib.Add(emdDescStage1);
			// tg
			IXEP_EmdConStagesData emdDescStage2 = XEP_EmdFactory.CreateEmdConStagesData();
			emdDescStage2.Id = idStagePrestressing;
			emdDescStage2.Name = idStagePrestressing;
			emdDescStage2.Time = Conversions.DaysToSystem(28);
			emdDescStage2.IsPrestressing = true;
			emdDescStage2.IsLast = true; //t-fin
			emdConStagesLib.Add(emdDescStage2);
			// tinf
			IXEP_EmdConStagesData emdDescStage3 = XEP_EmdFactory.CreateEmdConStagesData();
			emdDescStage3.Id = idStageInfinity;
			emdDescStage3.Name = idStageInfinity;
			emdDescStage3.Time = Conversions.DaysToSystem(28.1);
			emdDescStage3.IsPrestressing = false;
			emdDescStage3.IsLast = false;
			emdConStagesLib.Add(emdDescStage3);

			return emdConStagesLib;
		}

		/// <summary>
		/// Converts the time from days to system units.
		/// </summary>
		/// <param name="time">The time to convert.</param>
		/// <returns>The converted time.</returns>
		private double ConvertTime(double time)
		{
			// Zero is returned directly so the Add stage and skipped stages keep time 0 without a
			// unit conversion.
			if (time == 0)
			{
				return 0;
			}

			return Conversions.DaysToSystem(time);
		}

		/// <summary>
		/// Пересчитываем коллекцию в соответствии с фазами из расчетных сечений.
		/// </summary>
		/// <param name="emdConStagesLib"></param>
		/// <returns></returns>
		private List<IXEP_EmdConStagesData> ReadFilteredConStages(List<IXEP_EmdConStagesData> emdConStagesLib)
		{
			List<IXEP_EmdConStagesData> tmpResult = new List<IXEP_EmdConStagesData>();

			// Assign values to Time and IsPrestressing properties
			// Skip the stages before the Add stage
			double timeStage = 0;
			// The stages from the file are modified in place, so Time and IsPrestressing change on
			// the shared objects too.
			foreach (IXEP_EmdConStagesData conStageData in emdConStagesLib)
			{
				// Time is assigned from the previous step, so the first kept stage gets 0 and the
				// next ones 28, 28.1, 28.2 days and so on, converted to system units.
				conStageData.Time = ConvertTime(timeStage);
				conStageData.IsPrestressing = conStageData.Id == IdStagePrestressing;

				// Until the Add stage is found, stages that no cross-section component is present
				// in are dropped; the first one that is present becomes the Add stage.
				if (string.IsNullOrEmpty(IdStageAdd))
				{
					bool exist =
						PresenceInStagesIO.ConStages.Any(
							presenceStages => presenceStages.ConStageIds.Any(id => id == conStageData.Id));
					if (!exist)
						continue;

					IdStageAdd = conStageData.Id;
					timeStage = 28;
				}
				else
				{
					timeStage += 0.1;
				}

				tmpResult.Add(conStageData);
			}

			// Clear || Make Default
			List<IXEP_EmdConStagesData> result;
			// If no stage matched any component the defaults replace the list, which also resets
			// IdStageAdd and IdStagePrestressing.
			if (tmpResult.Count == 0)
			{
				result = CreateDefaultConStages();
			}
			else
			{
				// Идентификатор обрабатываемого сечения может отстуствовать в библиотеке фаз, 
				// например, устройство сечения, относящееся к bridge design, перенесли в часть железобетонные конструкции
				int indexIdStagePrestressing = tmpResult.FindIndex(item => item.Id == IdStagePrestressing);
				// Without a matching prestressing stage the first kept stage takes that role, so
				// exactly one stage is always marked for prestressing.
				if (indexIdStagePrestressing < 0)
				{
					tmpResult[0].IsPrestressing = true;
					IdStagePrestressing = tmpResult[0].Id;
				}

				result = tmpResult;
			}

			return result;
		}

		private string GetIdStagePrestressingLC()
		{
			// Only the first tendon bar is consulted; an empty string means no prestressing stage
			// is known yet.
			List<IXEP_EmdTendonData> bars = XEP_EmdDir.GetData().TendonFile.GetTendonBars();
			if (bars.Count() == 0)
				return string.Empty;
			IXEP_TendonEmdDirectory dir = XEP_EmdDir.GetTendon(bars[0].TendonLink);
			if (dir == null)
				return string.Empty;
			IXEP_EmdTendonGeomData tendonData = dir.TendonGeomFile.GetTendonData();
			if (tendonData == null)
				return string.Empty;
			return tendonData.PrestressLcData.ConStageId;
		}

		/// <summary>
		/// Gets the time of the stage when the construction component was added.
		/// </summary>
		/// <returns>The time of the stage when the construction component was added.</returns>
		public double GetTimeOfStageAdd()
		{
			// Returns 0 when the Add stage Id is not in the library.
			IXEP_EmdConStagesData data = ConStagesLib.FirstOrDefault(item => item.Id == IdStageAdd);
			return data != null ? data.Time : 0;
		}

		/// <summary>
		/// Gets a list of prestressing times based on the specified stage identifiers.
		/// </summary>
		/// <param name="idStageOfPrestressingLC">The identifier of the stage when tendons will prestress.</param>
		/// <param name="idStageRemoving">The identifier of the stage when the construction component will be removed.</param>
		/// <returns>A list of prestressing times.</returns>
		public List<double> GetPrestressTimeList(string idStageOfPrestressingLC, string idStageRemoving)
		{
			List<double> resultList = new List<double>();

			// An empty id falls back to the prestressing stage found at construction.
			if (string.IsNullOrEmpty(idStageOfPrestressingLC))
				idStageOfPrestressingLC = IdStagePrestressing;

			// Идентификатор обрабатываемого сечения может отстуствовать в библиотеке фаз, 
			// например, устройство сечения, относящееся к bridge design, перенесли в часть железобетонные конструкции
			int indexStageOfPrestressing = ConStagesLib.FindIndex(item => item.Id == idStageOfPrestressingLC);
			if (indexStageOfPrestressing < 0)
				indexStageOfPrestressing = 0;

			// Collects times from the prestressing stage up to, but not including, the removal
			// stage. With stages at 0, 28 and 28.1 days, prestressing at index 1 and no removal,
			// the list holds the last two times.
			for (int i = indexStageOfPrestressing; i < ConStagesLib.Count; i++)
			{
				if (idStageRemoving == ConStagesLib[i].Id)
					break;
				resultList.Add(ConStagesLib[i].Time);
			}

			// Callers always get at least one time, 0.0, even if the removal stage is the starting
			// one.
			if (resultList.Count == 0)
				resultList.Add(0.0);

			return resultList;
		}

		/// <summary>
		/// Gets the prestressing phase index based on the specified stage identifier.
		/// </summary>
		/// <param name="idStageOfPrestressingLC">The identifier of the stage when tendons will prestress.</param>
		/// <returns>The prestressing phase index.</returns>
		public int GetPrestressingPhase(string idStageOfPrestressingLC)
		{
			// Every unresolved case, whether an unknown id or no id at all, falls back to phase 0,
			// the first stage.
			if (string.IsNullOrEmpty(idStageOfPrestressingLC) && string.IsNullOrEmpty(IdStagePrestressing))
				return 0;
			if (string.IsNullOrEmpty(idStageOfPrestressingLC))
				idStageOfPrestressingLC = IdStagePrestressing;

			// Идентификатор обрабатываемого сечения может отстуствовать в библиотеке фаз, 
			// например, устройство сечения, относящееся к bridge design, перенесли в часть железобетонные конструкции
			int indexStageOfPrestressing = ConStagesLib.FindIndex(item => item.Id == idStageOfPrestressingLC);
			if (indexStageOfPrestressing < 0)
				return 0;

			return indexStageOfPrestressing;
		}

		/// <summary>
		/// Gets the construction component phase index based on the specified stage identifier.
		/// </summary>
		/// <param name="cssComponentIndex">The index of the construction component.</param>
		/// <returns>The construction component phase index.</returns>
		public int GetCssComponentPhase(int cssComponentIndex)
		{
			// Only the first stage a component is present in counts as its phase; out of range
			// indexes, missing data and unknown ids all give 0.
			if (CountStages == 0)
				return 0;
			if (!(cssComponentIndex < PresenceInStagesIO.ConStages.Count))
				return 0;
			IXEP_PresenceInStageIO presenceInStageData = PresenceInStagesIO.ConStages[cssComponentIndex];
			if (presenceInStageData == null || presenceInStageData.ConStageIds.Count == 0)
				return 0;
			string id = presenceInStageData.ConStageIds[0];
			// Идентификатор обрабатываемого сечения может отстуствовать в библиотеке фаз, 
			// например, устройство сечения, относящееся к bridge design, перенесли в часть железобетонные конструкции
			int conStageIndex = ConStagesLib.FindIndex(item => item.Id == id);
			if (conStageIndex < 0)
				return 0;
			return conStageIndex;
		}
	}
}
