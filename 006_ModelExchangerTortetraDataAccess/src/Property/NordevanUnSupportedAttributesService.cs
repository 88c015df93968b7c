/*
 * Links a file or stream to a model. Reading parses the JSON through the JSON service and hands
 * the result to the property service, which writes it into the model. Writing collects the model's
 * non-exported properties through the property service and serializes them. The path overloads
 * open the file and pass its stream to the stream overloads, which neither open nor dispose any
 * stream.
 */
using System.IO;
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using DataModelDataAccess;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
	public class NordevanUnSupportedAttributesService : INordevanUnSupportedAttributesService
	{
		private readonly INordevanPropertyService nordevanPropertyService;
		private readonly INordevanPropertyJsonService nordevanPropertyJsonService;

		public NordevanUnSupportedAttributesService(INordevanPropertyService nordevanPropertyService, INordevanPropertyJsonService nordevanPropertyJsonService)
		{
			this.nordevanPropertyJsonService = Guard.IsNotNull(nordevanPropertyJsonService, nameof(nordevanPropertyJsonService));
			this.nordevanPropertyService = Guard.IsNotNull(nordevanPropertyService, nameof(nordevanPropertyService));
		}

		#region Implementation of INordevanUnSupportedAttributesService

		public void ReadNotSupportedJson(string fileFullPath, NordevanModel model)
		{
			var fileinfo = new FileInfo(Guard.IsExistingFile(fileFullPath, "fileFullPath"));

			// FileShare.None keeps other readers and writers out while the model is updated; the
			// stream is disposed afterwards.
			using (FileStream stream = fileinfo.Open(FileMode.Open, FileAccess.Read, FileShare.None))
			{
				ReadNotSupportedJson(stream, model);
			}
		}

		public void ReadNotSupportedJson(Stream stream, NordevanModel model)
		{
			Guard.IsNotNull(stream, nameof(stream));
			Guard.IsNotNull(model, nameof(model));

			var json = nordevanPropertyJsonService.Read(stream);
			// A null result, as Newtonsoft gives for empty text, leaves the model untouched.
			if (json == null)
			{
				return;
			}

			nordevanPropertyService.WriteNotSupportedJson(model, json);
		}

		public void WriteNotSupportedJson(string fileFullPath, NordevanModel model)
		{
			Guard.IsNotNullOrWhiteSpace(fileFullPath, "fileFullPath");

			var fileinfo = new FileInfo(fileFullPath);

			// The folder is created when missing, and FileMode.Create then replaces any existing
			// file.
			if (!Directory.Exists(fileinfo.DirectoryName))
			{
				Directory.CreateDirectory(fileinfo.DirectoryName);
			}

			using (FileStream stream = fileinfo.Open(FileMode.Create, FileAccess.Write, FileShare.None))
			{
				WriteNotSupportedJson(stream, model);
			}
		}

		public void WriteNotSupportedJson(Stream stream, NordevanModel model)
		{
			Guard.IsNotNull(stream, nameof(stream));
			Guard.IsNotNull(model, nameof(model));

			var nordevanPropertyJson = nordevanPropertyService.ReadNotSupportedJson(model);

			// The property service shown returns a new object even when no properties were found,
			// so the file is still written in that case.
			if (nordevanPropertyJson == null)
			{
				return;
			}

			nordevanPropertyJsonService.Write(stream, nordevanPropertyJson);
		}

		#endregion
	}
}
