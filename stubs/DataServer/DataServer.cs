// Stand-in for the main engineering program's native data server: the COM objects behind IUnknown,
// IEP_DsHandler and IEP_DsElement that the converter (099) and the exchange glue (032) are handed.
// It holds elements in memory (class id, id, name, the id of the analysis-model object they were made
// from) with their properties under a key, filled and read through the calls the converter makes.
// Native pointers are handles: each object owns a small native block holding its number in a table
// of managed objects, so a pointer survives a trip through an integer (the ulong data server of 032).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

public struct IUnknown { internal long Handle; }

public struct IEP_DsHandler { internal long Handle; }

public struct IEP_DsElement { internal long Handle; }

/// <summary>
/// A GUID as the native side lays it out.
/// </summary>
public struct _GUID
{
    private Guid value;

    public static implicit operator Guid(_GUID guid) => guid.value;

    public static implicit operator _GUID(Guid guid) => new _GUID { value = guid };

    public override string ToString() => value.ToString();
}

namespace DataServer
{
    /// <summary>
    /// Pointers of the native API as handles into a table of managed objects.
    /// </summary>
    public static unsafe class DsHandles
    {
        private static readonly ConcurrentDictionary<long, object> Objects = new ConcurrentDictionary<long, object>();
        private static long lastHandle;

        public static IntPtr Create(object target)
        {
            long handle = Interlocked.Increment(ref lastHandle);
            Objects[handle] = target;
            IntPtr block = Marshal.AllocHGlobal(sizeof(long));
            *(long*)block = handle;
            return block;
        }

        public static void Release(IntPtr block)
        {
            Objects.TryRemove(*(long*)block, out _);
            Marshal.FreeHGlobal(block);
        }

        /// <summary>
        /// The object behind a pointer of any of the API's types, or null for a null or released pointer.
        /// </summary>
        public static T Get<T>(void* pointer) where T : class
        {
            return pointer != null && Objects.TryGetValue(*(long*)pointer, out var target) ? target as T : null;
        }
    }

    /// <summary>
    /// One element of the data server.
    /// </summary>
    public sealed unsafe class DsElement
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private readonly IntPtr pointer;

        internal DsElement(DsServer server, Guid classId, int id, string name)
        {
            Server = server;
            ClassId = classId;
            Id = id;
            Name = name;
            pointer = DsHandles.Create(this);
        }

        public DsServer Server { get; }

        public Guid ClassId { get; }

        public int Id { get; }

        public string Name { get; set; }

        /// <summary>
        /// The id of the analysis-model object the element was made from or exported to (Guid.Empty: none).
        /// </summary>
        public Guid AdmId { get; set; }

        public IEP_DsElement* Pointer => (IEP_DsElement*)pointer;

        public IEnumerable<string> PropertyKeys => properties.Keys;

        public bool HasProperty(string key) => properties.ContainsKey(key);

        public object GetProperty(string key) => properties.TryGetValue(key, out var value) ? value : null;

        public void SetProperty(string key, object value) => properties[key] = value;

        public static DsElement From(IEP_DsElement* element) => DsHandles.Get<DsElement>(element);

        internal void Release() => DsHandles.Release(pointer);

        public override string ToString() => $"{Name} ({ClassId}, {Id})";
    }

    /// <summary>
    /// The data server of one project: its elements by class; ids are unique in the server and start at 1.
    /// </summary>
    public sealed unsafe class DsServer : IDisposable
    {
        private readonly List<DsElement> elements = new List<DsElement>();
        private readonly IntPtr pointer;
        private int lastId;

        public DsServer()
        {
            pointer = DsHandles.Create(this);
        }

        public IUnknown* Unknown => (IUnknown*)pointer;

        public IEP_DsHandler* Handler => (IEP_DsHandler*)pointer;

        public IReadOnlyList<DsElement> Elements => elements;

        /// <summary>
        /// Whether a calculation has left results in the project (no results are held here).
        /// </summary>
        public bool AreFemResults { get; set; }

        public static DsServer From(void* server) => DsHandles.Get<DsServer>(server);

        public static DsServer From(ulong server) => From((void*)server);

        public DsElement Add(Guid classId, string name)
        {
            var element = new DsElement(this, classId, ++lastId, name);
            elements.Add(element);
            return element;
        }

        public IEnumerable<DsElement> OfClass(Guid classId) => elements.Where(element => element.ClassId == classId);

        public DsElement Find(Guid classId, int id) => elements.FirstOrDefault(element => element.ClassId == classId && element.Id == id);

        public DsElement Find(int id) => elements.FirstOrDefault(element => element.Id == id);

        public bool Remove(DsElement element)
        {
            if (element == null || !elements.Remove(element))
            {
                return false;
            }

            element.Release();
            return true;
        }

        public void Dispose()
        {
            foreach (var element in elements)
            {
                element.Release();
            }

            elements.Clear();
            DsHandles.Release(pointer);
        }
    }
}

/// <summary>
/// A point of the main program's geometry.
/// </summary>
public struct EP_POINT3D { public double x, y, z; }

/// <summary>
/// A point of the main program's geometry, laid out as EP_POINT3D.
/// </summary>
public struct CEPPoint3D { public double x, y, z; }

/// <summary>
/// The section values the main program computes for a cross-section.
/// </summary>
public struct CEP_CssProperties { public double A, Iy, Iz, It, Iw, Wply, Wplz; }

/// <summary>
/// How the main program smooths the spans of a member with varying cross-sections (by number).
/// </summary>
public enum tagTEP_SpanSmoothType
{
}

/// <summary>
/// A point of the main program's geometry kernel.
/// </summary>
public struct Point3D { public double x, y, z; }

/// <summary>
/// A vector of the main program's geometry kernel, laid out as its points.
/// </summary>
public struct Vector3D { public double x, y, z; }
