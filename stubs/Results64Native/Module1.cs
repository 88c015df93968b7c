// Stand-in for the host application's native results engine: the native half of Results64Bind
// (029_ExternalResultsAPI), i.e. the Module1 entry points and the opaque native structs it calls.
// It serves the results of one project folder from the plain text file results.txt (format in
// README.md). Native pointers are handle numbers into a table of managed objects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

public struct CEP_ResultsAPI { }
public struct CEP_FemResultsAPI { }
public struct CEP_ModelDocument { }
public struct CEP_BaseResultKey { }
public struct CEP_ResultKey { }
public struct CEP_FemResultKey { }
public struct CEP_ResultEntity { }
public struct CEP_Result { }
public struct CEP_LayerList { }
public struct CEP_ResultType { }
public struct CEP_DynamicResultType { }
public struct NativeResultTypeRef { }
public struct CCombiKey { }
public struct CEP_NameMap { }
public struct CEP_IdMap { }
public struct CEP_LoadCaseMap { }

internal sealed class ResultKeyData
{
    public int Location, Dimension, CoordSystem, ResultType, RibRecalculation, CaseType;
    public byte Magnitude;
    public uint EntityType, EntityId, CaseNumber, MacroId;
    public ResultKeyData Clone() => (ResultKeyData)MemberwiseClone();
    /// <summary>Results are stored per result type, entity and load case (case type 3).</summary>
    public (int, uint, uint, uint) StoreKey => (ResultType, EntityType, EntityId, CaseType == 3 ? CaseNumber : 0);
}

internal sealed class ResultData
{
    public ResultKeyData Key;
    public List<double[]> Rows = new List<double[]>();
    public double BeamLength;
    public double[] SectionPositions = Array.Empty<double>();
    public List<double[]> MeshElements = new List<double[]>();
}

internal sealed class ResultTypeData
{
    public int FemResultType, CalcVersion;
}

internal sealed class ResultsFolderData
{
    public readonly Dictionary<uint, string> Nodes = new(), Beams = new(), Slabs = new();
    public readonly Dictionary<string, uint> LoadCases = new();
    public readonly Dictionary<uint, (double Length, double[] Positions)> BeamSections = new();
    public readonly Dictionary<uint, List<double[]>> SlabMeshes = new();
    public readonly Dictionary<(int, uint, uint, uint), List<double[]>> Results = new();
    public readonly List<long> Handles = new();

    public static ResultsFolderData Read(string path)
    {
        var data = new ResultsFolderData();
        foreach (var line in File.ReadLines(path))
        {
            var f = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0)
                continue;
            double D(int i) => double.Parse(f[i], CultureInfo.InvariantCulture);
            uint U(int i) => uint.Parse(f[i], CultureInfo.InvariantCulture);
            switch (f[0])
            {
                case "node": data.Nodes[U(1)] = f[2]; break;
                case "slab": data.Slabs[U(1)] = f[2]; break;
                case "loadcase": data.LoadCases[f[2]] = U(1); break;
                case "beam":
                    data.Beams[U(1)] = f[2];
                    data.BeamSections[U(1)] = (D(3), f.Skip(4).Select((_, i) => D(i + 4)).ToArray());
                    break;
                case "element":
                    if (!data.SlabMeshes.TryGetValue(U(1), out var mesh))
                        data.SlabMeshes[U(1)] = mesh = new List<double[]>();
                    mesh.Add(new[] { D(2), D(3), D(4) });
                    break;
                case "result":
                    var key = ((int)U(1), U(2), U(3), U(4));
                    if (!data.Results.TryGetValue(key, out var rows))
                        data.Results[key] = rows = new List<double[]>();
                    rows.Add(f.Skip(5).Select((_, i) => D(i + 5)).ToArray());
                    break;
                default:
                    throw new InvalidDataException("Unknown record '" + f[0] + "' in " + path);
            }
        }
        return data;
    }
}

internal sealed class ResultsApiData
{
    public ResultsFolderData Folder;
    public long NodeNames, BeamNames, SlabNames, NodeIds, LoadCases;
}

public static unsafe class Module1
{
    private static readonly ConcurrentDictionary<long, object> s_objects = new();
    private static long s_nextHandle;

