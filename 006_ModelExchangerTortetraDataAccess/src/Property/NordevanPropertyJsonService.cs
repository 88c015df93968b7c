/*
 * Converts an UnsupportedPropertyModelJson to JSON text with Newtonsoft.Json and back, reading the
 * stream from its start to the end and writing the whole text in one piece.
 */
using System.IO;
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Property;
using Newtonsoft.Json;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
	public sealed class NordevanPropertyJsonService : INordevanPropertyJsonService
	{
		#region Implementation of INordevanPropertyJsonService

		public UnsupportedPropertyModelJson Read(Stream stream)
		{
			Guard.IsReadable(stream, "stream");

			var streamreader = new StreamReader(stream);
			// Rewinding lets Read take the whole stream even when the caller left its position at
			// the end, for example right after writing to it; the reader has buffered nothing yet,
			// so the seek still takes effect.
			stream.Seek(0, SeekOrigin.Begin);
			var shrinkedText = streamreader.ReadToEnd();

			return JsonConvert.DeserializeObject<UnsupportedPropertyModelJson>(shrinkedText);
		}

		public void Write(Stream stream, UnsupportedPropertyModelJson data)
		{
			Guard.IsWritable(stream, "stream");
			Guard.IsNotNull(data, "data");

			var streamwriter = new StreamWriter(stream);
			string txt = JsonConvert.SerializeObject(data);
			streamwriter.Write(txt);
			// Flush pushes the text into the stream before returning, because the writer is not
			// disposed here and would otherwise keep it buffered.
			streamwriter.Flush();
		}

		#endregion
	}
}
