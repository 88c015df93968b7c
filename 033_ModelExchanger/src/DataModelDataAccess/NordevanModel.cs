/*
 * Collects model objects and results, and indexes each added object several ways: in insertion
 * order, in a subsoil set if it is a NordevanSubsoil, in the dependency model, by runtime type and
 * name, and by Id. AddItem performs every indexing step for an object. UpdateItemForGuid rebuilds
 * only the Id index, from AllObjects. Model and project information are looked up in the
 * dependency model, not stored here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor;
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelDataAccess
{
    /// <summary>
    /// Base class for parametric model
    /// </summary>
    public class NordevanModel
    {
        /// <summary>
        /// Holds objects in call order; adding the same object twice lists it twice.
        /// </summary>
        private readonly List<INordevanObject> objectList = new List<INordevanObject>();
        /// <summary>
        /// A subsoil added more than once is kept once, according to its equality.
        /// </summary>
        private readonly HashSet<NordevanSubsoil> subsoilSet = new HashSet<NordevanSubsoil>();
        /// <summary>
        /// The last writer wins: a later object with the same Id replaces the earlier entry. The
        /// index goes stale when Ids change, until UpdateItemForGuid runs.
        /// </summary>
        private IDictionary<Guid, INordevanObject> guidToItem = new Dictionary<Guid, INordevanObject>();
        private readonly List<INordevanResult> resultsList = new List<INordevanResult>();

        public IReadOnlyCollection<INordevanObject> AllObjects => objectList;

        public IReadOnlyCollection<NordevanSubsoil> Subsoils => subsoilSet;

        /// <summary>
        /// Dependency model that arrange objects based of direct dependency (child has own "reference" parent
        /// </summary>
        public DependencyNordevanModel DependencyModel { get; } = new DependencyNordevanModel();

        public IReadOnlyList<INordevanResult> Results => resultsList;

        /// <summary>
        /// Null when the dependency model returns null or no element of this type; otherwise the
        /// first element it returns.
        /// </summary>
        public NordevanModelInformation ModelInformation => DependencyModel.GetElements(typeof(NordevanModelInformation))?.FirstOrDefault() as NordevanModelInformation;

        public NordevanProjectInformation ProjectInformation => DependencyModel.GetElements(typeof(NordevanProjectInformation))?.FirstOrDefault() as NordevanProjectInformation;

        /// <summary>
        /// Keyed by exact runtime type, so an object of a subclass is found only under its own
        /// type, not under its base type.
        /// </summary>
        public IDictionary<Type, IDictionary<string, INordevanObject>> ModelNameStorage { get; } = new Dictionary<Type, IDictionary<string, INordevanObject>>();

        public void Add(params INordevanObject[] nordevanObjects)
        {
            Guard.IsNotNull(nordevanObjects, nameof(nordevanObjects));
            foreach (var nordevanObject in nordevanObjects)
            {
                AddItem(nordevanObject);
            }
        }

        public void AddResult(params INordevanResult[] results)
        {
            // Appends without checks; an explicit null array makes List.AddRange throw
            // ArgumentNullException.
            resultsList.AddRange(results);
        }

        internal void AddItem(INordevanObject nordevanObject)
        {
            Guard.IsNotNull(nordevanObject, nameof(nordevanObject));
            // The name must be set, because SetNameModel uses it as a dictionary key, and a null
            // key would throw.
            Guard.IsNotNull(nordevanObject.Name, $"Name has to be defined !");

            // pro Subsoils
            AddToCollection<NordevanSubsoil>(nordevanObject, item => subsoilSet.Add(item));

            // normalni
            objectList.Add(nordevanObject);

            // dependency
            DependencyModel.AddElem(nordevanObject);

            // metoda SetNameModel pro nastavení jmen do modelu a kontroly duplicit.
            SetNameModel(nordevanObject);

            // add to dictionary type.guid
            guidToItem[nordevanObject.Id] = nordevanObject;
        }

        /// <summary>
        /// Rebuilds the Id index from scratch, so objects whose Id changed after adding are found
        /// under the new Id and the old Ids disappear.
        /// </summary>
        public void UpdateItemForGuid()
        {
            guidToItem.Clear();

            foreach (var item in AllObjects)
            {
                guidToItem[item.Id] = item;
            }
        }

        public INordevanObject GetItemForGuid(Guid id)
        {
            if (guidToItem.ContainsKey(id))
            {
                return guidToItem[id];
            }

            return null;
        }

        public bool ContainsModelNameStorage(Type nordevanType, string name)
        {
            if (!ModelNameStorage.ContainsKey(nordevanType))
            {
                return false;
            }

            return ModelNameStorage[nordevanType].ContainsKey(name);
        }

        public INordevanObject GetItemModelNameStorage(Type nordevanType, string name)
        {
            if (!ContainsModelNameStorage(nordevanType, name))
            {
                return null;
            }

            return ModelNameStorage[nordevanType][name];
        }

        /// <summary>
        /// A second object with the same type and name overwrites the first entry rather than being
        /// rejected; objectList still holds both.
        /// </summary>
        private void SetNameModel(INordevanObject nordevanObject)
        {
            var curType = nordevanObject.GetType();
            if (!ModelNameStorage.ContainsKey(curType))
            {
                ModelNameStorage.Add(curType, new Dictionary<string, INordevanObject>());
            }

            ModelNameStorage[curType][nordevanObject.Name] = nordevanObject;
        }

        /// <summary>
        /// Calls the callback only when the object is a T; a null callback or a non-matching type
        /// does nothing.
        /// </summary>
        private void AddToCollection<T>(INordevanObject analysisObject, Action<T> addingCallback) where T : class
        {
            if (addingCallback == null)
            {
                return;
            }

            var nordevanObject = analysisObject as T;
            if (nordevanObject == null)
            {
                return;
            }

            addingCallback(nordevanObject);
        }
    }
}
