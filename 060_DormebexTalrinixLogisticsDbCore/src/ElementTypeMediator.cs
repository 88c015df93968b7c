/*
 * Caches element-type metadata read from a CDatabase: attribute types, their display formats and
 * resource-based names, all keyed by the type's ObjectID, plus the ElementType-ElementType
 * relation set. The database constructor fills every cache in one pass; lookups then go by Guid,
 * by legacy PreviousType/PreviousSubType pairs, by resource name or by IFC type. Hierarchy queries
 * either walk the relation set or compare the SqlHierarchyId columns Type_Id and Topology_Id in
 * the attribute type set's table. SaveObjects writes edited formats back or deletes ones left at
 * the default look, and Clear or Dispose dispose the cached types and formats.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// mediates between DatabaseService and CElementTypeSet, so DatabaseService can read all nessercary data and store them here
    /// </summary>
    public class ElementTypeMediator : IDisposable
    {
        #region fields

        /// <summary>
        /// Attribute types keyed by ObjectID; its keys are shared by m_Format and m_stringTable.
        /// </summary>
        Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid, CAttribType>();
        Dictionary<Guid, CAttribFormat> m_Format = new Dictionary<Guid, CAttribFormat>();
        /// <summary>
        /// Name text per type, taken from the resource manager via the type's ResourceNameID.
        /// </summary>
        Dictionary<Guid, string> m_stringTable = new Dictionary<Guid, string>();

        /// <summary>
        /// Each relation links a base type (ObjectID) to a derived or child type
        /// (RelationObjectID); set only by the database constructor.
        /// </summary>
        CRelationSet m_ElementTypeRelations;
        CAttribTypeSet m_AttribTypeSet;

        #endregion

        #region public constructor

        /// <summary>
        /// Stores the caller's dictionary references as they are, so Clear and Dispose empty and
        /// dispose the caller's contents; the relation set and attribute type set stay null, so the
        /// relation- and hierarchy-based methods need the database constructor.
        /// </summary>
        public ElementTypeMediator(Dictionary<Guid, CAttribType> dict, Dictionary<Guid, CAttribFormat> format, Dictionary<Guid, string> str) {
            m_Dictionary = dict;
            m_Format = format;
            m_stringTable = str;
        }

        public ElementTypeMediator(CDatabase Database)
        {
            m_ElementTypeRelations = Database.GetRelationSet(new string[] { "ElementType-ElementType" });
            m_AttribTypeSet = Database.GetElementAttribTypeSet();
            CAttribFormatSet formatSet = Database.GetAttribFormatSet();
            CAttribFormat attribFormat = null;

            // Dictionary.Add throws if two attribute types share an ObjectID, so each type appears
            // once in all three caches.
            for (int i = 0; i < m_AttribTypeSet.Count; i++)
            {
                CAttribType attribType = m_AttribTypeSet[i];
                m_Dictionary.Add(attribType.ObjectID, attribType);

                System.Data.DataRow formatRow = formatSet.GetDataRow(attribType.ObjectID);
                // A stored format row is wrapped as it is; otherwise a new format gets a fresh id
                // and a silver fill.
                if (formatRow != null)
                {
                    attribFormat = new CAttribFormat(Database, formatRow, true);
                
                }
                else
                {
                    attribFormat = new CAttribFormat(Database, attribType.ObjectID);
                    attribFormat.AttribFormatID = Guid.NewGuid();
                    attribFormat.FillColor = Color.Silver.ToArgb();

                    // Marks every DbAttribute of the freshly built default format as unchanged.
                    foreach (string attribName in attribFormat.DbAttributes.Keys)
                    {
                        (attribFormat.DbAttributes[attribName] as CDbAttrib).IsChanged = false;
                    }
                }

                m_Format.Add(attribType.ObjectID, attribFormat);

                m_stringTable.Add(attribType.ObjectID, Dormebex.Talrinix.Logistics.Resources.ResourceManagerType.GetText(attribType.ResourceNameID));
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Disposes all COre objects and clears all lists.
        /// </summary>
        public void Clear()
        {
            // The string table holds no disposable objects, so it is only emptied; the relation
            // set and attribute type set are left untouched.
            foreach (CAttribType attribType in m_Dictionary.Values)
            {
                attribType.Dispose();
            }
            m_Dictionary.Clear();

            foreach (CAttribFormat format in m_Format.Values)
            {
                format.Dispose();
            }
            m_Format.Clear();
            m_stringTable.Clear();
        }

        public CAttribType GetAttribElementType(Guid elementTypeID)
        {
            CAttribType attribType = null;

            // An unknown id yields null rather than an exception; GetAttribFormat follows the same
            // rule.
            if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
            {
                return attribType;
            }
            else
            {
                return null;
            }
        }

        public CAttribFormat GetAttribFormat(Guid elementTypeID)
        {
            CAttribFormat attribFormat = null;

            if (m_Format.TryGetValue(elementTypeID, out attribFormat))
            {
                return attribFormat;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Net effect of the flags below: a format with a non-LightSkyBlue fill or a non-empty
        /// Texture is updated when IsChanged; one with a LightSkyBlue fill and an empty Texture is
        /// deleted when IsPopulated. The return value counts both. Example: a populated format
        /// reset to LightSkyBlue with no texture is deleted and counts 1; the silver defaults made
        /// in the constructor are updated only after an edit marks them changed.
        /// </summary>
        public int SaveObjects()
        {
            int retValue = 0;

            bool isNotLightSkyBlue;
            bool hasID;
            bool hasTexture;

            foreach (CAttribFormat format in m_Format.Values)
            {
                isNotLightSkyBlue = false;
                hasID = false;
                hasTexture = false;

                if (format.FillColor != Color.LightSkyBlue.ToArgb())
                {
                    isNotLightSkyBlue = true;

                    if (format.IsChanged)
                    {
                        hasID = true;
                    }
                }
                else
                {
                    if (format.IsPopulated)
                    {
                        hasTexture = true;
                    }
                }

                // A null Texture is not equal to string.Empty, so it takes the first branch.
                if (format.Texture != string.Empty)
                {
                    isNotLightSkyBlue = true;

                    if (format.IsChanged)
                    {
                        hasID = true;
                    }
                }
                else
                {
                    if (format.IsPopulated)
                    {
                        hasTexture = true;
                    }
                }

                // isNotLightSkyBlue is also set by a texture, so a LightSkyBlue fill with a
                // texture is still updated, not deleted.
                if (isNotLightSkyBlue)
                {
                    if (hasID)
                    {
                        format.Update();
                        retValue++;
                    }
                }
                else
                {
                    if (hasTexture)
                    {   
                        format.Delete();
                        retValue++;
                    }
                }
            }

            return retValue;
        }

        public string GetElementTypeNameWithHierarchy(Guid elementTypeID)
        {
            string retValue = null;
            CAttribType attribType = null;

            // Returns null only when the name is missing; a cached name without a cached type
            // comes back without a prefix.
            if (m_stringTable.TryGetValue(elementTypeID, out retValue))
            {
                if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
                {
                    // Example: Type_Id /1/3/ trims to 1/3, becomes 1.3 and yields "1.3 Name".
                    string hierarchyWithBrackets = attribType.Type_Id.ToString();
                    string hierarchyWithoutBrackets = hierarchyWithBrackets.Trim('/');
                    string hierarchyWithSlash = hierarchyWithoutBrackets.Replace('/', '.');
                    // The root "/" gets no prefix.
                    if (hierarchyWithSlash.Length > 0)
                        retValue = hierarchyWithSlash + " " + retValue;
                }

                return retValue;
            }
            else
            {
                return null;
            }
        }

        public string GetElementTypeNameWithTopology(Guid elementTypeID)
        {
            string retValue = null;
            CAttribType attribType = null;

            if (m_stringTable.TryGetValue(elementTypeID, out retValue))
            {
                if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
                {
                    // Same steps as the hierarchy variant, but with Topology_Id, e.g. /2/5/ gives
                    // "2.5 Name".
                    string topologyWithBrackets = attribType.Topology_Id.ToString();
                    string topologyWithoutBrackets = topologyWithBrackets.Trim('/');
                    string topologyWithSlash = topologyWithoutBrackets.Replace('/', '.');
                    if (topologyWithSlash.Length > 0)
                        retValue = topologyWithSlash + " " + retValue;
                }

                return retValue;
            }
            else
            {
                return null;
            }
        }
        public string GetElementTypeName(Guid elementTypeID)
        {
            string retValue = null;

            if (m_stringTable.TryGetValue(elementTypeID, out retValue))
            {
                return retValue;
            }
            else
            {
                return null;
            }
        }
        public string GetElementTypeIconID(Guid elementTypeID)
        {
            CAttribType attribType = null;

            if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
            {
                return attribType.IconID;
            }

            // Unknown types give an empty string, not null.
            return string.Empty;
        }

        /// <summary>
        /// Find the unique relation because of consideration that the information in the database are equal.
        /// If they are not equal, the ElementView in GlobalQImportFromExcel can not match the name of the element and the type.
        /// Do not use this method for GlobalQImportFromExcel, use GetElementType with AppFlagType instead.
        /// </summary>
        public Guid GetElementTypeGuid(int Dormerio_Typ, int Dormerio_SubTyp)
        {
            Guid elementTypeGuid = Guid.Empty;

            // The pair 0/0 is never resolved here; the three-argument overload also returns
            // Guid.Empty for it.
            if (Dormerio_Typ == 0 && Dormerio_SubTyp == 0)
            {
                return Guid.Empty;
            }

            // A second match returns Guid.Empty at once, so a Guid comes back only when exactly
            // one type has this PreviousType/PreviousSubType pair.
            foreach (CAttribType attribType in m_Dictionary.Values)
            {
                if (attribType.PreviousType == Dormerio_Typ && attribType.PreviousSubType == Dormerio_SubTyp)
                {
                    if (elementTypeGuid != Guid.Empty)
                    {
                        return Guid.Empty;                        
                    }

                    elementTypeGuid = attribType.ObjectID;
                }
            }
            return elementTypeGuid;
        }

        /// <summary>
        /// this method makes it possible to find the right guid of the type when the old object exist out of Dormerio_Typ = 0 and Dormerio_SubTyp = 0.
        /// </summary>
        public Guid GetElementTypeGuid(int Dormerio_Typ, int Dormerio_SubTyp, AppFlagType appflag) 
        {
            if (Dormerio_Typ == 0 && Dormerio_SubTyp == 0)
            {
                return Guid.Empty;
            } 
            

            // A unique match wins before the AppFlag filter is applied.
            Guid elementTypeGuid = GetElementTypeGuid(Dormerio_Typ, Dormerio_SubTyp);

            if (elementTypeGuid != Guid.Empty)
            {
                return elementTypeGuid;
            }

            // Reached when the pair has no match or several; the first type that also has the
            // AppFlag is taken. Example: two types sharing (5, 1) make the overload above return
            // Guid.Empty, and the one whose AppFlag equals appflag is chosen here.
            foreach (CAttribType attribType in this.m_Dictionary.Values)
            {
                if (attribType.PreviousType == Dormerio_Typ && attribType.PreviousSubType == Dormerio_SubTyp && attribType.AppFlag == (int)appflag)
                {
                    elementTypeGuid = attribType.ObjectID;
                    break;
                }
            }

            if (elementTypeGuid == Guid.Empty)
            {
                // Unlike the two-argument overload, a missing match throws instead of returning
                // Guid.Empty.
                throw new Exception(string.Format("ElementType ({0}x{1}) not found!", Dormerio_Typ.ToString(), Dormerio_SubTyp.ToString()));
            }

            return elementTypeGuid;
        }

        public Guid GetElementTypeGuid(string resourceNameID)
        {
            Guid elementTypeGuid = Guid.Empty;

            // The first type with this exact ResourceNameID wins; no match gives Guid.Empty.
            foreach (CAttribType attribType in this.m_Dictionary.Values)
            {
                if (attribType.ResourceNameID == resourceNameID)
                {
                    elementTypeGuid = attribType.ObjectID;
                    break;
                }
            }

            return elementTypeGuid;
        }

        public AttributeCheckList GetAttributeFlag(Guid type)
        {
            CAttribType attribType = null;

            if (m_Dictionary.TryGetValue(type, out attribType))
            {
                // Only AttributeFlag strings starting with "0x" are handed to AttributeCheckList;
                // any other value, or an unknown type, yields null.
                if (!string.IsNullOrEmpty(attribType.AttributeFlag) && attribType.AttributeFlag.StartsWith("0x"))
                {
                    return new AttributeCheckList(attribType.AttributeFlag);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        #region Mindev4 - Exlude Types
        public bool IsDefaultViewInProperty(Guid elementTypeID)
        {
            bool retValue = false;

            CAttribType currentAType = this.GetAttribElementType(elementTypeID);

            if (currentAType == null)
            {
                return retValue;
            }

            // True only for the listed PreviousType values; an unknown id returned false above.
            if ((currentAType.PreviousType == -4) | (currentAType.PreviousType == -7) | (currentAType.PreviousType == -8) | (currentAType.PreviousType == -9) | (currentAType.PreviousType == -19) | (currentAType.PreviousType == -10))
            {
                retValue = true;
            }

            return retValue;
        }

        public bool IsWall(Guid elementTypeID)
        {
            CAttribType attribType = null;

            if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
            {
                // True only for PreviousType 14030; unknown ids give false.
                if (attribType.PreviousType == 14030)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public bool IsSlab(Guid elementTypeID)
        {
            CAttribType attribType = null;

            if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
            {
                // True only for PreviousType 14020; unknown ids give false.
                if (attribType.PreviousType == 14020)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public bool IsKoFe(Guid elementTypeID)
        {
            CAttribType attribType = null;

             if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
             {
                // True only for PreviousType 14101; unknown ids give false.
                if (attribType.PreviousType == 14101)
                {
                    return true;
                }
                else
                {
                    return false;
                }
             }
             else
             {
                 return false;
             }
        }

        #endregion

        #region Mindev4
        /// <summary>
        /// Returns the actual ElementType and all base ElementTypes in a list
        /// </summary>
        public List<Guid> GetBaseElementTypes(Guid elementTypeID)
        {
            // The list starts with the requested type itself and then adds bases level by level.
            // Example: relations (B, A) and (C, B), written as (ObjectID, RelationObjectID), give
            // [A, B, C] for A. A type reached by two paths is added twice, and the relations must
            // not form a cycle, or the loop never ends.
            List<Guid> retValue = new List<Guid>();
            retValue.Add(elementTypeID);
            
            List<CRelation> actualRelations = new List<CRelation>();
            List<CRelation> nextRelations = new List<CRelation>();

            CRelation relation;
            // Seeds the walk with every relation where this type is the derived side.
            for (int i = 0; i < m_ElementTypeRelations.Count; i++)
            {
                relation = m_ElementTypeRelations[i];
                if (relation.RelationObjectID == elementTypeID)
                {
                    actualRelations.Add(relation);
                }
            }

            do
            {
                foreach (CRelation actualRel in actualRelations)
                {
                    for (int i = 0; i < m_ElementTypeRelations.Count; i++)
                    {
                        relation = m_ElementTypeRelations[i];
                        if (relation.RelationObjectID == actualRel.ObjectID)
                        {
                            nextRelations.Add(relation);
                        }
                    }
                    retValue.Add(actualRel.ObjectID);
                }
                // Swaps in the next level; the loop stops once a level finds no further base
                // relations.
                actualRelations.Clear();
                actualRelations.AddRange(nextRelations);
                nextRelations.Clear();
            } while (actualRelations.Count != 0);

            return retValue;
        }        

        #endregion //Mindev4

        #endregion

        #region destructor

        public void Dispose()
        {
            // Clear runs first so the cached objects are disposed before the references are
            // dropped; afterwards the instance can no longer be used.
            Clear();

            m_Dictionary = null;
            m_Format = null;
            m_stringTable = null;
        }

        #endregion


        public bool IsHidden(Guid elementTypeID)
        {
            // Any hidden pair without a unique type adds Guid.Empty to the list, which then makes
            // IsHidden(Guid.Empty) true.
            return (HiddenList.Contains(elementTypeID));
        }

        /// <summary>
        /// Built on first use from four fixed type pairs and then kept; Clear does not reset it.
        /// </summary>
        List<Guid> hiddenList = null;
        private List<Guid> HiddenList
        {
            get
            {
                if (hiddenList == null)
                {
                    hiddenList = new List<Guid>(4);
                    hiddenList.Add(GetElementTypeGuid(-27, -1));
                    hiddenList.Add(GetElementTypeGuid(-14, -1));
                    hiddenList.Add(GetElementTypeGuid(-15, -1));
                    hiddenList.Add(GetElementTypeGuid(-28, -1));
                }
                return hiddenList;
            }
        }

        public List<Guid> GetChilds(Guid parentID)
        {
            // Direct children of parentID from the raw relation rows, joined to the cached types
            // so that children with no cached type drop out, and ordered by PreviousType, then
            // PreviousSubType.
            List<Guid> childs = 
                    (from relation in m_ElementTypeRelations.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                    join type in m_Dictionary.Values on relation.Field<Guid>("RelationObjectID") equals type.ObjectID
                    where relation.Field<Guid>("ObjectID") == parentID
                    orderby type.PreviousType, type.PreviousSubType
                    select relation.Field<Guid>("RelationObjectID")).ToList();

            return childs;
        }

        /// <summary>
        /// Collects every descendant below the direct children, not the direct children themselves.
        /// Example: P→C→G→H returns [G, H] for P. As in GetBaseElementTypes, the relations must not
        /// form a cycle.
        /// </summary>
        public List<Guid> GetGrandchildren(Guid parentID)
        {
            List<Guid> relations = new List<Guid>();

            List<CRelation> actualRelations = new List<CRelation>();
            List<CRelation> nextRelations = new List<CRelation>();

            CRelation relation;
            for (int i = 0; i < m_ElementTypeRelations.Count; i++)
            {
                relation = m_ElementTypeRelations[i];
                if (relation.ObjectID == parentID)
                {
                    actualRelations.Add(relation);
                }
            }

            do
            {
                foreach (CRelation actualRel in actualRelations)
                {
                    for (int i = 0; i < m_ElementTypeRelations.Count; i++)
                    {
                        relation = m_ElementTypeRelations[i];
                        if (relation.ObjectID == actualRel.RelationObjectID)
                        {
                            nextRelations.Add(relation);
                        }
                    }
                }
                // Only the newly found level is added, which is why the first level (direct
                // children) never appears.
                foreach (CRelation dummy in nextRelations)
                {
                    relations.Add(dummy.RelationObjectID);
                }
                actualRelations.Clear();
                actualRelations.AddRange(nextRelations);
                nextRelations.Clear();
            } while (actualRelations.Count != 0);

            return relations;
        }

        /// <summary>
        /// Tests if the input elementType is a parent element and is able to show all of its attribute
        /// values in the AttributeListView because it is not a worksheet and it is an architect-type.
        /// The input-types are basiceleemente.
        /// </summary>
        /// <returns>Type is ParentElement and is able to show all of its attribute</returns>
        public bool IsArchitectParentElement(Guid elementType)
        {
            if (!ElementTypes.IsArchitectObject(elementType))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create a List with Guids of ElementTypes, that is a direct child (for example MD_SLAB) of the parentElement (MD_PARENT_ELEMENT) in the Hierarchy
        /// and filters the List by the flag 
        /// </summary>
        public List<Guid> GetHierarchyChilds(Guid parentID, bool onlyVisible)
        {
            // First throws if parentID has no row; a null Type_Id is treated as the node /1/.
            SqlHierarchyId hid = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                                  where attribType.Field<Guid>("ObjectID") == parentID
                                  select attribType.Field<SqlHierarchyId>("Type_Id")).First();
            if (hid.IsNull)
            {
                hid = SqlHierarchyId.Parse("/1/");
            }
            // With onlyVisible set, rows need VisibilityFlag > 0; otherwise > -1, so a flag of 0
            // also passes.
            long compareVisibility = onlyVisible ? 0 : -1;
            var childs = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                         let hierarchyTypeId = attribType.Field<SqlHierarchyId>("Type_Id")
                         where hierarchyTypeId.GetAncestor(1).ToString() == hid.ToString() && attribType.Field<Int64>("VisibilityFlag") > compareVisibility
                         orderby attribType.Field<SqlHierarchyId>("Type_Id")
                         select attribType.Field<Guid>("ObjectID")).ToList();

            return childs;
        }

        /// <summary>
        /// A List with Guids of childs of a higher level ElementType (E.g. basic element) in the Topology Tree
        /// </summary>
        public List<Guid> GetTopologyChilds(Guid parentID)
        {
            // Same steps as GetHierarchyChilds on Topology_Id, with no visibility filter.
            SqlHierarchyId hid = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                                  where attribType.Field<Guid>("ObjectID") == parentID
                                  select attribType.Field<SqlHierarchyId>("Topology_Id")).First();
            if (hid.IsNull)
            {
                hid = SqlHierarchyId.Parse("/1/");
            }
            var childs = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                         let hierarchyTypeId = attribType.Field<SqlHierarchyId>("Topology_Id")
                         where hierarchyTypeId.GetAncestor(1).ToString() == hid.ToString()
                         orderby attribType.Field<SqlHierarchyId>("Topology_Id")
                         select attribType.Field<Guid>("ObjectID")).ToList();
            return childs;
        }

        public Guid GetModelType(Guid elementType)
        {
            // First throws if elementType has no row in the table.
            SqlHierarchyId hid = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                                  where attribType.Field<Guid>("ObjectID") == elementType
                                  select attribType.Field<SqlHierarchyId>("Type_Id")).First();
            if (hid.IsNull)
            {
                return Guid.Empty;
            }
            // The root / has level 0 and has no model type above it.
            if ((short)hid.GetLevel() < 1) //basiselemente
            {
                return Guid.Empty;
            }
            // Climbs to the level-1 ancestor. Example: /1/3/2/ has level 3, GetAncestor(2) gives
            // /1/, and that row's ObjectID is returned; a level-1 type returns itself. First
            // throws if no row has that node.
            Guid parent = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                                  let hierarchyTypeId = attribType.Field<SqlHierarchyId>("Type_Id")
                                  where hierarchyTypeId.ToString() == hid.GetAncestor((short)hid.GetLevel() - 1).ToString()
                                  select attribType.Field<Guid>("ObjectID")).First();
            return parent;
        }

        public List<Guid> GetMappedTypeToIFC(string  IFCType)
        {
            // Exact string match on IFCType; no match gives an empty list.
            var foundTypes = (from attribType in m_AttribTypeSet.DataSet.Tables[0].Rows.Cast<System.Data.DataRow>()
                              where attribType.Field<string>("IFCType") == IFCType
                              select attribType.Field<Guid>("ObjectID")).ToList();
            return foundTypes;
        }
        public bool TypeIsDescendantOf(Guid elementTypeID, string typeID)
        {
            CAttribType attribType = null;
            // Parse throws on a string that is not a valid hierarchy path, even when the type is
            // unknown.
            SqlHierarchyId compareId = SqlHierarchyId.Parse(typeID);
            if (m_Dictionary.TryGetValue(elementTypeID, out attribType))
            {
                SqlHierarchyId elementTypeID_ = attribType.Type_Id;
                // A node counts as its own descendant, so a Type_Id of /1/ matches a typeID of
                // "/1/".
                if (elementTypeID_.IsDescendantOf(compareId).Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
