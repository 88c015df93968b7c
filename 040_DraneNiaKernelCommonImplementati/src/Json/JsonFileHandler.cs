using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using Newtonsoft.Json;
using DraneNia.Kernel.Common.Contracts.Json;

namespace DraneNia.Kernel.Common.Implementation.Json
{
    using System.IO;

    /// <summary>
    /// The json file handler.
    /// </summary>
    internal sealed class JsonFileHandler<TInputOutClass> : IJsonFileHandler<TInputOutClass>
        where TInputOutClass : class, new()
    {
        /// <summary>
        /// The json handler.
        /// </summary>
        private readonly IEasyJsonMaker<TInputOutClass> jsonHandler;

        /// <summary>
        /// Gets name of json file.
        /// </summary>
        public string JsonFileName { get; private set; }

        /// <summary>
        /// The exchange result.
        /// </summary>
        private TInputOutClass exchangeResult = new TInputOutClass();

        /// <summary>
        /// The working directory.
        /// </summary>
        private string workingDirectory;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonFileHandler{TInputOutClass}"/> class.
        /// </summary>
        /// <param name="jsonHandler">
        /// The json handler.
        /// </param>
        public JsonFileHandler(IEasyJsonMaker<TInputOutClass> jsonHandler)
        {
            this.jsonHandler = jsonHandler;
        }

        /// <inheritdoc />
        public void SetWorkingDirectory(string userWorkingDirectory, string fileName)
        {
            SetWorkingDirectory(userWorkingDirectory, fileName, true);
        }

        /// <inheritdoc />
        public void SetWorkingDirectoryWithoutJsonRead(string userWorkingDirectory, string fileName)
        {
            SetWorkingDirectory(userWorkingDirectory, fileName, false);
        }

        /// <summary>
        /// The set working directory.
        /// </summary>
        /// <param name="userWorkingDirectory">
        /// The user working directory.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="readJson">
        /// The read json.
        /// </param>
        private void SetWorkingDirectory(string userWorkingDirectory, string fileName, bool readJson)
        {
            // Order matters. CheckInput sets the name and folder that GetFileFullPath needs, and
            // the data is reset to a fresh default before any read.
            CheckInput(userWorkingDirectory, fileName);
            exchangeResult = new TInputOutClass();
            var jsonFileFullPath = GetFileFullPath();
            // If the file exists, it is read only when readJson is true. Otherwise the fresh
            // default stays in memory and the file is left untouched.
            if (File.Exists(Path.Combine(jsonFileFullPath)))
            {
                if (readJson == true)
                {
                    exchangeResult = this.jsonHandler.ReadJson(jsonFileFullPath);
                }
            }
            else
            {
                // A missing file is created at once from the default object, so the path always
                // holds a file after setup.
                WriteJson();
            }
        }

        /// <summary>
        /// The check input.
        /// </summary>
        /// <param name="userWorkingDirectory">
        /// The user working directory.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        private void CheckInput(string userWorkingDirectory, string fileName)
        {
            // The name is stored before the folder is checked. If the folder check throws, the new
            // name remains set alongside the previous folder.
            this.JsonFileName = fileName.IsNotNullOrWhiteSpace(nameof(fileName));
            this.workingDirectory = userWorkingDirectory.IsExistingDirectory(nameof(userWorkingDirectory));
        }

        /// <summary>
        /// Gets json.
        /// </summary>
        public TInputOutClass Data
        {
            // Returns the live object. Edits made through it reach the file only on a later
            // WriteJson or Data assignment.
            get
            {
                return this.exchangeResult;
            }
            // Assigning replaces the data and writes the file at once. Null is rejected before
            // anything changes.
            set
            {
                this.SetSetting(value);
            }
        }

        /// <inheritdoc />
        public void WriteJson()
        {
            // Always writes the in-memory data to the current path, replacing the file.
            this.jsonHandler.WriteJson(this.GetFileFullPath(), this.exchangeResult);
        }

        /// <inheritdoc />
        public string GetFileFullPath()
        {
            // The folder is checked again on every call, so it must still exist when the path is
            // built.
            this.workingDirectory.IsExistingDirectory(nameof(this.workingDirectory));
            return Path.Combine(this.workingDirectory, this.JsonFileName);
        }

        /// <inheritdoc />
        public string GetJsonString(TInputOutClass data = null)
        {
            // With no argument the current Data is serialized. The file is not read again.
            return this.jsonHandler.GetJsonString(data ?? this.Data);
        }

        /// <summary>
        /// The set setting.
        /// </summary>
        /// <param name="setting">
        /// The setting.
        /// </param>
        private void SetSetting(TInputOutClass setting)
        {
            this.exchangeResult = setting.IsNotNull(nameof(setting));
            this.WriteJson();
        }
    }
}
