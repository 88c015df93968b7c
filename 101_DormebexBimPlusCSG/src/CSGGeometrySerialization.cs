/*
 * Turns CCSG_Geometry and CCSG_ParametrizedGeometry objects into gzip-compressed byte arrays and
 * back. Serializing writes the object's Major and Minor values first, then the BinaryFormatter
 * object graph, and compresses the whole buffer in one piece. Deserializing runs two decompression
 * passes: StreamLength first counts the decompressed bytes, then a second pass fills a buffer of
 * exactly that size. The two leading 4-byte version values are read back, and the graph is
 * deserialized through a StoredGeometryBinder only when both are 1. Every failure comes out as the
 * nested CSGGeometrySerializationException, with the cause kept as its inner exception.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using Dormebex.NUtilLibrary;

namespace Dormebex.BimPlus.CSG
{
  public class CSGGeometrySerialization
  {
    /// <summary>
    /// Shared by all four conversions and by StreamLength, so callers can catch one type for any
    /// failure here.
    /// </summary>
    public class CSGGeometrySerializationException : Exception
    {
      public CSGGeometrySerializationException() : base() { }
      public CSGGeometrySerializationException(string info) : base(info) { }
      public CSGGeometrySerializationException(string info, Exception ex) : base(info, ex) { }
    }
    /// <summary>
    /// CSG Geometry Serialisierung
    /// </summary>
    /// <param name="csggeomattr"></param>
    /// <returns></returns>
    public static Byte[] SerializeCSGGeometry(CCSG_Geometry csggeomattr)
    {
      Byte[] uncompressed_attrib = null;
      MemoryStream memstream = new MemoryStream();
      try
      {
        // The header order is major then minor, and the deserializers read it back in that same
        // order. Changing the order or the width of these values breaks the version check there.
        Byte[] major = System.BitConverter.GetBytes(csggeomattr.Major);
        memstream.Write(major, 0, major.Length);
        Byte[] minor = System.BitConverter.GetBytes(csggeomattr.Minor);
        memstream.Write(minor, 0, minor.Length);
        // The formatter writes the object graph right after the header, so the uncompressed buffer
        // is header followed by payload.
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(memstream, csggeomattr);
        uncompressed_attrib = new Byte[Convert.ToInt32(memstream.Length)];
        // ToArray returns everything written to the stream, whatever its Position, so the header
        // is included.
        uncompressed_attrib = memstream.ToArray();

        Byte[] picture = null;
        using (MemoryStream output = new MemoryStream())
        {
          // leaveOpen is true, so disposing the GZipStream at the end of this block writes the
          // gzip trailer while output stays readable. If output were read inside this block, the
          // compressed data would be incomplete.
          using (GZipStream zipStream = new GZipStream(output, CompressionMode.Compress, true))
          {
            zipStream.Write(uncompressed_attrib, 0, uncompressed_attrib.Length);
          }
          picture = new Byte[Convert.ToInt32(output.Length)];
          // Writing left output's Position at its end, so it is rewound before the compressed
          // bytes are copied into picture.
          output.Position = 0;
          output.Read(picture, 0, Convert.ToInt32(output.Length));
        }
        return picture;
      }
      catch (System.Runtime.Serialization.SerializationException ex)
      {
        throw new CSGGeometrySerializationException("Exception by serialization CCSG_Geometry class into byte array (function SerializeCSGGeometry())", ex);
      }
      catch (Exception ex)
      {
        // Serialization errors and all other exceptions get the same message; only the inner
        // exception tells them apart.
        throw new CSGGeometrySerializationException("Exception by serialization CCSG_Geometry class into byte array (function SerializeCSGGeometry())", ex);
      }
      finally
      {
        // Runs on both success and failure, so the header and payload buffer is always closed.
        memstream.Close();
      }
    }

    public static CCSG_Geometry DeserializeCSGGeometry(Byte[] picture)
    {
      // The binder, built with this assembly, decides how the type names stored in the stream are
      // resolved to types during Deserialize.
      BinaryFormatter formatter = new BinaryFormatter { Binder = new StoredGeometryBinder(typeof(CSGGeometrySerialization).Assembly) };
      MemoryStream memstream = null;
      CCSG_Geometry csggeomattr = null;
      try
      {
        // Uncompress the byte array
        Int32 StreamLen = 0;
        using (MemoryStream input = new MemoryStream(picture))
        {
          using (GZipStream zipStream = new GZipStream(input, CompressionMode.Decompress, true))
          {
            // Streamlänge bestimmen
            StreamLen = StreamLength(zipStream);
          }
        }
        // When the data decompresses to zero bytes, memstream stays null and the method returns
        // null.
        if (StreamLen > 0)
        {
          Byte[] uncompressed;
          using (MemoryStream input = new MemoryStream(picture))
          {
            using (GZipStream zipStream = new GZipStream(input, CompressionMode.Decompress, true))
            {
              // Decompress
              uncompressed = new Byte[StreamLen];
              int offset = 0;
              // Read may return fewer bytes than asked for, so the loop continues until the buffer
              // is full. A zero-length read ends it early.
              while (offset < StreamLen)
              {
                int read = zipStream.Read(uncompressed, offset, StreamLen - offset);
                if (read == 0)
                  break;
                offset += read;
              }
            }
          }
          memstream = new MemoryStream(uncompressed);
        }
        if (memstream != null)
        {
          // Reads back the header written by SerializeCSGGeometry: the first 4 bytes are major,
          // the next 4 are minor, both decoded by BitConverter.
          Byte[] Zahl = new Byte[4];
          memstream.Read(Zahl, 0, 4);
          Int32 major = System.BitConverter.ToInt32(Zahl, 0);
          memstream.Read(Zahl, 0, 4);
          Int32 minor = System.BitConverter.ToInt32(Zahl, 0);
          // Only a 1.1 header leads to deserialization. The attribute list is then sorted, so
          // callers get it in sorted order.
          if (major == 1 && minor == 1)
          {
            csggeomattr = (CCSG_Geometry)formatter.Deserialize(memstream);
            csggeomattr.CSG_GeomAttributes.Sort();
          }
          // Copies the version read from the header onto the returned object.
          csggeomattr.SetMinorMajor(minor, major);
        }
        return csggeomattr;
      }
      catch (System.Runtime.Serialization.SerializationException ex)
      {
        throw new CSGGeometrySerializationException("Exception by deserialization CCSG_Geometry class from byte array (function DeserializeCSGObject())", ex);
      }
      catch (Exception ex)
      {
        throw new CSGGeometrySerializationException("Exception by deserialization CCSG_Geometry class from byte array (function DeserializeCSGObject())", ex);
      }
      finally
      {
        if (memstream != null)
          memstream.Close();
      }
    }


    /// <summary>
    /// CSG parametrized geometry serialization
    /// </summary>
    /// <param name="csggeomattr"></param>
    /// <returns></returns>
    public static Byte[] SerializeCSGParamGeometry(CCSG_ParametrizedGeometry csggeomattr)
    {
      Byte[] uncompressed_attrib = null;
      MemoryStream memstream = new MemoryStream();
      try
      {
        Byte[] major = System.BitConverter.GetBytes(csggeomattr.Major);
        memstream.Write(major, 0, major.Length);
        Byte[] minor = System.BitConverter.GetBytes(csggeomattr.Minor);
        memstream.Write(minor, 0, minor.Length);
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(memstream, csggeomattr);
        uncompressed_attrib = new Byte[Convert.ToInt32(memstream.Length)];
        uncompressed_attrib = memstream.ToArray();

        Byte[] picture = null;
        using (MemoryStream output = new MemoryStream())
        {
          using (GZipStream zipStream = new GZipStream(output, CompressionMode.Compress, true))
          {
            zipStream.Write(uncompressed_attrib, 0, uncompressed_attrib.Length);
          }
          picture = new Byte[Convert.ToInt32(output.Length)];
          output.Position = 0;
          output.Read(picture, 0, Convert.ToInt32(output.Length));
        }
        return picture;
      }
      catch (System.Runtime.Serialization.SerializationException ex)
      {
        throw new CSGGeometrySerializationException("Exception by serialization CCSG_ParametrizedGeometry class into byte array (function SerializeCSGParamGeometry())", ex);
      }
      catch (Exception ex)
      {
        throw new CSGGeometrySerializationException("Exception by serialization CCSG_ParametrizedGeometry class into byte array (function SerializeCSGParamGeometry())", ex);
      }
      finally
      {
        memstream.Close();
      }
    }

    /// <summary>
    /// Works the same way as DeserializeCSGGeometry: a counting pass, then a sized decompression,
    /// then the 1.1 header check. The payload is cast to CCSG_ParametrizedGeometry and its
    /// CSG_ParametrizedGeomAttributes list is sorted.
    /// </summary>
    public static CCSG_ParametrizedGeometry DeserializeParamCSGGeometry(Byte[] picture)
    {
      // Uses the same binder setup as the plain geometry path, so type resolution is the same for
      // both kinds.
      BinaryFormatter formatter = new BinaryFormatter { Binder = new StoredGeometryBinder(typeof(CSGGeometrySerialization).Assembly) };
      MemoryStream memstream = null;
      CCSG_ParametrizedGeometry csggeomattr = null;
      try
      {
        Int32 StreamLen = 0;
        using (MemoryStream input = new MemoryStream(picture))
        {
          using (GZipStream zipStream = new GZipStream(input, CompressionMode.Decompress, true))
          {
            // This pass consumes the gzip stream only to find out how many bytes the buffer below
            // needs.
            StreamLen = StreamLength(zipStream);
          }
        }
        if (StreamLen > 0)
        {
          Byte[] uncompressed;
          using (MemoryStream input = new MemoryStream(picture))
          {
            using (GZipStream zipStream = new GZipStream(input, CompressionMode.Decompress, true))
            {
              uncompressed = new Byte[StreamLen];
              int offset = 0;
              while (offset < StreamLen)
              {
                int read = zipStream.Read(uncompressed, offset, StreamLen - offset);
                if (read == 0)
                  break;
                offset += read;
              }
            }
          }
          memstream = new MemoryStream(uncompressed);
        }
        if (memstream != null)
        {
          Byte[] Zahl = new Byte[4];
          memstream.Read(Zahl, 0, 4);
          Int32 major = System.BitConverter.ToInt32(Zahl, 0);
          memstream.Read(Zahl, 0, 4);
          Int32 minor = System.BitConverter.ToInt32(Zahl, 0);
          // Same 1.1 gate as the plain geometry path. Other header values skip deserialization.
          if (major == 1 && minor == 1)
          {
            csggeomattr = (CCSG_ParametrizedGeometry)formatter.Deserialize(memstream);
            csggeomattr.CSG_ParametrizedGeomAttributes.Sort();
          }
          csggeomattr.SetMinorMajor(minor, major);
        }
        return csggeomattr;
      }
      catch (System.Runtime.Serialization.SerializationException ex)
      {
        throw new CSGGeometrySerializationException("Exception by deserialization CCSG_ParametrizedGeometry class from byte array (function DeserializeCSGObject())", ex);
      }
      catch (Exception ex)
      {
        throw new CSGGeometrySerializationException("Exception by deserialization CCSG_ParametrizedGeometry class from byte array (function DeserializeCSGObject())", ex);
      }
      finally
      {
        if (memstream != null)
          memstream.Close();
      }
    }


    /// <summary>
    /// Counts decompressed bytes by reading 1000-byte chunks until Read returns 0. For example,
    /// 2500 bytes read as 1000 + 1000 + 500 + 0 and give 2500. The stream is used up afterwards and
    /// can't be reused.
    /// </summary>
    static Int32 StreamLength(GZipStream stream)
    {
      try
      {
        int stuffread = 0;
        byte[] buff = new byte[1000];
        // GZipStream reports CanSeek as false, so this rewind is skipped and counting starts from
        // the stream's current position.
        if (stream.CanSeek)
          stream.Seek(0, SeekOrigin.Begin);

        while (true)
        {
          int retval = stream.Read(buff, 0, 1000);
          stuffread += retval;
          if (retval == 0)
            return stuffread;
        }
      }
      catch (Exception ex)
      {
        throw new CSGGeometrySerializationException("Exception by stream length calculation (function StreamLength())", ex);
      }

   }
  }
}
