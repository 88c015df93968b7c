using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System;

namespace DataModelConversion.ConversionUtils.Export
{
    /// <summary>
    /// Class used to carry exceptions that might occour during the export process.
    ///
    /// Also used to carry the object itself under export, which caused the exception.
    /// </summary>
    public class ExportTortetraToNordevanException
    {
        /// <summary>
        /// The actual exception, including message and call stack.
        /// </summary>
        public Exception? OriginalException { get; set; } = null;

        /// <summary>
        /// The object being exported, which caused the exception.
        /// NULL if it was not an object related exception.
        /// </summary>
        public INordevanObject? ExceptionObject { get; set; } = null;
    }
}
