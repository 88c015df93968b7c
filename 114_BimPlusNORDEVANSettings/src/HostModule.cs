using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataServer;
using EsaHost;

// The halves of the wrappers that the native glue held: they reach the host application that loads this module
// (its data servers, the active project's selection and its 3D view) in the host's own process.

internal partial class Module1
{
    /// <summary>Frees a block of the native heap (the marshalling helpers' buffers).</summary>
    internal unsafe static void ReleaseHeapBlock(void* p0) => System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p0);
}

/// <summary>The host's selection of the active project.</summary>
internal struct NORDEVANSelectWrapper
{
}

namespace BimPlusNORDEVANSettings
{
    public partial class BimPlusSettings
    {
        private const string c_prefix = "BimPlus.";

        /// <summary>
        /// Class of the data-server element that holds a model's BIM+ settings (one per data server), a member each
        /// of its properties.
        /// </summary>
        private static readonly Guid s_settingsClass = new Guid("5B1F0C2E-8D4A-4F7B-9E36-2C1A7D4B9E01");

        /// <summary>The settings of the active project's data server, disconnected when no project is open.</summary>
        public static BimPlusSettingsModel GetSetting() =>
            Read(EsaApplication.ActiveProject?.DataServer.Store) ?? new BimPlusSettingsModel();

        public static bool SetSetting(BimPlusSettingsModel setting) =>
            Write(EsaApplication.ActiveProject?.DataServer.Store, setting);

        /// <summary>Id of the BIM+ project the active model is connected to; Guid.Empty when none.</summary>
        public static Guid GetProjectId() => GetSetting().ProjectId;

        /// <summary>Id of the BIM+ model the active model is connected to; Guid.Empty when none.</summary>
        public static Guid GetModelId() => GetSetting().ModelId;

        private unsafe static BimPlusSettingsModel GetSettingForDataServerInternal(IEP_DsHandler* pDs) =>
            Read(DsServer.From(pDs)) ?? new BimPlusSettingsModel();

        private unsafe static bool SetSettingForDataServerInternal(IEP_DsHandler* pDs, BimPlusSettingsModel setting) =>
            Write(DsServer.From(pDs), setting);

        /// <summary>Null for a missing data server; a data server with no settings element is disconnected.</summary>
        private static BimPlusSettingsModel Read(DsServer dataServer)
        {
            if (dataServer == null)
                return null;
            var model = new BimPlusSettingsModel();
            lock (dataServer)
            {
                var element = dataServer.OfClass(s_settingsClass).FirstOrDefault();
                if (element != null)
                    foreach (var property in typeof(BimPlusSettingsModel).GetProperties())
                        if (element.HasProperty(property.Name))
                            property.SetValue(model, element.GetProperty(property.Name));
            }
            return model;
        }

        private static bool Write(DsServer dataServer, BimPlusSettingsModel setting)
        {
            if (dataServer == null || setting == null)
                return false;
            lock (dataServer)
            {
                var element = dataServer.OfClass(s_settingsClass).FirstOrDefault() ?? dataServer.Add(s_settingsClass, "BimPlusSettings");
                foreach (var property in typeof(BimPlusSettingsModel).GetProperties())
                    element.SetProperty(property.Name, property.GetValue(setting));
            }
            return true;
        }
    }
}

namespace SelectionWrapper
{
    public partial class SelectionWrapper
    {
        /// <summary>Selects the objects of the active project whose ids are given (as Guid or its text).</summary>
        public override bool SelectObject(ArrayList guids, bool clearSelection)
        {
            var project = EsaApplication.ActiveProject;
            if (project == null || guids == null)
                return false;
            var ids = guids.Cast<object>().Select(id => id is Guid guid ? guid : Guid.Parse(id.ToString())).ToList();
            lock (project.Selection)
            {
                if (clearSelection)
                    project.Selection.Clear();
                project.Selection.AddRange(ids.Where(id => project.Model.Any(o => o.Id == id) && !project.Selection.Contains(id)));
            }
            OnSelectChange();
            return true;
        }

        /// <summary>The ids of the selected objects of the active project, with the project's file.</summary>
        public override bool GetCurrentSelObject(ref ArrayList guids, ref string projectPath)
        {
            var project = EsaApplication.ActiveProject;
            if (project == null)
                return false;
            lock (project.Selection)
                guids = new ArrayList(project.Selection);
            projectPath = project.FilePath ?? string.Empty;
            return true;
        }

        /// <summary>The host here writes no IFC files.</summary>
        public override bool ExportSelectionToIFC(string ifcFilePath) => false;
    }
}

namespace ProjectViewWrapper
{
    public partial class ProjectViewWrapper
    {
        /// <summary>The host here draws no 3D view.</summary>
        public override bool CopyCurrentViewIntoClipboard() => false;
    }
}
