/*
 * Exposes functions exported by a native library through P/Invoke, each behind a public instance
 * method that forwards its arguments unchanged. Streams cross the boundary as COM IStream
 * interfaces, and because every import sets PreserveSig = false, a failing HRESULT from the native
 * side is raised as a .NET exception instead of being returned. The wrappers keep no state of
 * their own, so any order the native functions expect between calls, such as between the output
 * functions, is left to the caller. create only checks for the library file on disk; it does not
 * load it.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace WELBENEX.Tools
{
    /// <summary>
    /// Holds no fields, so instances are interchangeable and each call goes straight to the native
    /// export.
    /// </summary>
    public class Encryptor
    {
        // Crypto dll filename
        private const string CRYPTO_DLL_FILENAME = "EP_XmlCheck.dll";

        //
        //  Creating output
        //
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "PrepareOutput",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
        PrepareOutput(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);
        /// <summary>
        /// Takes an input stream and an output stream; both are passed as interface pointers with
        /// no copying on the managed side.
        /// </summary>
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "AddToOutput",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            AddToOutput(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pInStream,
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "CloseOutput",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            CloseOutput(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);

        // streams operations
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "CloseStream",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
             CloseStream(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "DestroyStream",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            DestroyStream(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);

        /// <summary>
        /// The native function fills the out parameter with a new stream interface; on a failing
        /// HRESULT an exception is thrown instead.
        /// </summary>
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "CreateStreamInMemory",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            CreateStreamInMemory(
            [MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream
                                            ppOutStream);
        /// <summary>
        /// The path is marshalled as a null-terminated UTF-16 string.
        /// </summary>
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "CreateStreamFile",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            CreateStreamFile(
            [MarshalAs(UnmanagedType.LPWStr)] String pbsFilePath,
            [MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream
                                        ppOutStream);
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "OpenStreamFile",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            OpenStreamFile(
            [MarshalAs(UnmanagedType.LPWStr)] String pbsFilePath,
            [MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream
                                            ppOutStream);

        /// <summary>
        /// Both streams are handed over as given; any read or write positions are whatever the
        /// caller left them at.
        /// </summary>
        [DllImport(CRYPTO_DLL_FILENAME,
            EntryPoint = "CopyStream",
            CallingConvention = CallingConvention.StdCall,
            PreserveSig = false)]
        private static extern void
            CopyStream(
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pInStream,
            [MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream);

        // ************************************
        //  encryptor and decryptor operations
        // ************************************

        /// <summary>
        /// <para>Creation</para>
        /// <para> Verify if the Crypto dll is present</para>
        /// </summary>
        public bool create(String _dllPath)
        {
            // Builds the full library path from the folder, e.g. "C:\libs" or "C:\libs\" both give
            // "C:\libs\EP_XmlCheck.dll"; a null folder throws at EndsWith.
            String path = _dllPath;
            // An empty folder yields "\EP_XmlCheck.dll", which is checked relative to the current
            // drive's root.
            if (!_dllPath.EndsWith("\\"))
            {
                path += "\\";
            }
            path += CRYPTO_DLL_FILENAME;
            // Only presence is tested; the DllImport attributes name the library by file name
            // alone, so which copy is loaded on first call is decided by the loader's search, not
            // by this path.
            if (!File.Exists(path))
            {
                // Logger trace
                Logger.LogDefs.logger.Error("Unable to find " + path +
                        "\nPlease copy dll into this folder !");
                // The failure is logged before returning so the missing path appears in the log.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Creation de l'output
        /// </summary>
        public void prepareOutput(System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            // Any native failure surfaces here as an exception from the extern call.
            PrepareOutput(pOutStream);
        }
        public void addToOutput(System.Runtime.InteropServices.ComTypes.IStream pInStream, 
                                System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            AddToOutput(pInStream, pOutStream);
        }

        public void closeOutput(System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            CloseOutput(pOutStream);
        }

        /// <summary>
        /// Stream operations
        /// </summary>
        public void closeStream([MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            CloseStream(pOutStream);
        }
        public void destroyStream([MarshalAs(UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            DestroyStream(pOutStream);
        }
        /// <summary>
        /// The out parameter is forwarded directly so the caller receives the interface the native
        /// side created.
        /// </summary>
        public void createStreamInMemory([MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream ppOutStream)
        {
            CreateStreamInMemory(out ppOutStream);
        }
        public void createStreamFile(String pbsFilePath, [MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream ppOutStream)
        {
            CreateStreamFile(pbsFilePath, out ppOutStream);
            
        }
        /// <summary>
        /// Same marshalling as createStreamFile; the native side decides whether the file must
        /// already exist.
        /// </summary>
        public void openStreamFile(String pbsFilePath, [MarshalAs(UnmanagedType.Interface)] out System.Runtime.InteropServices.ComTypes.IStream ppOutStream)
        {
            OpenStreamFile(pbsFilePath, out ppOutStream);
        }
        public void copyStream(System.Runtime.InteropServices.ComTypes.IStream pInStream, System.Runtime.InteropServices.ComTypes.IStream pOutStream)
        {
            CopyStream(pInStream, pOutStream);
        }
    }
}