    private static void* Add(object value)
    {
        long handle = Interlocked.Increment(ref s_nextHandle);
        s_objects[handle] = value;
        return (void*)handle;
    }

    private static T Get<T>(void* handle) => (T)s_objects[(long)handle];

    private static ResultKeyData Key(void* key) => Get<ResultKeyData>(key);

    private static ResultData Result(CEP_Result* result) => Get<ResultData>(result);

    private static ResultsFolderData Folder(void* api) =>
        Get<ResultsApiData>(api).Folder ?? throw new InvalidOperationException("Results API is not initialised.");

    /// <summary>Frees one handle; the object behind it stays alive while other handles refer to it.</summary>
    public static void Release(void* handle) => s_objects.TryRemove((long)handle, out _);

    // Native value constructors: zero the storage.
    public static void ConstructNativeValue8(void* self) => new Span<byte>(self, 8).Clear();
    public static void ConstructNativeValueSmall(void* self) => new Span<byte>(self, 8).Clear();
    public static void ConstructNativeValue32(void* self) => new Span<byte>(self, 32).Clear();

    // Result types.
    public static NativeResultTypeRef* CreateResultTypeRef(CEP_ResultType* type) => (NativeResultTypeRef*)Add((long)type);
    public static CEP_ResultType* GetResultTypeFromRef(NativeResultTypeRef* typeRef) => (CEP_ResultType*)Get<long>(typeRef);
    public static void* ReleaseResultTypeRef(NativeResultTypeRef* typeRef, uint flags) { Release(typeRef); return typeRef; }
    public static bool AreResultValuesOnlyDoubles(CEP_ResultType* type) => true;
    public static void SetCalcVersion(CEP_DynamicResultType* type, int calcVersion) => Get<ResultTypeData>(type).CalcVersion = calcVersion;
    public static void* ReleaseCombiKey(CCombiKey* combiKey, uint flags) { Release(combiKey); return combiKey; }

    // Result keys.
    public static CEP_ResultKey* CreateResultKey() => (CEP_ResultKey*)Add(new ResultKeyData());
    public static int GetLocation(CEP_BaseResultKey* key) => Key(key).Location;
    public static void SetLocation(CEP_BaseResultKey* key, Enum value) => Key(key).Location = Convert.ToInt32(value);
    public static byte GetMagnitude(CEP_BaseResultKey* key) => Key(key).Magnitude;
    public static void SetMagnitude(CEP_BaseResultKey* key, byte value) => Key(key).Magnitude = value;
    public static int GetDimension(CEP_BaseResultKey* key) => Key(key).Dimension;
    public static void SetDimension(CEP_BaseResultKey* key, Enum value) => Key(key).Dimension = Convert.ToInt32(value);
    public static int GetCoordSystem(CEP_BaseResultKey* key) => Key(key).CoordSystem;
    public static void SetCoordSystem(CEP_BaseResultKey* key, Enum value) => Key(key).CoordSystem = Convert.ToInt32(value);
    public static int GetRibRecalculationType(CEP_BaseResultKey* key) => Key(key).RibRecalculation;
    public static void SetRibRecalculationType(CEP_BaseResultKey* key, Enum value) => Key(key).RibRecalculation = Convert.ToInt32(value);
    public static void SetResultType(CEP_BaseResultKey* key, Enum value) => Key(key).ResultType = Convert.ToInt32(value);
    public static void SetResultType(CEP_BaseResultKey* key, CEP_ResultType* type) => Key(key).ResultType = Get<ResultTypeData>(type).FemResultType;
    public static uint GetCaseNumber(CEP_FemResultKey* key) => Key(key).CaseNumber;
    public static void SetCaseNumber(CEP_FemResultKey* key, uint value) => Key(key).CaseNumber = value;
    public static int GetCaseType(CEP_FemResultKey* key) => Key(key).CaseType;
    public static void SetCaseType(CEP_FemResultKey* key, Enum value) => Key(key).CaseType = Convert.ToInt32(value);
    public static uint GetMacroID(CEP_FemResultKey* key) => Key(key).MacroId;
    public static void SetMacroID(CEP_FemResultKey* key, uint value) => Key(key).MacroId = value;
    public static void SetCase(CEP_ResultKey* key, uint caseType, uint caseNumber)
    {
        Key(key).CaseType = (int)caseType;
        Key(key).CaseNumber = caseNumber;
    }
    /// <summary>The entity part lives inside the key, so it shares the key's handle.</summary>
    public static CEP_ResultEntity* GetKeyEntity(CEP_ResultKey* key) => (CEP_ResultEntity*)key;
    public static uint GetEntityID(CEP_ResultEntity* entity) => Key(entity).EntityId;
    public static uint GetEntityType(CEP_ResultEntity* entity) => Key(entity).EntityType;
    public static void SetEntityID(CEP_ResultEntity* entity, uint value) => Key(entity).EntityId = value;
    public static void SetEntityType(CEP_ResultEntity* entity, uint value) => Key(entity).EntityType = value;

