/*
 * Groups conversion items by their DsType guid: NordevanDataServer holds one container per DsType,
 * and each NordevanDataServerContainer holds items keyed by UniqueId. AddItem on the server finds
 * or creates the container for the item's DsType and hands the item to it. A new container takes
 * its NordevanType from the item's SpecificData, so the first item added for a DsType decides that
 * container's type. The specific-data classes attach to an item the model type it maps to, and
 * some add extra values such as a material type, point coordinates or a point reference name.
 * Counting and listing on the server walk every container and gather their items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.Extensions;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;

namespace DataModelConversion.ConversionUtils.NordevanData
{
    public class NordevanDataServer
    {
        #region Private properties

        /// <summary>
        /// One container per DsType guid; being private, it is written only through AddContainer
        /// and AddItem.
        /// </summary>
        private Dictionary<Guid, INordevanDataServerContainer> Containers { get; } = new Dictionary<Guid, INordevanDataServerContainer>();

        #endregion

        #region Public methods

        public bool IsEmpty()
        {
            return Containers == null || Containers.Any() != true;
        }

        /// <summary>
        /// Builds the full combined item list through GetAllItems just to count it, so every call
        /// walks all containers and copies all items.
        /// </summary>
        public int CountElements()
        {
            return GetAllItems().Count;
        }

        public int CountContainers()
        {
            return Containers.Count;
        }

        public bool AddItem(INordevanDataServerItem data)
        {
            if (data == null)
            {
                return false;
            }

            // An unknown DsType yields null here, which triggers creating its container below.
            INordevanDataServerContainer container = GetContainer(data.DsType);
            if (container == null)
            {
                // The new container's NordevanType is null when the item has no SpecificData, e.g.
                // items made with the (dsType, dsId) or (dsType, dsId, name) constructors.
                container = new NordevanDataServerContainer(data.DsType, data.SpecificData?.NordevanElemType);
                AddContainer(container);
            }

            // The container's own result is not passed on: a second item with the same UniqueId is
            // ignored by the container, yet this method still returns true.
            container.AddItem(data);
            return true;
        }

        /// <summary>
        /// Registers a container under its own DsType.
        /// </summary>
        public bool AddContainer(INordevanDataServerContainer dsContainer)
        {
            if (dsContainer == null)
            {
                return false;
            }

            // The indexer overwrites any container already registered for this DsType, so that
            // container's items are no longer reachable from this server.
            Containers[dsContainer.DsType] = dsContainer;
            return true;
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown DsType, which AddItem relies on to
        /// decide whether to create a container.
        /// </summary>
        public INordevanDataServerContainer GetContainer(Guid container)
        {
            if (!Containers.ContainsKey(container))
            {
                return null;
            }

            return Containers[container];
        }

        public IList<INordevanDataServerContainer> GetContainers()
        {
            return Containers.Select(item => item.Value).ToList();
        }

        /// <summary>
        /// Returns a new list each call; the items in it are the same objects the containers hold,
        /// so changing an item changes it in its container too.
        /// </summary>
        public IList<INordevanDataServerItem> GetAllItems()
        {
            List<INordevanDataServerItem> result = new List<INordevanDataServerItem>();

            foreach (INordevanDataServerContainer runner in Containers.Values)
            {
                result = result.Concat(runner.GetAll()).ToList();
            }

            return result;
        }

        public override string ToString()
        {
            return "Containers:" + Containers.Count;
        }

        #endregion
    }

    /// <summary>
    /// Base for an item's specific data: records the model type the item maps to, which becomes the
    /// container's NordevanType when the item is the first of its DsType.
    /// </summary>
    public class NordevanDataServerItemSpecificDataBase : INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataBase(Type nordevanElemType)
        {
            NordevanElemType = nordevanElemType;
        }

        #endregion

        #region Public properties

        public Type NordevanElemType { get; set; }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataMaterial : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        /// <summary>
        /// Fixes the model type to NordevanStructuralMaterial.
        /// </summary>
        public NordevanDataServerItemSpecificDataMaterial() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralMaterial))
        { }

        #endregion

        #region Public properties

        /// <summary>
        /// -1 is the default until a material type is assigned.
        /// </summary>
        public long MaterialType { get; set; } = -1;

        #endregion
    }

    public class NordevanDataServerItemSpecificDataBeam : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        /// <summary>
        /// Like the other parameterless subclasses, it only fixes the model type passed to the base
        /// and adds no data of its own.
        /// </summary>
        public NordevanDataServerItemSpecificDataBeam() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralCurveMember))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataRib : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataRib() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralCurveMemberRib))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataCurveActionOnBeam : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataCurveActionOnBeam() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Loads.NordevanStructuralCurveActionOnBeam))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataCurveActionOnRib : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataCurveActionOnRib() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Loads.NordevanStructuralCurveActionOnRib))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataCurveMomentOnBeam : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataCurveMomentOnBeam() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Loads.NordevanStructuralCurveActionMomentOnBeam))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataCurveMomentOnRib : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        public NordevanDataServerItemSpecificDataCurveMomentOnRib() : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Loads.NordevanStructuralCurveActionMomentOnRib))
        { }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataPoint : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        /// <summary>
        /// Coordinates are set once here and are read-only afterwards.
        /// </summary>
        public NordevanDataServerItemSpecificDataPoint(double x, double y, double z) : base(typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralPointConnection))
        {
            X = x;
            Y = y;
            Z = z;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Defaults to true; callers can set it to false per point.
        /// </summary>
        public bool HasBackReferences { get; set; } = true;

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        #endregion
    }

    public class NordevanDataServerItemSpecificDataLoadPointDependency : NordevanDataServerItemSpecificDataBase, INordevanDataServerItemSpecificData
    {
        #region Constructor

        /// <summary>
        /// Unlike the fixed-type subclasses, the model type is supplied by the caller.
        /// </summary>
        public NordevanDataServerItemSpecificDataLoadPointDependency(Type nordevanElemType) : base(nordevanElemType)
        { }

        #endregion

        #region Public properties

        public string PointReferenceName { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds the items of a single DsType keyed by UniqueId, together with the model type they map
    /// to.
    /// </summary>
    public class NordevanDataServerContainer : INordevanDataServerContainer
    {
        #region Constructor

        public NordevanDataServerContainer(Guid dsType, Type nordevanType)
        {
            DsType = dsType;
            NordevanType = nordevanType;
        }

        #endregion

        #region Public properties

        public Type NordevanType { get; }
        public Guid DsType { get; }

        #endregion

        #region Public methods

        public bool IsEmpty()
        {
            return Items == null || Items.Any() != true;
        }

        /// <summary>
        /// Counts the stored items directly, without building a list.
        /// </summary>
        public int CountElements()
        {
            return Items.Count;
        }

        /// <summary>
        /// Returns a new list of the stored items; adding to or removing from it does not change
        /// the container.
        /// </summary>
        public IList<INordevanDataServerItem> GetAll()
        {
            return Items?.Values.ToList() ?? new List<INordevanDataServerItem>();
        }
        /// <summary>
        /// Rejects null and any item whose UniqueId is already stored, returning false; the first
        /// item stored with a given UniqueId is kept.
        /// </summary>
        public bool AddItem(INordevanDataServerItem dsItem)
        {
            if (dsItem == null)
            {
                return false;
            }

            if (Items.ContainsKey(dsItem.UniqueId))
            {
                return false;
            }

            Items.Add(dsItem.UniqueId, dsItem);
            return true;

        }

        /// <summary>
        /// Returns null for an unknown UniqueId instead of throwing.
        /// </summary>
        public INordevanDataServerItem GetItem(Guid uniqueId)
        {
            if (!Items.ContainsKey(uniqueId))
            {
                return null;
            }

            return Items[uniqueId];
        }

        public override string ToString()
        {
            // Throws if NordevanType is null, which happens when the first item had no specific data.
            return "NordevanType:" + NordevanType.GetNordevanTypeName() + " | Items:" + Items.Count;
        }

        #endregion

        #region Private properties

        private Dictionary<Guid, INordevanDataServerItem> Items { get; } = new Dictionary<Guid, INordevanDataServerItem>();

        #endregion
    }

/// <summary>
/// A single conversion item identified by DsType, a numeric DsId and a UniqueId. Only the first
/// constructor takes the UniqueId from the caller; the others generate a fresh one, so two items
/// built from the same values do not collide in a container.
/// </summary>
public class NordevanDataServerItem : INordevanDataServerItem
{
    #region Constructor

    public NordevanDataServerItem(Guid dsType, Guid uniqueId, int dsId, string name)
    {
        DsType = dsType;
        UniqueId = uniqueId;
        DsId = dsId;
        Name = name;
    }

    /// <summary>
    /// Leaves SpecificData null, so a container created from this item has no NordevanType.
    /// </summary>
    public NordevanDataServerItem(Guid dsType, int dsId)
    {
        DsType = dsType;
        UniqueId = Guid.NewGuid();
        DsId = dsId;
        Name = string.Empty;
    }

    public NordevanDataServerItem(Guid dsType, int dsId, INordevanDataServerItemSpecificData specificData)
    {
        DsType = dsType;
        UniqueId = Guid.NewGuid();
        DsId = dsId;
        Name = string.Empty;
        SpecificData = specificData;
    }

    /// <summary>
    /// Wraps the given type in a base specific-data object, so a container created from this item
    /// gets that NordevanType.
    /// </summary>
    public NordevanDataServerItem(Guid dsType, int dsId, Type nordevanElemType)
    {
        DsType = dsType;
        UniqueId = Guid.NewGuid();
        DsId = dsId;
        Name = string.Empty;
        SpecificData = new NordevanDataServerItemSpecificDataBase(nordevanElemType);
    }

    public NordevanDataServerItem(Guid dsType, int dsId, string name)
    {
        DsType = dsType;
        UniqueId = Guid.NewGuid();
        DsId = dsId;
        Name = name;
    }

    #endregion

    #region Public properties

    public Guid DsType { get; }
    public int DsId { get; }
    public Guid UniqueId { get; }
    public string Name { get; }
    /// <summary>
    /// Starts true; nothing in this class changes it.
    /// </summary>
    public bool IsValid { get; set; } = true;
    public INordevanDataServerItemSpecificData SpecificData { get; set; }

    #endregion

    #region Public methods

    /// <summary>
    /// True only for a non-empty DsType and a DsId of 0 or more; for example, DsId -1 fails and
    /// DsId 0 passes.
    /// </summary>
    public bool IsDsTypeAndDsIdValid()
    {
        return Utils.NordevanPropertyUtils.IsGuidValid(DsType) && Utils.NordevanPropertyUtils.IsDsIdValid(DsId);
    }

    public override string ToString()
    {
        return "Name:" + Name + "|UniqueId:" + UniqueId + "|DsId:" + DsId;
    }

    #endregion
}
}
