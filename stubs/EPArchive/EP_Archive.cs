// Stand-in for the host's native archive library EP_Archive.dll, which the archive reader (096) calls: the
// entry points that read the uncompressed part of a project file (.esa). The project file is read here as a zip
// archive, every entry being a file of that part. A reader is a token into a table of open archives.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

public static class EP_Archive
{
    private sealed class Reader
    {
        public ZipArchive Archive;
        public string LastError = string.Empty;
    }

    private static readonly Dictionary<long, Reader> s_readers = new Dictionary<long, Reader>();
    private static long s_nextToken;

    private static Reader Get(long token)
    {
        lock (s_readers)
            return s_readers.TryGetValue(token, out var reader) ? reader : null;
    }

    /// <summary>Opens the archive; a reader that failed keeps its error until it is closed.</summary>
    public static bool OpenEsaUncompressedPartArchive(string fileName, string esaTempFile, ref long readerToken)
    {
        var reader = new Reader();
        lock (s_readers)
            s_readers[readerToken = ++s_nextToken] = reader;
        try
        {
            reader.Archive = ZipFile.OpenRead(fileName);
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidDataException)
        {
            reader.LastError = e.Message;
            return false;
        }
    }

    public static bool CloseEsaUncompressedPartArchive(long readerToken)
    {
        var reader = Get(readerToken);
        if (reader == null)
            return false;
        reader.Archive?.Dispose();
        lock (s_readers)
            s_readers.Remove(readerToken);
        return true;
    }

    public static bool GetLastUncompressedPartArchiveError(long readerToken, StringBuilder lpString, uint nMaxCount)
    {
        var reader = Get(readerToken);
        if (reader == null || reader.LastError.Length == 0)
            return false;
        lpString.Clear().Append(reader.LastError, 0, Math.Min(reader.LastError.Length, (int)nMaxCount - 1));
        return true;
    }

    public static bool GetEsaUncompressedPartFileCount(long readerToken, ref uint fileCount)
    {
        var reader = Get(readerToken);
        if (reader?.Archive == null)
            return false;
        fileCount = (uint)reader.Archive.Entries.Count;
        return true;
    }

    public static bool GetEsaUncompressedPartFileName(long readerToken, uint fileIndex, StringBuilder lpString, uint nMaxCount)
    {
        var entry = Entry(readerToken, fileIndex);
        if (entry == null || entry.FullName.Length >= nMaxCount)
            return false;
        lpString.Clear().Append(entry.FullName);
        return true;
    }

    /// <summary>The content of a file in memory that FreeEsaUncompressedPartFileBuffer frees.</summary>
    public static bool GetEsaUncompressedPartFileBuffer(long readerToken, uint fileIndex, out IntPtr data, out ulong dataSize)
    {
        data = IntPtr.Zero;
        dataSize = 0;
        var entry = Entry(readerToken, fileIndex);
        if (entry == null)
            return false;
        var bytes = new MemoryStream();
        using (var stream = entry.Open())
            stream.CopyTo(bytes);
        data = Marshal.AllocHGlobal((int)bytes.Length);
        Marshal.Copy(bytes.ToArray(), 0, data, (int)bytes.Length);
        dataSize = (ulong)bytes.Length;
        return true;
    }

    public static bool FreeEsaUncompressedPartFileBuffer(long readerToken, IntPtr data)
    {
        Marshal.FreeHGlobal(data);
        return true;
    }

    private static ZipArchiveEntry Entry(long readerToken, uint fileIndex)
    {
        var reader = Get(readerToken);
        if (reader?.Archive == null)
            return null;
        if (fileIndex < reader.Archive.Entries.Count)
            return reader.Archive.Entries[(int)fileIndex];
        reader.LastError = "No file " + fileIndex + " in the archive.";
        return null;
    }
}