    // Results.
    public static uint GetMagnitudeCount(CEP_Result* result) => (uint)(Result(result).Rows.FirstOrDefault()?.Length ?? 0);
    public static double GetBeamLength(CEP_Result* result) => Result(result).BeamLength;
    public static double GetSectionPosX(CEP_Result* result, uint section) => Result(result).SectionPositions[section];
    /// <summary>Each call hands out a new handle to the result's key, so every wrapper frees its own.</summary>
    public static CEP_ResultKey* GetResultKey(CEP_Result* result) => (CEP_ResultKey*)Add(Result(result).Key);
    /// <summary>A result has one layer, layer 0: the list is the result itself.</summary>
    public static CEP_LayerList* GetLayerList(CEP_Result* result) => (CEP_LayerList*)result;
    public static int GetLayerCount(CEP_LayerList* layers) => 1;
    public static int GetActualLayer(CEP_Result* result) => 0;
    public static int SetActualLayer(CEP_Result* result, int layer) => layer >= 0 && layer < GetLayerCount(GetLayerList(result)) ? 1 : 0;
    public static double GetValue(CEP_Result* result, uint magnitude, uint index) => Result(result).Rows[(int)index][magnitude];
    public static uint GetSectionCount(CEP_Result* result) => Result(result).Key.EntityType == 1 ? (uint)Result(result).Rows.Count : 0;
    public static uint GetMeshElementCount(CEP_Result* result) => Result(result).Key.EntityType == 2 ? (uint)Result(result).Rows.Count : 0;

    public static string GetValueStr(CEP_Result* result, uint magnitude, uint index) =>
        GetValue(result, magnitude, index).ToString("R", CultureInfo.InvariantCulture);

    public static int SetValue(CEP_Result* result, uint magnitude, uint index, double value)
    {
        var rows = Result(result).Rows;
        int width = Math.Max((int)magnitude + 1, rows.FirstOrDefault()?.Length ?? 0);
        while (rows.Count <= index)
            rows.Add(new double[width]);
        for (int i = 0; i < rows.Count; i++)
            if (rows[i].Length < width)
                rows[i] = rows[i].Concat(new double[width - rows[i].Length]).ToArray();
        rows[(int)index][magnitude] = value;
        return 1;
    }

    /// <summary>Values are held as numbers: text that is no number is refused.</summary>
    public static int SetValueStr(CEP_Result* result, uint magnitude, uint index, string value) =>
        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? SetValue(result, magnitude, index, number) : 0;

    /// <summary>With one layer a magnitude that the result holds is in layer 0 alone.</summary>
    public static bool FindMinMaxLayers(CEP_Result* result, uint magnitude, ref int layerMin, ref int layerMax)
    {
        if (magnitude >= GetMagnitudeCount(result) || Result(result).Rows.Count == 0)
            return false;
        layerMin = layerMax = 0;
        return true;
    }

    public static CEP_ResultType* GetResultType(CEP_Result* result) => (CEP_ResultType*)Add(new ResultTypeData { FemResultType = Result(result).Key.ResultType });

    public static string GetTextOutput(CEP_Result* result)
    {
        var data = Result(result);
        var text = new System.Text.StringBuilder(KeyText(data.Key)).AppendLine();
        var names = MagnitudeNames(data.Key.ResultType, (int)GetMagnitudeCount(result));
        text.AppendLine(string.Join("\t", new[] { "#" }.Concat(names)));
        for (int row = 0; row < data.Rows.Count; row++)
            text.AppendLine(string.Join("\t", new[] { row.ToString(CultureInfo.InvariantCulture) }
                .Concat(data.Rows[row].Select(v => v.ToString("G6", CultureInfo.InvariantCulture)))));
        return text.ToString();
    }

