/*
 * Defines result objects for SAF and NORDEVAN exchanges, all deriving from SafExchangeResult with
 * its status and message, plus static steps that chain the conversions. The chains are SAF file to
 * analysis model to NORDEVAN, NORDEVAN export to analysis model to SAF file, and NORDEVAN model to
 * JSON file. Each step gets its service from the shared integration service instance and stores
 * its sub-result in a composite result. SafToNordevan and NordevanToSaf check each stage and stop
 * at the first one whose status is not Ok, copying a message that names the failing direction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveNor.Json;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Extensions;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;

namespace DataModelConversion.ConversionUtils.SafExchange
{
	/// <summary>
	/// Combines a NORDEVAN export result, its onward conversion to SAF and a list of selected
	/// element names. Every part starts as a new instance, so none is null unless a caller sets it
	/// so.
	/// </summary>
	public sealed class SafExportResult : SafExchangeResult
	{
		public AdmModelExportResult Nordevan { get; set; } = new AdmModelExportResult();

		public NordevanToSafResult NordevanToSaf { get; set; } = new NordevanToSafResult();

		public IList<string> ElementsSelected { get; set; } = new List<string>();
	}

	/// <summary>
	/// Filled by NordevanToSaf, which always sets NordevanToAdm once the destination path is
	/// accepted, and sets AdmToSaf only when validation of the converted model ends Ok.
	/// </summary>
	public sealed class NordevanToSafResult : SafExchangeResult
	{
		/// <summary>
		/// Result of Nordevan model to AnalysisModel
		/// </summary>
		public ExchangeNordevanToCoreResult NordevanToAdm { get; set; } = new ExchangeNordevanToCoreResult();
		/// <summary>
		/// Result of AnalysisModel to Saf file
		/// </summary>
		public ExchangeResult AdmToSaf { get; set; } = new ExchangeResult();
	}

	/// <summary>
	/// Base of every result here: Status starts as NotDone and Msg as empty, so a result that no
	/// step touched reads as not run, with no message.
	/// </summary>
	public class SafExchangeResult
	{
		public SafExchangeState Status { get; set; } = SafExchangeState.NotDone;
		public string Msg { get; set; } = string.Empty;
	}

	/// <summary>
	/// Filled by ReadSaf; Status and Msg are set by the SAF overload of Validate applied to Adm.
	/// </summary>
	public class SafToAdmResult : SafExchangeResult
	{
		/// <summary>
		/// Result of Saf file to AnalysisModel
		/// </summary>
		public ExchangeCoreResult Adm { get; set; } = new ExchangeCoreResult();

	}

	public sealed class SafUpdateResult : SafExchangeResult
	{
		/// <summary>
		/// Result of SAF file to AnalysisModel and to NordevanData
		/// </summary>
		public SafToNordevanResult SafToNordevan { get; set; } = new SafToNordevanResult();
		/// <summary>
		/// Result of AnalysisModel to Tortetra
		/// </summary>
		public AdmUpdateResultNordevanToTortetra TortaRia { get; set; } = new AdmUpdateResultNordevanToTortetra();
	}

	public sealed class NordevanExportResult : SafExchangeResult
	{
		/// <summary>
		/// Result of Tortetra AnalysisModel to NordevanData
		/// </summary>
		public AdmModelExportResult Nordevan { get; set; } = new AdmModelExportResult();
		/// <summary>
		/// Result of NordevanData to file
		/// </summary>
		public JsonWriteResults NordevanToFile { get; set; } = new JsonWriteResults();
	}

	/// <summary>
	/// Filled by SafToNordevan: SafToAdm always, AdmToNordevan only when reading and validating the
	/// SAF file ended Ok, otherwise it stays the default instance.
	/// </summary>
	public sealed class SafToNordevanResult : SafExchangeResult
	{
		/// <summary>
		/// Result of Saf file to AnalysisModel
		/// </summary>
		public SafToAdmResult SafToAdm { get; set; } = new SafToAdmResult();
		/// <summary>
		/// Result of AnalysisModel to Nordevan
		/// </summary>
		public ExchangeCoreToNordevanResult AdmToNordevan { get; set; } = new ExchangeCoreToNordevanResult();
		
	}



	public static class ModelExchangerUtilsManaged
	{
		/// <summary>
		/// Service Integrator
		/// </summary>
		/// <returns></returns>
		public static IJalvaVexConversionIntegrationService Integrator()
		{
			// Creates instance of IJalvaVexConversionIntegrationService
			return JalvaVexConversionIntegrationService.Instance();
		}

		/// <summary>
		/// Returns a hinge warning when the dependency model has an entry keyed by the
		/// NordevanRelConnectsSurfaceEdge type, and an empty string otherwise. A null model,
		/// dependency model or inner model also gives an empty string.
		/// </summary>
		public static string RelConnectsSurfaceEdgeMsg(NordevanModel nordevanModel)
		{
			var dependencyModel = nordevanModel?.DependencyModel?.Model;
			if (dependencyModel == null)
			{
				return string.Empty;
			}
			// Tests only that the type key is present, not how many elements are stored under it.
			bool hasRelConnectsSurfaceEdge = dependencyModel.ContainsKey(typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanRelConnectsSurfaceEdge));
			if (hasRelConnectsSurfaceEdge)
			{
				var msg = "RelConnectsSurfaceEdge object is being imported.";
				msg += Environment.NewLine;
				msg += Environment.NewLine;
				msg += "Please verify position of hinges on 2D member's edges for SAF files created in JalvaVex 21.0 or older versions. The position of the hinges might be changed !";
				return msg;
			}
			return string.Empty;
		}


		/// <summary>
		/// Sets Status to the error value before any check, so each early return leaves
		/// ErrorNordevanAdm. Returns false when the conversion itself failed (null result, inner
		/// exception, or status not Ok) and true once the model was checked, even if that check
		/// finds problems. Callers must therefore read exchange.Status, not the return value, to
		/// decide whether to go on.
		/// </summary>
		public static bool Validate(ExchangeNordevanToCoreResult adm, SafExchangeResult exchange)
		{
			var exceptionMsg = "NORDEVAN -> Adm core";
			exchange.Status = SafExchangeState.ErrorNordevanAdm;
			if (adm == null)
			{
				exchange.Msg = exceptionMsg + ", Exchange result is null !";
				return false;
			}
			// An inner exception wins over the status check; only the inner message is kept, not
			// the outer one's.
			if (adm.Exception?.InnerException != null)
			{
				exchange.Msg = exceptionMsg + Environment.NewLine + "Exception:" + Environment.NewLine + adm.Exception.InnerException.Message;
				return false;
			}

			if (adm.Status != AdmChangeStatus.Ok)
			{
				exchange.Msg = GetTortetraErrorMsg(adm.Exception, exceptionMsg);
				return false;
			}

			// An empty string from ValidateAdm means the model is non-null and valid.
			exchange.Msg = ValidateAdm(adm.Model, exceptionMsg);

			// Example: a null model yields the "Adm model is NULL" text, so Status becomes
			// ErrorValidationNordevanAdm while the method still returns true.
			exchange.Status = string.IsNullOrWhiteSpace(exchange.Msg) ? SafExchangeState.Ok : SafExchangeState.ErrorValidationNordevanAdm;

			return true;
		}

		/// <summary>
		/// Same flow as the NORDEVAN overload but with SAF-specific status codes.
		/// </summary>
		public static bool Validate(ExchangeCoreResult adm, SafExchangeResult exchange)
		{
			var exceptionMsg = "SAF -> Adm core";
			exchange.Status = SafExchangeState.ErrorAdm;
			if (adm == null)
			{
				exchange.Msg = exceptionMsg + ", Adm model is null !";
				return false;
			}
			if (adm.Exception?.InnerException != null)
			{
				exchange.Msg = exceptionMsg + Environment.NewLine + "Exception:" + Environment.NewLine + adm.Exception.InnerException.Message;
				return false;
			}

			if (adm.Status != AdmChangeStatus.Ok)
			{
				exchange.Msg = GetTortetraErrorMsg(adm.Exception, exceptionMsg);
				return false;
			}

			exchange.Msg = ValidateAdm(adm.Model, exceptionMsg);

			// ErrorValidationAdm is not Ok, so SafToNordevan treats a model that fails validation
			// as a failed SAF read.
			exchange.Status = string.IsNullOrWhiteSpace(exchange.Msg) ? SafExchangeState.Ok : SafExchangeState.ErrorValidationAdm;

			return true;
		}

		/// <summary>
		/// Returns an empty string for a valid model; otherwise the direction, a line break and the
		/// reason, and for an invalid model also the model's own validation messages on a further
		/// line.
		/// </summary>
		public static string ValidateAdm(AnalysisModel model, string direction)
		{
			if (model == null)
			{
				return direction + Environment.NewLine + " Adm model is NULL !";
			}
			else if (!model.IsModelValid())
			{
				return direction + Environment.NewLine + " Invalid core model !" + Environment.NewLine + model.GetValidationMessages();
			}
			return string.Empty;
		}

		/// <summary>
		/// Chooses the text by exception kind. An InvalidOperationException prefers a "Help" entry
		/// in its Data, then a "VALIDATION" entry, then its message. Other exceptions use their
		/// message, or ToString when the message is null. A null exception gives "ERROR " followed
		/// by the direction.
		/// </summary>
		public static string GetTortetraErrorMsg(Exception ex, string direction)
		{
			string msg = string.Empty;
			if (ex != null)
			{
				var eioe = ex as IOException;
				if (eioe != null)
				{
					msg = "Excel file is in use ! " + Environment.NewLine + direction;
				}

				var ahh = ex as InvalidOperationException;
				if (ahh != null)
				{
					if (ahh.Data.Contains("Help"))
					{
						// Example: Data["Help"] = "close the file" with direction "SAF -> Adm
						// core" gives "INVALID OPERATION SAF -> Adm core", a line break, then
						// "close the file".
						msg = "INVALID OPERATION " + direction + Environment.NewLine + (string)(ahh.Data["Help"]);
					}
					else if (ahh.Data.Contains("VALIDATION"))
					{
						msg = "VALIDATION PROBLEM " + direction + Environment.NewLine + (string)(ahh.Data["VALIDATION"]);
					}
					else if (ex.Message != null)
					{
						msg = "EXCEPTION " + direction + Environment.NewLine + ex.Message;
					}
					else
					{
						msg = "EXCEPTION " + direction + Environment.NewLine + ex.ToString();
					}
				}
				else
				{

					if (ex.Message != null)
					{
						msg = "EXCEPTION " + direction + Environment.NewLine + ex.Message;
					}
					else
					{
						msg = "EXCEPTION " + direction + Environment.NewLine + ex.ToString();
					}
				}
			}
			else
			{
				msg = "ERROR " + direction;
			}
			return msg;
		}



		/// <summary>
		/// Returns InvalidInput without calling any service when the file is missing. Otherwise it
		/// reads the file through the Excel-to-core service and lets Validate set Status and Msg.
		/// </summary>
		public static SafToAdmResult ReadSaf(string fileFullName)
		{
			var resultObj = new SafToAdmResult();
			if (!File.Exists(fileFullName))
			{
				resultObj.Status = SafExchangeState.InvalidInput;
				resultObj.Msg = "Imputed file: " + fileFullName + " does not exits !";
				return resultObj;
			}

			IExcelToCoreFileService es = Integrator().GetExcelToCoreFileService();
			resultObj.Adm = es.ReadExcel(fileFullName);

			// The bool from Validate is discarded; only resultObj.Status tells callers whether the
			// model can be used.
			Validate(resultObj.Adm, resultObj);

			return resultObj;
		}



		/// <summary>
		/// Wraps the model in a conversion context and runs the IExchangeAdmToNordevan service. The
		/// unsupported-items JSON path is passed only when that file exists; otherwise the context
		/// keeps its own default.
		/// </summary>
		public static ExchangeCoreToNordevanResult AdmToNordevan(AnalysisModel model, string unsupportedFullPath)
		{
			IExchangeAdmToNordevan service = Integrator().GetConversionService<IExchangeAdmToNordevan>();
			var context = new ExchangeCoreToNordevanContext(model);
			if (File.Exists(unsupportedFullPath))
			{
				context.NotSupportedJsonFileFullPath = unsupportedFullPath;
			}
			var nordevanResult = service.Exchange(context);
			return nordevanResult;
		}

		/// <summary>
		/// Runs the SAF read and validation, then the conversion to NORDEVAN, returning after the
		/// first stage that is not Ok with that stage's error code in Status.
		/// </summary>
		public static SafToNordevanResult SafToNordevan(string fileFullName, string unsupportedFullPath)
		{
			var safResult = new SafToNordevanResult
			{
				SafToAdm = ReadSaf(fileFullName)
			};

			// Anything other than Ok, including validation errors, stops the chain before
			// conversion to NORDEVAN.
			if (safResult.SafToAdm.Status != SafExchangeState.Ok)
			{
				safResult.Status = SafExchangeState.ErrorAdmSaf;
				safResult.Msg = safResult.SafToAdm.Msg;


				return safResult;
			}

			// Status Ok from ReadSaf means ValidateAdm returned empty, so the model passed here is
			// non-null and valid.
			safResult.AdmToNordevan = AdmToNordevan(safResult.SafToAdm.Adm?.Model, unsupportedFullPath);

			if (safResult.AdmToNordevan.Status != AdmChangeStatus.Ok)
			{
				safResult.Status = SafExchangeState.ErrorNordevanAdm;
				// Any NORDEVAN conversion failure maps to ErrorNordevanAdm, with its exception
				// formatted under the direction "ADM core -> NORDEVAN".
				safResult.Msg = GetTortetraErrorMsg(safResult.AdmToNordevan.Exception, "ADM core -> NORDEVAN");
				return safResult;
			}

			safResult.Status = SafExchangeState.Ok;
			return safResult;
		}



		/// <summary>
		/// Rejects a blank destination path first. It then converts the NORDEVAN export back to an
		/// analysis model, validates it, and writes the SAF file only when validation ended Ok.
		/// </summary>
		public static NordevanToSafResult NordevanToSaf(AdmModelExportResult nordevanResult, string unsupportedFullPath, string fileFullName)
		{
			var result = new NordevanToSafResult();

			if (string.IsNullOrWhiteSpace(fileFullName))
			{
				result.Status = SafExchangeState.InvalidInput;
				result.Msg = "Destination fileFullName: " + fileFullName + " is invalid !";
				return result;
			}

			result.NordevanToAdm = NordevanToAdm(nordevanResult, unsupportedFullPath);

			// Validate sets result.Status itself, so the check below also stops a conversion that
			// succeeded but produced a model that failed validation.
			Validate(result.NordevanToAdm, result);
			if (result.Status != SafExchangeState.Ok)
			{
				return result;
			}

			ICoreToExcelFileService ecs = Integrator().GetCoreToExcelFileService();
			result.AdmToSaf = ecs.WriteExcel(result.NordevanToAdm.Model, fileFullName);

			if (result.AdmToSaf.Status != AdmChangeStatus.Ok)
			{
				result.Status = SafExchangeState.ErrorAdmSaf;
				result.Msg = "Adm core -> SAF";
				if (result.AdmToSaf.Exception != null)
				{
					// Here the full exception text is appended, including the stack trace from
					// ToString, rather than only the message.
					result.Msg += Environment.NewLine + result.AdmToSaf.Exception.ToString();
				}
				return result;
			}
			result.Status = SafExchangeState.Ok;
			return result;
		}

		/// <summary>
		/// Before writing, sets the creation and last-update times of every project information
		/// element to DateTime.MaxValue and every cross-section's NordevanId to -1, so the written
		/// JSON carries these fixed values.
		/// </summary>
		public static JsonWriteResults NordevanToFile(NordevanModel nordevanModel, string fileFullName, bool ignoreColor)
		{
			NordevanModelJsonService nordevanJsonSerivce = Integrator().GetNordevanModelJsonService();
			// Workaround because tortetra bug 2019-01-14
			var editationDates = nordevanModel.DependencyModel.GetElements(typeof(NordevanProjectInformation))?.Select(item => item as NordevanProjectInformation).Where(item => item != null);
			// A null element list becomes empty, so the loop below does nothing.
			if (editationDates == null)
			{
				editationDates = new List<NordevanProjectInformation>();
			}
			foreach (var item in editationDates)
			{
				item.Created = DateTime.MaxValue;
				item.LastUpdate = DateTime.MaxValue;
			}

			// Workaround because tortetra bug 2019-01-14
			var crossSectionMaterial = nordevanModel.DependencyModel.GetElements(typeof(NordevanStructuralCrossSection))?.Select(item => item as NordevanStructuralCrossSection).Where(item => item != null);
			if (crossSectionMaterial == null)
			{
				crossSectionMaterial = new List<NordevanStructuralCrossSection>();
			}
			foreach (var item in crossSectionMaterial)
			{
				// Mutates the model in place as well; NordevanId is -1 for every cross-section
				// afterwards.
				item.NordevanId = -1;
			}

			// Exporting of json
			var result = nordevanJsonSerivce.WriteWithFlatConverter(fileFullName, nordevanModel.CorrectModel(ignoreColor));

			// The JSON service's result is returned as is, without being mapped to a
			// SafExchangeState.
			return result;
		}



		/// <summary>
		/// With no mapped model, or an export that did not end Ok, returns a result with Status
		/// None that still carries the input. Example: passed to Validate, that None status is not
		/// Ok and the exception is null, so the message becomes "ERROR NORDEVAN -&gt; Adm core".
		/// </summary>
		public static ExchangeNordevanToCoreResult NordevanToAdm(AdmModelExportResult nordevanResult, string unsupportedFullPath)
		{
			var result = new ExchangeNordevanToCoreResult
			{
				NordevanExchange = nordevanResult,
				Status = AdmChangeStatus.None,
			};
			if (nordevanResult?.Mapping?.Model == null || nordevanResult.Status != AdmChangeStatus.Ok)
			{
				return result;
			}

			IExchangeNordevanToAdm service = Integrator().GetConversionService<IExchangeNordevanToAdm>();

			var context = new ExchangeNordevanToCoreContext(nordevanResult.Mapping.Model);
			if (File.Exists(unsupportedFullPath))
			{
				context.NotSupportedJsonFileFullPath = unsupportedFullPath;
			}
			// The service result replaces the one built above, so NordevanExchange is assigned again.
			result = service.Exchange(context);
			result.NordevanExchange = nordevanResult;

			return result;
		}
	}
}
