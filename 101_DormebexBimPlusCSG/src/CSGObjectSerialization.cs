/*
 * Converts a CSG union object to a byte array and back. The byte layout is two 32-bit integers
 * (Major, then Minor, as produced by BitConverter) followed by the BinaryFormatter image, and the
 * whole array is optionally GZip-compressed. SerializeCSGObjectAsCSG_Geometry wraps a single
 * geometry in a union and hands it to SerializeCSGObject. DeserializeCSGObject reverses those
 * steps, first using StreamLength to measure the decompressed size. Failures are rethrown as the
 * nested CSGObjectSerializationException, and the ProtoBuf option is rejected in both directions.
 */
using System;
using Dormebex.NUtilLibrary;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Dormebex.BimPlus.CSG
{
    public class CSGObjectSerialization
    {
        #region public functions
        /// <summary>
        /// Wraps one geometry in a one-entry dictionary keyed by Guid.Empty, with a null polyeder
        /// dictionary and an empty material id, then serializes that union with the requested
        /// compression.
        /// </summary>
        public static byte[] SerializeCSGObjectAsCSG_Geometry(CCSG_Geometry csggeomattr, BinaryCompress compress)
        {
            Guid materialdId = Guid.Empty;
            Guid geomUID = Guid.Empty;
            System.Collections.Generic.Dictionary<Guid, CSGObjectElement> UID_CSGObj;
            UID_CSGObj = new System.Collections.Generic.Dictionary<Guid, CSGObjectElement>();
            CSGObjectElement CSGObjMember = new CSGObjectElement(csggeomattr);
            // Adding under a fixed key works only because the dictionary is new; a second Add with
            // Guid.Empty would throw.
            UID_CSGObj.Add(geomUID, CSGObjMember);

            return CSGObjectSerialization.SerializeCSGObject(new CBaseCSG_Union_Object(UID_CSGObj, (System.Collections.Generic.Dictionary<Guid, CBaseElementPolyeder>)null, materialdId), compress);
        }

        /*!
          * \brief Serialization of CBaseCSG_Union_Object's object into byte array (BIM PLUS App)
          * 
          * Serialization of CBaseCSG_Union_Object's object into byte array
          * 
          * \param CBaseCSG_Union_Object csgobjectunion (CBaseCSG_Union_Object), BinaryCompress bcompress (BinaryCompress)
          * \return byte[] (byte[])
          * \exception Exception Thrown exception
		  */
        public static byte[] SerializeCSGObject(CBaseCSG_Union_Object csgobjectunion, BinaryCompress bcompress)
        {
            // Any value other than GZipStream or ProtoBuf leaves compress false, so the
            // uncompressed image is returned.
            bool compress = false;
            if (bcompress == BinaryCompress.GZipStream)
                compress = true;
            else if (bcompress == BinaryCompress.ProtoBuf)
                throw new NotSupportedException();

            byte[] picture = null;
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                // The header has to come before the formatter payload, because
                // DeserializeCSGObject reads exactly 8 bytes (4 for Major, 4 for Minor) before
                // calling Deserialize, so the payload starts at offset 8.
                byte[] int_help = BitConverter.GetBytes(csgobjectunion.Major);
                memoryStream.Write(int_help, 0, int_help.Length);
                int_help = BitConverter.GetBytes(csgobjectunion.Minor);
                memoryStream.Write(int_help, 0, int_help.Length);
             
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(memoryStream, csgobjectunion);

                //copy stream to byte array
                picture = new byte[Convert.ToInt32(memoryStream.Length)];
                // ToArray returns the whole stream content, so the array holds the 8-byte header
                // followed by the payload.
                picture = memoryStream.ToArray();

                //Binary compress
                if (compress)
                {
                    using (MemoryStream newmemoryStream = new MemoryStream())
                    {
                        // The leaveOpen argument is true so newmemoryStream stays usable after the
                        // GZipStream is disposed. Disposing the GZipStream flushes the remaining
                        // compressed bytes, which is why the length is read only after this block
                        // ends.
                        using (System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(
                            newmemoryStream, System.IO.Compression.CompressionMode.Compress, true))
                        {
                            gzipStream.Write(picture, 0, picture.Length);
                        }
                        picture = new byte[Convert.ToInt32(newmemoryStream.Length)];
                        // Writing left the position at the end, so it must go back to 0 or Read
                        // would copy nothing.
                        newmemoryStream.Position = 0;
                        newmemoryStream.Read(picture, 0, Convert.ToInt32(newmemoryStream.Length));
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException SerializationException)
            {
                // Both handlers use the same message and keep the original exception as the inner
                // exception.
                throw new CSGObjectSerializationException("Exception by serialization CBaseCSG_Union_Object class into byte array (function SerializeCSGObject())", SerializationException);
            }
            catch (System.Exception ex)
            {
                throw new CSGObjectSerializationException("Exception by serialization CBaseCSG_Union_Object class into byte array (function SerializeCSGObject())", ex);
            }
            finally
            {
                memoryStream.Close();
            }
            return picture;
        }

        /*!
          * \brief Deserialization CBaseCSG_Union_Object type from byte array (BIM PLUS App).
         * 
         * Deserialization CBaseCSG_Union_Object from byte array
         * 
         * \param byte[] picture (byte[]), BinaryCompress compress (BinaryCompress)
         * \return CBaseCSG_Union_Object (CBaseCSG_Union_Object)
         * \exception Exception Thrown exception
		 */
        public static CBaseCSG_Union_Object DeserializeCSGObject(byte[] picture, BinaryCompress compress)
        {
            // Any value other than GZipStream or ProtoBuf treats picture as uncompressed.
            bool uncompress = false;
            if (compress == BinaryCompress.GZipStream)
                uncompress = true;
            else if (compress == BinaryCompress.ProtoBuf)
                throw new NotSupportedException();

            // Type resolution during Deserialize goes through StoredGeometryBinder, which is
            // constructed with this class's assembly.
            BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new StoredGeometryBinder(typeof(CSGObjectSerialization).Assembly) };
            MemoryStream stream = null;
            CBaseCSG_Union_Object csgobjectunion = null;
            try
            {
                if (uncompress)
                {
                    // The data is decompressed twice: the first pass only counts bytes to size the
                    // buffer, and the second pass fills it. The second pass needs a fresh
                    // MemoryStream over picture because the first GZipStream has already consumed
                    // its input.
                    int uncompressedLength = 0;
                    using (MemoryStream helpStream = new MemoryStream(picture))
                    {
                        using (System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(
                            helpStream, System.IO.Compression.CompressionMode.Decompress, true))
                        {
                            uncompressedLength = StreamLength(gzipStream);
                        }
                    }
                    // When decompression yields zero bytes, stream stays null, the header and
                    // deserialization step is skipped, and the method returns null.
                    if (uncompressedLength > 0)
                    {
                        byte[] uncompressPicture;
                        using (MemoryStream memoryStream = new MemoryStream(picture))
                        {
                            using (System.IO.Compression.GZipStream gzipStream = new System.IO.Compression.GZipStream(
                                memoryStream, System.IO.Compression.CompressionMode.Decompress, true))
                            {
                                uncompressPicture = new byte[uncompressedLength];
                                int readTotal = 0;
                                int readOut;
                                // Read may return fewer bytes than requested, so the loop
                                // continues until the buffer is full or Read returns 0; for
                                // example, 2500 bytes may arrive as 1000, 1000 and 500.
                                while (readTotal < uncompressedLength && (readOut = gzipStream.Read(uncompressPicture, readTotal, uncompressedLength - readTotal)) > 0)
                                    readTotal += readOut;
                            }
                        }
                        stream = new MemoryStream(uncompressPicture);
                    }

                }
                else
                {
                    stream = new MemoryStream(picture);                }

                if (stream != null)
                {
                    // The same 4-byte buffer is reused: the first read gives Major and the second
                    // gives Minor.
                    byte[] _major_minor = new byte[4];
                    stream.Read(_major_minor, 0, 4);
                    int major = BitConverter.ToInt32(_major_minor, 0);
                    stream.Read(_major_minor, 0, 4);
                    int minor = BitConverter.ToInt32(_major_minor, 0);

                    // Only the header pair 1 and 1 is deserialized. Any other pair, such as Major
                    // 1 with Minor 2, closes the stream and returns null.
                    if(major == 1  && minor == 1)
                        csgobjectunion = (CBaseCSG_Union_Object)binaryFormatter.Deserialize(stream);
                    else
                    {
                        stream.Close();
                        return null;
                    }

                    // Copies the header values read from the bytes onto the deserialized object.
                    csgobjectunion.SetMinorMajor(minor, major);
                }
            }
            catch (System.Runtime.Serialization.SerializationException SerializationException)
            {
                throw new CSGObjectSerializationException("Exception by deserialization CBaseCSG_Union_Object class from byte array (function DeserializeCSGObject())", SerializationException);
            }
            catch (System.Exception ex)
            {
                throw new CSGObjectSerializationException("Exception by deserialization CBaseCSG_Union_Object class from byte array (function DeserializeCSGObject())", ex);
            }
            finally
            {
                // The stream is null when the decompressed length was zero, or when the error
                // occurred before it was created.
                if (stream != null)
                    stream.Close();
            }

            return csgobjectunion;
        }
        #endregion
        #region private functions
        /// <summary>
        /// Counts the decompressed bytes by reading the GZip stream to its end in 1000-byte chunks;
        /// for example, reads of 1000, 1000, 500 and 0 give 2500. The stream is consumed, so
        /// callers must open a new one to read the data.
        /// </summary>
        private static int StreamLength(System.IO.Compression.GZipStream stream)
        {
            try
            {
                int streamLength = 0;
                byte[] helpStream = new byte[1000];
                // Rewinding happens only when the stream supports seeking; otherwise counting
                // starts from the current position.
                if (stream.CanSeek)
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                int readOut;
                do
                {
                    readOut = stream.Read(helpStream, 0, 1000);
                    streamLength += readOut;
                } while (readOut != 0);
                return streamLength;
            }
            catch (System.Exception ex)
            {
                throw new CSGObjectSerializationException("Exception by stream length calculation (function StreamLength())", ex);
            }
        }
        #endregion
        #region exceptions definition
        /// <summary>
        /// Wraps failures from serialization, deserialization and length counting. The
        /// NotSupportedException for ProtoBuf is thrown before any try block, so it is not wrapped.
        /// </summary>
        public class CSGObjectSerializationException : Exception
        {
            public CSGObjectSerializationException() { }
            public CSGObjectSerializationException(string info) : base(info) { }
            public CSGObjectSerializationException(string info, Exception ex) : base(info, ex) { }
        }
        #endregion
    }
}