    // Result types: the FEM result type number stands for the type; its id is that number in a Guid.
    private static readonly Dictionary<int, string[]> s_magnitudes = new()
    {
        [1] = new[] { "u_x", "u_y", "u_z", "fi_x", "fi_y", "fi_z" },
        [2] = new[] { "m_x", "m_y", "m_xy", "v_x", "v_y", "n_x", "n_y" },
        [4] = new[] { "sig_x", "sig_y", "tau_xy", "sig_1", "sig_2" },
        [7] = new[] { "N", "V_y", "V_z", "M_x", "M_y", "M_z" },
        [11] = new[] { "R_x", "R_y", "R_z", "M_x", "M_y", "M_z" },
        [17] = new[] { "R_x", "R_y", "R_z", "M_x", "M_y", "M_z" },
        [31] = new[] { "N", "V_y", "V_z", "M_x", "M_y", "M_z", "-", "-", "M_w", "M_xp", "M_xs" },
        [32] = new[] { "u_x", "u_y", "u_z", "fi_x", "fi_y", "fi_z" },
    };

    private static string[] MagnitudeNames(int femResultType, int count) =>
        s_magnitudes.TryGetValue(femResultType, out var names) ? names
            : Enumerable.Range(0, count).Select(i => "V" + i.ToString(CultureInfo.InvariantCulture)).ToArray();

    private static string KeyText(ResultKeyData key) => string.Format(CultureInfo.InvariantCulture,
        "ResultType={0} EntityType={1} EntityId={2} CaseType={3} Case={4} Dimension={5} CoordSystem={6}",
        key.ResultType, key.EntityType, key.EntityId, key.CaseType, key.CaseNumber, key.Dimension, key.CoordSystem);

    public static string GetMagnitudeName(CEP_Result* result, uint magnitude) => MagnitudeNames(Result(result).Key.ResultType, (int)GetMagnitudeCount(result))[magnitude];
    public static CEP_ResultType* CreateResultType() => (CEP_ResultType*)Add(new ResultTypeData());
    public static CEP_Result* CreateEmptyResult() => (CEP_Result*)Add(new ResultData { Key = new ResultKeyData() });
    public static int GetFemResultType(CEP_ResultType* type) => Get<ResultTypeData>(type).FemResultType;
    public static Guid GetResultTypeID(CEP_ResultType* type) => new Guid(GetFemResultType(type), 0, 0, new byte[8]);
    public static string GetResultName(CEP_ResultType* type) => "FEM result " + GetFemResultType(type).ToString(CultureInfo.InvariantCulture);
    public static string[] GetMagnitudeNames(CEP_ResultType* type) => MagnitudeNames(GetFemResultType(type), 0);
    public static int GetMagnitudeValueType(CEP_ResultType* type, int index) => 0;
    public static CEP_ResultType* GetKeyResultType(CEP_ResultKey* key) => (CEP_ResultType*)Add(new ResultTypeData { FemResultType = Key(key).ResultType });
    public static void SetKeyResultType(CEP_ResultKey* key, Guid resultTypeId) => Key(key).ResultType = BitConverter.ToInt32(resultTypeId.ToByteArray(), 0);
    public static string GetKeyText(CEP_ResultKey* key) => KeyText(Key(key));

    // The results API of one project folder.
    public static CEP_ResultsAPI* CreateResultsApi() => (CEP_ResultsAPI*)Add(new ResultsApiData());

    public static bool InitResultsApi(CEP_ResultsAPI* api, string folder, byte projectId, int solverType, int modelType)
    {
        ReleaseFolder(api);
        string path = Path.Combine(folder, "results.txt");
        if (!File.Exists(path))
            return false;
        var data = Get<ResultsApiData>(api);
        var folderData = ResultsFolderData.Read(path);
        long Register(object map)
        {
            long handle = (long)Add(map);
            folderData.Handles.Add(handle);
            return handle;
        }
        data.NodeNames = Register(folderData.Nodes);
        data.BeamNames = Register(folderData.Beams);
        data.SlabNames = Register(folderData.Slabs);
        data.NodeIds = Register(folderData.Nodes.Keys.Select((id, index) => new KeyValuePair<uint, uint>((uint)index, id)).ToArray());
        data.LoadCases = Register(folderData.LoadCases);
        data.Folder = folderData;
        return true;
    }

