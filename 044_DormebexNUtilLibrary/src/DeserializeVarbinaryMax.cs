/*
 * Converts CBaseElementPolyeder objects to and from byte arrays in one of three forms: protobuf,
 * plain BinaryFormatter output, or BinaryFormatter output wrapped in GZip. It also packs and
 * unpacks fixed counts of doubles and Guids as raw bytes. The static constructor registers types
 * with protobuf's default model before any member of the class is used, so the protobuf paths can
 * see those types.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.IO.Compression;
using ProtoBuf;

namespace Dormebex.NUtilLibrary
{
	public class DeserializeVarbinaryMax
	{
		/// <summary>
		/// Registers each public type in the assembly that holds CBaseElementPolyeder with the
		/// default RuntimeTypeModel. For classes it maps every public instance field and every
		/// property that can be both read and written.
		/// </summary>
		static DeserializeVarbinaryMax()
		{
			Assembly asm = typeof(CBaseElementPolyeder).Assembly;
			foreach (Type type in asm.GetTypes())
			{
				if (!type.IsPublic)
					continue;

				ProtoBuf.Meta.MetaType metaType = ProtoBuf.Meta.RuntimeTypeModel.Default.Add(type, true);

                if (type.IsClass)
                {
                    foreach (PropertyInfo pi in type.GetProperties())
                    {
                        // "Item" is the default indexer name; an indexer takes parameters, so it
                        // cannot be mapped as a plain member.
                        if (pi.CanWrite && pi.CanRead && pi.Name != "Item")
                            metaType.Add(pi.Name);
                    }
                    foreach (FieldInfo pi in type.GetFields())
                    {
                        if (!pi.IsStatic)
                            metaType.Add(pi.Name);
                    }
                }

			}
		}

		/// <summary>
		/// Reads the decompressed data to its end in 1000-byte chunks and sums the counts. For data
		/// that expands to 2500 bytes, the reads return 1000, 1000, 500 and then 0, giving 2500.
		/// This consumes the stream, which is why the caller opens a new GZipStream for the real
		/// read.
		/// </summary>
		private static int StreamLength(GZipStream stream)
		{
			int retval = 0;
			byte[] iBuff = new byte[1000];

			if (stream.CanSeek)
				stream.Seek(0, SeekOrigin.Begin);

			while (true)
			{
				try
				{
					int i = stream.Read(iBuff, 0, 1000);
					retval += i;
					if (i == 0)
						break;
				}
				catch (Exception e)
				{
					string jj = e.Message;
					throw;
				}
			}

			return retval;
		}

		/// <summary>
		/// Maps the flag 1 to GZip and 2 to ProtoBuf. Any other value, including 0, throws, so the
		/// plain formatter path can't be reached through this overload.
		/// </summary>
		public static CBaseElementPolyeder DeserializePolyeder(Byte[] picture, Byte bDecompress)
		{
			BinaryCompress decompress = BinaryCompress.Default;

			switch (bDecompress)
			{
				case 1: decompress = BinaryCompress.GZipStream; break;
				case 2: decompress = BinaryCompress.ProtoBuf; break;
				default: throw new ArgumentException("Invalid argument", "bDecompress");
			}
			return DeserializePolyeder(picture, decompress);
		}

		public static CBaseElementPolyeder DeserializePolyeder(Byte[] picture, BinaryCompress decompress)
		{
			// The formatter resolves stored type names through StoredGeometryBinder while
			// deserializing.
			BinaryFormatter formatter = new BinaryFormatter { Binder = new StoredGeometryBinder() };
			MemoryStream serialStream = null;
			CBaseElementPolyeder polyeder = null;

			try
			{
				// Protobuf data is read directly and returned; the finally block runs, but
				// serialStream is still null.
				if (decompress == BinaryCompress.ProtoBuf)
				{
					using (MemoryStream ms = new MemoryStream(picture))
						return Serializer.Deserialize<CBaseElementPolyeder>(ms);
				}

				// GZip is read in two passes: the first only measures the decompressed length, and
				// the second fills a buffer of exactly that size.
				if (decompress == BinaryCompress.GZipStream)
				{
					int length = 0;

					using (MemoryStream cms = new MemoryStream(picture))
					{
						using (GZipStream decompGZ = new GZipStream(cms, CompressionMode.Decompress, true))
						{
							length = StreamLength(decompGZ);
						}
					}

					// If the data decompresses to zero bytes, serialStream stays null and the
					// method returns null.
					if (length > 0)
					{
						byte[] buff;

						using (MemoryStream cms = new MemoryStream(picture))
						{
							using (GZipStream decompGZ = new GZipStream(cms, CompressionMode.Decompress, true))
							{
								buff = new byte[length];
								int offset = 0;
								// Read may return fewer bytes than requested, so it is repeated
								// until the buffer is full or the stream ends.
								while (offset < length)
								{
									int n = decompGZ.Read(buff, offset, length - offset);
									if (n == 0)
										break;
									offset += n;
								}
							}
						}

						serialStream = new MemoryStream(buff);
					}
				}

				else
				{
					serialStream = new MemoryStream(picture);
				}

				if (serialStream != null)
					polyeder = (CBaseElementPolyeder)formatter.Deserialize(serialStream);
			}

			catch (Exception ex)
			{
				throw ex;
			}

			finally
			{
				if (serialStream != null)
					serialStream.Close();
			}

			return polyeder;
		}

		/// <summary>
		/// Any value other than ProtoBuf or GZipStream produces uncompressed BinaryFormatter bytes.
		/// </summary>
		public static byte[] SerializePolyeder(CBaseElementPolyeder basepolyeder, BinaryCompress compress)
		{
			byte[] buffer = null;

			if (compress == BinaryCompress.ProtoBuf)
			{
				try
				{
					using (MemoryStream ms = new MemoryStream())
					{
						Serializer.Serialize<CBaseElementPolyeder>(ms, basepolyeder);
						buffer = ms.ToArray();
					}
				}

				catch (Exception)
				{
					throw;
				}
			}

			else
			{
				MemoryStream serialStream = new MemoryStream();

				try
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(serialStream, basepolyeder);
					buffer = new byte[Convert.ToInt32(serialStream.Length)];
					buffer = serialStream.ToArray();

					if (compress == BinaryCompress.GZipStream)
					{
						using (MemoryStream compStream = new MemoryStream())
						{
							// leaveOpen is true so that compStream is still usable after disposing
							// the GZipStream, which flushes the final compressed block.
							using (GZipStream compGZ = new GZipStream(compStream, CompressionMode.Compress, true))
							{
								compGZ.Write(buffer, 0, buffer.Length);
							}

							// The length is read only after the inner using has ended, so it
							// includes the flushed data.
							buffer = new byte[Convert.ToInt32(compStream.Length)];
							compStream.Position = 0;
							compStream.Read(buffer, 0, Convert.ToInt32(compStream.Length));
						}
					}
				}

				catch (Exception ex)
				{
					throw ex;
				}

				finally
				{
					serialStream.Close();
				}
			}

			return buffer;
		}

		/// <summary>
		/// Expects at least 128 bytes, which is 16 doubles of 8 bytes each.
		/// </summary>
		public static double[] DeserializeMatrix(Byte[] matrix)
		{
			return DeserializeDoubleArray(matrix, 16);
		}

		/// <summary>
		/// Each double is rebuilt from 8 consecutive bytes in the machine's byte order through
		/// BitConverter, matching SerializeDoubleArray.
		/// </summary>
		public static double[] DeserializeDoubleArray(Byte[] doubleArray, int count)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = null;
			double[] retArray = new double[count];

			try
			{
				ms = new MemoryStream(doubleArray);
				Byte[] buff = new Byte[8];
				for (int i = 0; i < count; i++)
				{
					ms.Read(buff, 0, 8);
					retArray[i] = BitConverter.ToDouble(buff, 0);
				}
			}

			catch (SerializationException)
			{
				throw;
			}

			finally
			{
				ms.Close();
			}

			return retArray;
		}

		public static byte[] SerializeMatrix(double[] matrix)
		{
			return SerializeDoubleArray(matrix, 16);
		}

		/// <summary>
		/// Writes only the first count elements; if the array holds fewer than count elements, this
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static byte[] SerializeDoubleArray(double[] doubleArray, int count)
		{
			MemoryStream ms = new MemoryStream();

			for (int i = 0; i < count; i++)
			{
				Byte[] bytes = BitConverter.GetBytes(doubleArray[i]);
				ms.Write(bytes, 0, bytes.Length);
			}

			return ms.ToArray();
		}

		/// <summary>
		/// Each Guid is built from 16 consecutive bytes, so count Guids need count × 16 bytes. The
		/// MemoryStream is opened as not writable.
		/// </summary>
		public static Guid[] DeserializeGuidArray(Byte[] guidArray, int count)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream ms = null;
			Guid[] retArray = new Guid[count];

			const int bytesPerGUID = 16;
			byte[] guidByteArr = new byte[bytesPerGUID];

			try
			{
				ms = new MemoryStream(guidArray, false);

				for (int i = 0; i < count; i++)
				{
					ms.Read(guidByteArr, 0, bytesPerGUID);
					retArray[i] = new Guid(guidByteArr);
				}
			}

			catch (SerializationException)
			{
				throw;
			}

			finally
			{
				ms.Close();
			}

			return retArray;
		}
	}
}
