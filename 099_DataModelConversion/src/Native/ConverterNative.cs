using System;
using System.Collections.Generic;
using DataServer;

namespace DataModelConversionNative
{
    /// <summary>
    /// A selection of data server items: the ids chosen per class (a class without ids: all of it).
    /// </summary>
    public struct sDsItemMap
    {
        internal long Handle;

        public static unsafe sDsItemMap* Create(IDictionary<Guid, ISet<int>> items) => (sDsItemMap*)DsHandles.Create(items);

        public static unsafe IDictionary<Guid, ISet<int>> Items(sDsItemMap* map) => DsHandles.Get<IDictionary<Guid, ISet<int>>>(map);
    }

    /// <summary>
    /// The results of the data server that an export reads.
    /// </summary>
    public struct ResultExportContextTortetraNative
    {
        internal long Handle;
    }
}

namespace nordevanMap
{
    /// <summary>
    /// The converter's reader and writer of Nordevan properties on data server elements.
    /// </summary>
    public struct CINordevanPropertyHandler
    {
        internal long Handle;
    }
}

namespace DataModelConversion
{
    /// <summary>
    /// The converter's geometry maker (curves, outlines) over the data server.
    /// </summary>
    public struct CGeoMakerProxy
    {
        internal long Handle;
    }
}

/// <summary>
/// The data server and the element a fixer works on.
/// </summary>
public unsafe struct FixersTortetraContext
{
    public IEP_DsHandler* DataServer;
    public IEP_DsElement* Element;
}

/// <summary>
/// The converter's geometry utilities.
/// </summary>
public struct CGeomUtils
{
    internal long Handle;
}

/// <summary>
/// The converter's reader of result magnitudes.
/// </summary>
public struct CMagnitudeReader
{
    internal long Handle;
}

/// <summary>
/// The converter's native cache of class ids.
/// </summary>
public struct RangeBounds
{
    internal long Handle;
}
