/*
 * Holds one BimPlus connection setting in memory and mirrors it to BimPlusConnectionSetting.json
 * in a working directory. SetWorkingDirectory has to come first: it loads the file if it exists or
 * writes the defaults if it does not. GetSettingFileFullPath guards the directory on every call,
 * so WriteJson or the property setter fails the guard before a directory is set. Assigning the
 * property persists it at once.
 */
using System.IO;

using GarveNor.CodeContracts;

using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus
{
    internal sealed class BimPlusConnectionSettingHelper : IBimPlusConnectionSettingHelper
    {
        private string workingDirectory;
        private readonly IEasyJsonMaker<BimPlusConnectionSetting> jsonHandler;
        /// <summary>
        /// Starts with defaults, so the getter returns a non-null object even before any directory
        /// is set.
        /// </summary>
        private BimPlusConnectionSetting bimPlusConnectionSetting = new BimPlusConnectionSetting();

        public BimPlusConnectionSettingHelper(IEasyJsonMaker<BimPlusConnectionSetting> jsonHandler)
        {
            this.jsonHandler = jsonHandler;
        }

        public void SetWorkingDirectory(string userWorkingDirectory)
        {
            workingDirectory = Guard.IsExistingDirectory(userWorkingDirectory, nameof(userWorkingDirectory));
            // Reset here so that settings loaded from an earlier directory do not carry over to a
            // new directory that has no file.
            bimPlusConnectionSetting = new BimPlusConnectionSetting();
            string settingFileFullPath = GetSettingFileFullPath();
            if (File.Exists(settingFileFullPath))
            {
                bimPlusConnectionSetting = jsonHandler.ReadJson(settingFileFullPath);
                return;
            }

            // With no file present, the fresh defaults are written, so the next call for this
            // directory reads them back.
            WriteJson();
        }

        public BimPlusConnectionSetting BimPlusConnectionSetting
        {
            get => bimPlusConnectionSetting;
            set => SetSetting(value);
        }

        public void WriteJson()
        {
            jsonHandler.WriteJson(GetSettingFileFullPath(), bimPlusConnectionSetting);
        }

        private void SetSetting(BimPlusConnectionSetting setting)
        {
            // The guard rejects null before either the field or the file changes.
            bimPlusConnectionSetting = Guard.IsNotNull(setting, nameof(setting));
            WriteJson();
        }

        public string GetSettingFileFullPath()
        {
            Guard.IsExistingDirectory(workingDirectory, nameof(workingDirectory));
            return Path.Combine(workingDirectory, GetJsonFileName());
        }

        private string GetJsonFileName()
        {
            return "BimPlusConnectionSetting.json";
        }
    }
}
