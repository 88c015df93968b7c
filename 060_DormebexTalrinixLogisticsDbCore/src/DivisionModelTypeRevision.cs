/*
 * Holds one project's revision selection: a list of per-division revision records and a map from
 * division IDs to lists of model type IDs. DeepClone builds a copy whose collections and records
 * are new objects, so the copy can be edited and later checked against the source with IsEqual.
 * Clear empties both collections in place. Each of the three methods checks the two top-level
 * collections for null before using them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class DivisionModelTypeRevision
    {
        public Guid ProjectID { get; set; }
        public List<RevisionForDivision> RevisionSchemaList { get; set; }
        public Dictionary<Guid, List<Guid>> DivisionModelTypes { get; set; }

        /// <summary>
        /// Starts with an empty ID and empty collections, so two freshly built instances compare
        /// equal through IsEqual.
        /// </summary>
        public DivisionModelTypeRevision()
        {
            ProjectID = Guid.Empty;
            RevisionSchemaList = new List<RevisionForDivision>();
            DivisionModelTypes = new Dictionary<Guid, List<Guid>>();
        }

        /// <summary>
        /// Deep clone this instance.
        /// </summary>
        public DivisionModelTypeRevision DeepClone()
        {
            // The clone starts with the constructor's empty collections, and these are replaced
            // only when the source collection is not null.
            var divModelRevision = new DivisionModelTypeRevision();
            divModelRevision.ProjectID = this.ProjectID;

            if (this.RevisionSchemaList != null)
            {
                divModelRevision.RevisionSchemaList = new List<RevisionForDivision>();
                foreach (var item in this.RevisionSchemaList)
                {
                    // Each record is rebuilt from all eight of its values, so the clone holds its
                    // own record objects rather than shared references.
                    var clonedDiv = new RevisionForDivision(item.DivisionID, item.RevisionActual, item.RevisionForCompare, 
                        item.RevisionActualID, item.RevisionForCompareID, item.RevisionActualNr, item.RevisionForCompareNr,
                        item.ModelTypeID);
                    divModelRevision.RevisionSchemaList.Add(clonedDiv);
                }
            }

            if (this.DivisionModelTypes != null)
            {
                divModelRevision.DivisionModelTypes = new Dictionary<Guid, List<Guid>>();
                foreach (var pair in this.DivisionModelTypes)
                {
                    // A new list is made for each key, so adding or removing model types on the
                    // clone leaves the source's lists unchanged; Guids are value types and are
                    // copied as they are added.
                    var modelTypeList = new List<Guid>();
                    foreach (var modelType in pair.Value)
                    {
                        modelTypeList.Add(modelType);
                    }

                    divModelRevision.DivisionModelTypes.Add(pair.Key, modelTypeList);
                }
            }

            return divModelRevision;
        }

        /// <summary>
        /// Determines whether the specified divModelRevision is equal to this instance.
        /// </summary>
        public bool IsEqual(DivisionModelTypeRevision divModelRevision)
        {
            // The argument is read at once, so it must not be null.
            if (ProjectID != divModelRevision.ProjectID)
            {
                return false;
            }

            // This block runs only when at least one list is set; two null lists count as equal.
            if (RevisionSchemaList != null || divModelRevision.RevisionSchemaList != null)
            {
                // one of it is null
                if (RevisionSchemaList == null || divModelRevision.RevisionSchemaList == null)
                {
                    return false;
                }

                // counts are not equal
                if (RevisionSchemaList.Count != divModelRevision.RevisionSchemaList.Count)
                {
                    return false;
                }

                // Records are matched by position, so the same records in a different order are
                // unequal. Seven fields are compared with !=, from DivisionID through
                // RevisionForCompareNr.
                for (int i = 0; i < divModelRevision.RevisionSchemaList.Count; i++)
                {
                    // data not equal
                    if (RevisionSchemaList[i].DivisionID != divModelRevision.RevisionSchemaList[i].DivisionID)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionActual != divModelRevision.RevisionSchemaList[i].RevisionActual)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionForCompare != divModelRevision.RevisionSchemaList[i].RevisionForCompare)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionActualID != divModelRevision.RevisionSchemaList[i].RevisionActualID)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionForCompareID != divModelRevision.RevisionSchemaList[i].RevisionForCompareID)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionActualNr != divModelRevision.RevisionSchemaList[i].RevisionActualNr)
                    {
                        return false;
                    }

                    if (RevisionSchemaList[i].RevisionForCompareNr != divModelRevision.RevisionSchemaList[i].RevisionForCompareNr)
                    {
                        return false;
                    }
                }
            }

            if (DivisionModelTypes != null || divModelRevision.DivisionModelTypes != null)
            {
                // one of it is null
                if (DivisionModelTypes == null || divModelRevision.DivisionModelTypes == null)
                {
                    return false;
                }

                // The check runs from this instance's side: each of its keys must exist in the
                // other map with a matching list.
                foreach(var divModelType in this.DivisionModelTypes)
                {
                    // if don't contains
                    if (!divModelRevision.DivisionModelTypes.ContainsKey(divModelType.Key))
                    {
                        return false;
                    }

                    var modelTypes = divModelType.Value;
                    var otherModelTypes = divModelRevision.DivisionModelTypes[divModelType.Key];

                    // if one of it is set
                    if (modelTypes != null || otherModelTypes != null)
                    {
                        // one of it is null
                        if (modelTypes == null || otherModelTypes == null)
                        {
                            return false;
                        }

                        // This is a membership test, so order and repeats are ignored. For
                        // example, [A,B] against [B,A,A] passes, because both A and B are found.
                        foreach (var modelType in modelTypes)
                        {
                            // if one model type is different
                            if (!otherModelTypes.Contains(modelType))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        public void Clear()
        {
            if (RevisionSchemaList != null)
            {
                RevisionSchemaList.Clear();
            }

            if (DivisionModelTypes != null)
            {
                // Each inner list is emptied before the map is cleared, so any other reference to
                // one of these lists also sees it empty.
                foreach(var pair in DivisionModelTypes)
                {
                    pair.Value.Clear();
                }
                DivisionModelTypes.Clear();
            }
        }
    }
}
