using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EsaHost;

// The halves of the wrappers that the native glue held: they reach the host application that loads this module
// (its data servers, the active project's selection and its 3D view) in the host's own process.

internal partial class Module1
{
    /// <summary>Frees a block of the native heap (the marshalling helpers' buffers).</summary>
    internal unsafe static void ReleaseHeapBlock(void* p0) => System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p0);
}

/// <summary>A data server of the host, reached by its handle.</summary>
internal struct IEP_DsHandler
{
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

        /// <summary>The settings of the active project's data server, disconnected when no project is open.</summary>
        public static BimPlusSettingsModel GetSetting() =>
            Read(EsaApplication.ActiveProject?.DataServer) ?? new BimPlusSettingsModel();

        public static bool SetSetting(BimPlusSettingsModel setting) =>
            Write(EsaApplication.ActiveProject?.DataServer, setting);

        /// <summary>Id of the BIM+ project the active model is connected to; Guid.Empty when none.</summary>
        public static Guid GetProjectId() => GetSetting().ProjectId;

        /// <summary>Id of the BIM+ model the active model is connected to; Guid.Empty when none.</summary>
        public static Guid GetModelId() => GetSetting().ModelId;

        private unsafe static BimPlusSettingsModel GetSettingForDataServerInternal(IEP_DsHandler* pDs) =>
            Read(EsaDataServer.FromHandle((ulong)pDs)) ?? new BimPlusSettingsModel();

        private unsafe static bool SetSettingForDataServerInternal(IEP_DsHandler* pDs, BimPlusSettingsModel setting) =>
            Write(EsaDataServer.FromHandle((ulong)pDs), setting);

        /// <summary>Null for a missing data server; a data server with no settings stored is disconnected.</summary>
        private static BimPlusSettingsModel Read(EsaDataServer dataServer)
        {
            if (dataServer == null)
                return null;
            var model = new BimPlusSettingsModel();
            lock (dataServer.Settings)
                foreach (var property in typeof(BimPlusSettingsModel).GetProperties())
                    if (dataServer.Settings.TryGetValue(c_prefix + property.Name, out string value))
                        property.SetValue(model, property.PropertyType == typeof(Guid) ? Guid.Parse(value) : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            return model;
        }

        private static bool Write(EsaDataServer dataServer, BimPlusSettingsModel setting)
        {
            if (dataServer == null || setting == null)
                return false;
            lock (dataServer.Settings)
                foreach (var property in typeof(BimPlusSettingsModel).GetProperties())
                    dataServer.Settings[c_prefix + property.Name] = Convert.ToString(property.GetValue(setting), CultureInfo.InvariantCulture);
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