    private static void ReleaseFolder(CEP_ResultsAPI* api)
    {
        var data = Get<ResultsApiData>(api);
        foreach (long handle in data.Folder?.Handles ?? new List<long>())
            Release((void*)handle);
        data.Folder = null;
    }

    public static void ReleaseResultsApi(CEP_ResultsAPI* api)
    {
        ReleaseFolder(api);
        Release(api);
    }

    public static uint GetSlabCount(CEP_FemResultsAPI* api) => (uint)Folder(api).Slabs.Count;
    public static CEP_ModelDocument* GetModelDocument(CEP_ResultsAPI* api) => (CEP_ModelDocument*)api;
    public static CEP_NameMap* GetNodeNameMap(CEP_ModelDocument* doc) => (CEP_NameMap*)Get<ResultsApiData>(doc).NodeNames;
    public static CEP_NameMap* GetBeamNameMap(CEP_ModelDocument* doc) => (CEP_NameMap*)Get<ResultsApiData>(doc).BeamNames;
    public static CEP_NameMap* GetSlabNameMap(CEP_ModelDocument* doc) => (CEP_NameMap*)Get<ResultsApiData>(doc).SlabNames;
    public static CEP_IdMap* GetNodeIDMap(CEP_ModelDocument* doc) => (CEP_IdMap*)Get<ResultsApiData>(doc).NodeIds;
    public static CEP_LoadCaseMap* GetLoadCaseMap(CEP_ModelDocument* doc) => (CEP_LoadCaseMap*)Get<ResultsApiData>(doc).LoadCases;
    public static IEnumerable<KeyValuePair<uint, string>> MapEntries(CEP_NameMap* map) => Get<IEnumerable<KeyValuePair<uint, string>>>(map);
    public static IEnumerable<KeyValuePair<uint, uint>> MapEntries(CEP_IdMap* map) => Get<IEnumerable<KeyValuePair<uint, uint>>>(map);
    public static IEnumerable<KeyValuePair<string, uint>> MapEntries(CEP_LoadCaseMap* map) => Get<IEnumerable<KeyValuePair<string, uint>>>(map);

    /// <summary>Returns null when the folder holds no result for the key.</summary>
    public static CEP_Result* LoadResult(CEP_ResultsAPI* api, CEP_ResultKey* key, int flags)
    {
        var folder = Folder(api);
        return folder.Results.TryGetValue(Key(key).StoreKey, out var rows) ? NewResult(folder, Key(key), rows) : null;
    }

    public static CEP_Result* CreateResult(CEP_ResultsAPI* api, CEP_ResultKey* key) =>
        NewResult(Folder(api), Key(key), new List<double[]>());

    private static CEP_Result* NewResult(ResultsFolderData folder, ResultKeyData key, List<double[]> rows)
    {
        var result = new ResultData { Key = key.Clone(), Rows = rows.ToList() };
        if (key.EntityType == 1 && folder.BeamSections.TryGetValue(key.EntityId, out var sections))
            (result.BeamLength, result.SectionPositions) = sections;
        if (key.EntityType == 2 && folder.SlabMeshes.TryGetValue(key.EntityId, out var mesh))
            result.MeshElements = mesh;
        return (CEP_Result*)Add(result);
    }

    public static int SaveResult(CEP_ResultsAPI* api, CEP_Result* result)
    {
        Folder(api).Results[Result(result).Key.StoreKey] = Result(result).Rows.ToList();
        return 1;
    }

    public static int RemoveResult(CEP_ResultsAPI* api, CEP_FemResultKey* key) => Folder(api).Results.Remove(Key(key).StoreKey) ? 1 : 0;

    public static bool GetMeshElementPosition(CEP_ResultsAPI* api, CEP_Result* result, uint element, double* x, double* y, double* z)
    {
        var mesh = Result(result).MeshElements;
        if (element >= mesh.Count)
            return false;
        (*x, *y, *z) = (mesh[(int)element][0], mesh[(int)element][1], mesh[(int)element][2]);
        return true;
    }
}
