/*
 * Loads the 2D element attribute types from the database once, at construction, and caches them by
 * ObjectID. It also keeps their IDs in set order in Element2DTypeCollection. The cached types are
 * then used to look up a type, its display text, its icon ID, or its ID from a
 * PreviousType/PreviousSubType pair. Clear and Dispose dispose every cached type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dormebex.Talrinix.Logistics.Resources;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class Element2DTypeMediator : IDisposable
    {
        public Guid[] Element2DTypeCollection
        {
            get { return element2DTypeCollection; }
        }

        private Guid[] element2DTypeCollection;
        private Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();

        public Element2DTypeMediator(CDatabase Database)
        {
            CAttribTypeSet set = Database.GetElement2DAttribTypeSet();
            // The array has the same size and order as the set. A duplicate ObjectID in the set
            // makes Add throw.
            element2DTypeCollection = new Guid[set.Count];
            for (int i = 0; i < set.Count; i++)
            {
                CAttribType attribtype = set[i];
                element2DTypeCollection[i] = attribtype.ObjectID;
                m_Dictionary.Add(attribtype.ObjectID, attribtype);
            }
        }

        public void Clear()
        {
            // Disposes every cached type, including any object already handed out by
            // GetAttribElement2DType. The ID array is left unchanged.
            foreach (CAttribType type in m_Dictionary.Values)
            {
                type.Dispose();
            }
            m_Dictionary.Clear();
        }

        public CAttribType GetAttribElement2DType(Guid Element2DTypeID)
        {
            CAttribType element2DType = null;

            if (m_Dictionary.TryGetValue(Element2DTypeID, out element2DType))
            {
                return element2DType;
            }
            return null;
        }

        public string GetPElement2DTypeName(Guid Element2DTypeID)
        {
            CAttribType element2DType = GetAttribElement2DType(Element2DTypeID);
            if (element2DType != null)
                return ResourceManagerType.GetText(element2DType.ResourceNameID);

            // An unknown ID gives null here, while GetElement2DTypeIconID gives String.Empty.
            return null;
        }

        public string GetElement2DTypeIconID(Guid Element2DTypeID)
        {
            CAttribType element2DType = null;

            if (m_Dictionary.TryGetValue(Element2DTypeID, out element2DType))
            {
                return element2DType.IconID;
            }
            return String.Empty;
        }

        public Guid GetElement2DTypeGuid(int Dormerio_Typ, int Dormerio_SubTyp)
        {
            // A (0, 0) pair never matches and returns Guid.Empty at once.
            if (Dormerio_Typ == 0 && Dormerio_SubTyp == 0)
                return Guid.Empty;

            var dicList=
                (from dic in this.m_Dictionary
                 where dic.Value.PreviousType == Dormerio_Typ && dic.Value.PreviousSubType == Dormerio_SubTyp
                 select dic.Key).ToList();

            if (dicList.Count() > 1)
                dicList =   (from dic in m_Dictionary
                             where dic.Value.PreviousType == Dormerio_Typ && dic.Value.PreviousSubType == Dormerio_SubTyp
                             select dic.Key).ToList();
            
            // A result is returned only when exactly one type matches. For example, if Typ 3 /
            // SubTyp 1 is carried by two types, or by none, the result is Guid.Empty.
            if (dicList.Count() == 1)
                return dicList[0];

            return Guid.Empty;
        }

        public void Dispose()
        {
            Clear();
            // After this, the dictionary is null, so any later lookup throws.
            m_Dictionary = null;
        }
    }
}
