/*
 * Reads and deletes planning records in a logistics database: attribute rows, view rows, relations
 * between objects, planning-level trees, and the planning-level and product-type assignments of
 * elements. Most readers build a SELECT string with the Guid arguments inlined, hand it to a typed
 * set, call Populate, and return either the whole set or one row. The delete and assign methods
 * that write several rows run between SafeBeginTransaction and SafeEndTransaction. Those two
 * methods share a nesting counter on the connection, so a write method called from inside another
 * one joins the outer transaction instead of committing by itself. A failure ends the transaction
 * with false and rethrows the exception.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DbCore;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Runtime.InteropServices;

    public partial class CDatabase : CDbConnection
    {
        /// <summary>
        /// Single-row reader by ObjectID: fills the set from the query and returns its first row,
        /// or null when nothing matches. Any extra rows for the same ObjectID are ignored. The
        /// other Get-by-ObjectID attribute readers below work the same way and differ only in table
        /// and row type.
        /// </summary>
        public CAttribAction GetAttribAction(Guid objectID)
        {
            CAttribActionSet set = new CAttribActionSet(this, "SELECT * FROM tabAttribAction WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribResourceInstance row for the object, or null if none exists.
        /// </summary>
        public CAttribResourceInstance GetAttribResourceInstance(Guid objectID)
        {
            CAttribResourceInstanceSet set = new CAttribResourceInstanceSet(this, "SELECT * FROM tabAttribResourceInstance WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribComplexityInstance row for the object, or null if none
        /// exists.
        /// </summary>
        public CAttribComplexityInstance GetAttribComplexityInstance(Guid objectID)
        {
            CAttribComplexityInstanceSet set = new CAttribComplexityInstanceSet(this, "SELECT * FROM tabAttribComplexityInstance WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribResourceCapacity row for the capacity object, or null. The
        /// delete methods below use it to find the attribute row that sits beside the two capacity
        /// relations.
        /// </summary>
        public CAttribResourceCapacity GetAttribResourceCapacity(Guid objectID)
        {
            CAttribResourceCapacitySet set = new CAttribResourceCapacitySet(this, "SELECT * FROM tabAttribResourceCapacity WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Removes every capacity percent entry attached to a role. Each Role-ResourceCapacity
        /// relation leads to a capacity object. The role relation, the first
        /// Resource-ResourceCapacity relation of that capacity object, and its
        /// tabAttribResourceCapacity row are deleted together. A capacity whose resource-side
        /// relation is missing is skipped completely, and its role relation stays in place.
        /// </summary>
        public void DeleteCapacityPercentInstancesByRole(Guid roleID)
        {
            // Joins an enclosing transaction if there is one, so all deletes either commit
            // together or are aborted together.
            SafeBeginTransaction();
            try
            {
                // Relations of this name starting at the role. An empty or null set means nothing
                // is deleted, and the transaction is still ended with true.
                CRelationSet set = this.GetRelationSet(roleID, "Role-ResourceCapacity");
                if ((set != null) && (set.Count != 0))
                {
                    for (int i = 0; i < set.Count; i++)
                    {
                        // Looks up the resource side of the same capacity object. It must exist
                        // before anything is deleted, so a half-linked capacity is never partly
                        // removed here.
                        CRelationSet set2 = this.GetOppositeRelationSet(set[i].RelationObjectID, "Resource-ResourceCapacity");
                        if ((set2 != null) && (set2.Count != 0))
                        {
                            // Only the first resource-side relation is deleted. Any further ones
                            // for the same capacity object are left in place.
                            set[i].Delete();
                            set2[0].Delete();
                            // set[i].RelationObjectID is read again after set[i].Delete(), from
                            // the relation object already loaded in memory.
                            CAttribResourceCapacity attribResourceCapacity = this.GetAttribResourceCapacity(set[i].RelationObjectID);
                            if (attribResourceCapacity != null)
                            {
                                attribResourceCapacity.Delete();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rolls back (or marks the outer transaction for abort) before rethrowing, so no
                // delete from this call survives an error.
                SafeEndTransaction(false);
                throw;
            }
            // Commits only when this is the outermost SafeBeginTransaction. Otherwise it just
            // lowers the nesting counter.
            SafeEndTransaction(true);
        }

        /// <summary>
        /// Removes the capacity percent entry of a production facility. Only the first
        /// Resource-ResourceCapacity relation is handled. Its capacity object must also have a
        /// Role-ResourceCapacity relation; if it does, both relations and the capacity attribute
        /// row are deleted. Otherwise nothing changes.
        /// </summary>
        public void DeleteResourceCapacityPercentInstance(Guid productionFacilityID)
        {
            SafeBeginTransaction();
            try
            {
                CRelationSet set = this.GetRelationSet(productionFacilityID, "Resource-ResourceCapacity");
                if ((set != null) && (set.Count != 0))
                {
                    // The capacity object ID is taken before the deletes, so the attribute lookup
                    // further down does not depend on the deleted relation object.
                    Guid relationObjectID = set[0].RelationObjectID;
                    CRelationSet set2 = this.GetOppositeRelationSet(relationObjectID, "Role-ResourceCapacity");
                    if ((set2 != null) && (set2.Count != 0))
                    {
                        // Both sides are deleted in the same transaction, so a capacity is never
                        // left attached to a role but not to a facility.
                        set[0].Delete();
                        set2[0].Delete();
                        CAttribResourceCapacity attribResourceCapacity = this.GetAttribResourceCapacity(relationObjectID);
                        if (attribResourceCapacity != null)
                        {
                            attribResourceCapacity.Delete();
                        }
                    }
                }
            }
            catch (Exception)
            {
                SafeEndTransaction(false);
                throw;
            }
            SafeEndTransaction(true);
        }

        /// <summary>
        /// Deletes a complexity instance object together with one incoming relation of each kind:
        /// ProductType, Role, Complexity and Resource. A kind with no relation is skipped. Further
        /// relations of the same kind beyond the first are not touched. An unknown objectID leaves
        /// the database unchanged and still commits cleanly.
        /// </summary>
        public void DeleteComplexityInstance(Guid objectID)
        {
            SafeBeginTransaction();
            try
            {
                CObject objectInstance = this.GetObject(objectID);
                // Nothing is looked up or deleted when the object does not exist, but the counter
                // is still balanced by the final SafeEndTransaction(true).
                if (objectInstance != null)
                {
                    // The relations are removed before the object they point to.
                    CRelationSet set = this.GetOppositeRelationSet(objectID, "ProductType-ComplexityInstance");
                    if ((set != null) && (set.Count != 0))
                    {
                        set[0].Delete();
                    }
                    CRelationSet set2 = this.GetOppositeRelationSet(objectID, "Role-ComplexityInstance");
                    if ((set2 != null) && (set2.Count != 0))
                    {
                        set2[0].Delete();
                    }
                    CRelationSet set3 = this.GetOppositeRelationSet(objectID, "Complexity-ComplexityInstance");
                    if ((set3 != null) && (set3.Count != 0))
                    {
                        set3[0].Delete();
                    }
                    CRelationSet set4 = this.GetOppositeRelationSet(objectID, "Resource-ComplexityInstance");
                    if ((set4 != null) && (set4.Count != 0))
                    {
                        set4[0].Delete();
                    }
                    // The object itself is deleted last, after its links are gone.
                    objectInstance.Delete();
                }
            }
            catch (Exception)
            {
                SafeEndTransaction(false);
                throw;
            }
            SafeEndTransaction(true);
        }

        /// <summary>
        /// Returns the first tabAttribTimePeriod row for the object, or null.
        /// </summary>
        public CAttribTimePeriod GetTimePeriod(Guid objectID)
        {
            CAttribTimePeriodSet set = new CAttribTimePeriodSet(this, "SELECT * FROM tabAttribTimePeriod WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns every task-role instance row whose ObjectID is the task. The set may be empty,
        /// but it is never null.
        /// </summary>
        public CViewTaskRoleInstanceSet GetViewTaskRoleInstancesByTaskID(Guid taskID)
        {
            CViewTaskRoleInstanceSet set = new CViewTaskRoleInstanceSet(this, string.Format("SELECT * FROM viewTaskRoleInstance WHERE ObjectID='{0}'", taskID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Returns every task-role instance row for the role, across all tasks.
        /// </summary>
        public CViewTaskRoleInstanceSet GetViewTaskRoleInstancesByRoleID(Guid roleID)
        {
            CViewTaskRoleInstanceSet set = new CViewTaskRoleInstanceSet(this, string.Format("SELECT * FROM viewTaskRoleInstance WHERE RoleID='{0}'", roleID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Returns the single instance linking this role to this task. If several match, the first
        /// one is returned; if none match, null.
        /// </summary>
        public CViewTaskRoleInstance GetViewTaskRoleInstance(Guid roleID, Guid taskID)
        {
            CViewTaskRoleInstanceSet set = new CViewTaskRoleInstanceSet(this, string.Format("SELECT * FROM viewTaskRoleInstance WHERE RoleID='{0}' AND ObjectID='{1}'", roleID.ToString(), taskID.ToString()));
            set.Populate();
            if (set.Count == 0)
            {
                return null;
            }
            return set[0];
        }

        /// <summary>
        /// Returns every task/role/product-type instance row for the task, possibly an empty set.
        /// </summary>
        public CViewTaskRoleProductTypeInstanceSet GetViewTaskRoleProductTypeInstancesByTaskID(Guid taskID)
        {
            CViewTaskRoleProductTypeInstanceSet set = new CViewTaskRoleProductTypeInstanceSet(this, string.Format("SELECT * FROM viewTaskRoleProductTypeInstance WHERE ObjectID='{0}'", taskID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Same as the method above, but from the view that also carries the resource.
        /// </summary>
        public CViewTaskRoleProductTypeResourceInstanceSet GetViewTaskRoleProductTypeResourceInstancesByTaskID(Guid taskID)
        {
            CViewTaskRoleProductTypeResourceInstanceSet set = new CViewTaskRoleProductTypeResourceInstanceSet(this, string.Format("SELECT * FROM viewTaskRoleProductTypeResourceInstance WHERE ObjectID='{0}'", taskID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Elements of a project that have the given product type. The project is matched through
        /// tabAttribElement.LogParentID. DISTINCT keeps an element from appearing more than once
        /// when the joins return several matching rows for it.
        /// </summary>
        public CElementSet GetProductTypeElements(Guid projectID, Guid productTypeID)
        {
            CElementSet set = new CElementSet(this, string.Format("SELECT DISTINCT el.* FROM viewElement el INNER JOIN _onElementProductType pt on el.ObjectID = pt.ObjectID INNER JOIN tabAttribElement attEl on el.ObjectID = attEl.ObjectID WHERE pt.ProductTypeID='{0}' AND attEl.LogParentID='{1}'", productTypeID.ToString(), projectID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Every element assigned to the planning level, each returned once.
        /// </summary>
        public CElementSet GetPlanningLevelElements(Guid planningLevelID)
        {
            CElementSet set = new CElementSet(this, string.Format("SELECT DISTINCT el.* FROM viewElement el INNER JOIN _onElementPlanningLevel pl on el.ObjectID = pl.ObjectID WHERE pl.PlanningLevelID='{0}' ", planningLevelID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Elements that are on the planning level and also have the product type. Only their IDs
        /// are returned, as generic objects whose ObjectName is the constant 'Element', not full
        /// element rows.
        /// </summary>
        public CObjectSet GetPlanningLevelProductTypesElements(Guid planningLevelID, Guid productTypeID)
        {
            CObjectSet set = new CObjectSet(this, string.Format("SELECT DISTINCT pl.ObjectID, 'Element' as ObjectName FROM _onElementPlanningLevel pl INNER JOIN _onElementProductType pt on pt.ObjectID = pl.ObjectID WHERE pl.PlanningLevelID='{0}' AND pt.ProductTypeID='{1}'", planningLevelID.ToString(), productTypeID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// All exceptions of one calendar. Here ObjectID is the calendar, not the exception.
        /// </summary>
        public CviewCalendarExceptionSet GetViewCalendarExceptions(Guid calendarID)
        {
            CviewCalendarExceptionSet set = new CviewCalendarExceptionSet(this, string.Format("SELECT * FROM viewCalendarException WHERE ObjectID='{0}'", calendarID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Returns the exception only when exactly one row comes back and its ExceptionID equals
        /// the argument. Zero or several rows give null.
        /// </summary>
        public CviewCalendarException GetViewCalendarException(Guid exceptionID)
        {
            CviewCalendarExceptionSet set = new CviewCalendarExceptionSet(this, string.Format("SELECT * FROM viewCalendarException WHERE ExceptionID='{0}'", exceptionID.ToString()));
            set.Populate();
            if ((set.Count == 1) && (set[0].ExceptionID == exceptionID))
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// The calendar-day entries of one exception.
        /// </summary>
        public CviewCalendarExceptionCalendarDaysSet GetViewCalendarExceptionCalendarDays(Guid exceptionID)
        {
            CviewCalendarExceptionCalendarDaysSet set = new CviewCalendarExceptionCalendarDaysSet(this, string.Format("SELECT * FROM  viewCalendarExceptionCalendarDays WHERE ExceptionID='{0}'", exceptionID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// The weekday entries of one exception.
        /// </summary>
        public CviewCalendarExceptionWeekDaysSet GetViewCalendarExceptionWeekDays(Guid exceptionID)
        {
            CviewCalendarExceptionWeekDaysSet set = new CviewCalendarExceptionWeekDaysSet(this, string.Format("SELECT * FROM viewCalendarExceptionWeekDays WHERE ExceptionID='{0}'", exceptionID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Roles of a mandant, sorted by Name.
        /// </summary>
        public CViewRoleSet GetViewRoleSet(Guid mandantID)
        {
            CViewRoleSet set = new CViewRoleSet(this, string.Format("SELECT * FROM viewRole WHERE MandantID='{0}' ORDER BY Name", mandantID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Distinct unit rows for one object name, sorted by Name. A null objectName is treated as
        /// an empty string.
        /// </summary>
        public CViewUnitSet GetViewUnitSet(string objectName)
        {
            // Single quotes are doubled, so a name such as O'Neil becomes O''Neil inside the SQL
            // literal and stays one string.
            string safeObjectName = (objectName ?? string.Empty).Replace("'", "''");
            // The query is already fully concatenated. string.Format gets no arguments and only
            // passes the text through.
            CViewUnitSet set = new CViewUnitSet(this, string.Format("SELECT DISTINCT ObjectName, Name, Description, ObjectID, Symbol FROM viewUnit WHERE ObjectName='" + safeObjectName + "' ORDER BY Name", new object[0]));
            set.Populate();
            return set;
        }

        /// <summary>
        /// One unit row, matched by both object name and ObjectID. The first row is returned, or
        /// null when none match.
        /// </summary>
        public CViewUnit GetViewUnit(Guid ObjectID, string objectName)
        {
            string safeObjectName = (objectName ?? string.Empty).Replace("'", "''");
            CViewUnitSet set = new CViewUnitSet(this, string.Format("SELECT * FROM viewUnit WHERE ObjectName='" + safeObjectName + "' AND ObjectID ='" + ObjectID.ToString() + "' ORDER BY Name", new object[0]));
            set.Populate();
            if (((set != null) && (set != null)) && (set.Count > 0))
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Only valid actions (IsObjectValid = 1) of the mandant, sorted by Sequence and then Name,
        /// with a fixed column list.
        /// </summary>
        public CViewActionSet GetViewActionSet(Guid mandantID)
        {
            string sqlQuery = "SELECT ObjectID, [Name], [Description], [Sequence], [ExecutionMode], [SFunction], [Image], [IsObjectValid], [MandantID] " + "FROM viewAction " + "WHERE (IsObjectValid = 1) AND (MandantID = '" + mandantID.ToString() + "') " + "ORDER BY Sequence, Name ";
            CViewActionSet set = new CViewActionSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Loads whatever the parameterless CViewActionSet constructor selects, without a mandant
        /// filter.
        /// </summary>
        public CViewActionSet GetViewActionSet()
        {
            CViewActionSet set = new CViewActionSet(this);
            set.Populate();
            return set;
        }

        /// <summary>
        /// The filtering by execution mode is done inside the CViewActionSet constructor.
        /// </summary>
        public CViewActionSet GetViewActionSet(ActionExecutionMode ExecutionMode)
        {
            CViewActionSet set = new CViewActionSet(this, ExecutionMode);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Filters by both mandant and execution mode, through the set constructor.
        /// </summary>
        public CViewActionSet GetViewActionSet(Guid mandantID, ActionExecutionMode ExecutionMode)
        {
            CViewActionSet set = new CViewActionSet(this, mandantID, ExecutionMode);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Product types of a mandant, in the order the view returns them.
        /// </summary>
        public CViewProductTypeSet GetViewProductTypeSet(Guid mandantID)
        {
            CViewProductTypeSet set = new CViewProductTypeSet(this, string.Format("SELECT * FROM viewProductType WHERE MandantID='{0}'", mandantID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Project statuses of a mandant, sorted by Sequence.
        /// </summary>
        public CViewProjectStatusSet GetViewProjectStatusSet(Guid mandantID)
        {
            CViewProjectStatusSet set = new CViewProjectStatusSet(this, string.Format("SELECT * FROM viewProjectStatus WHERE MandantID='{0}' order by Sequence", mandantID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// Complexities of a mandant, sorted by Sequence.
        /// </summary>
        public CViewComplexitySet GetViewComplexitySet(Guid mandantID)
        {
            CViewComplexitySet set = new CViewComplexitySet(this, string.Format("SELECT * FROM viewComplexity WHERE MandantID='{0}' order by Sequence", mandantID.ToString()));
            set.Populate();
            return set;
        }

        /// <summary>
        /// The lookup is limited to the current mandant (CurrentTIMMandant), so a role of another
        /// mandant gives null even when its ID exists.
        /// </summary>
        public CViewRole GetViewRole(Guid objectID)
        {
            CViewRoleSet set = new CViewRoleSet(this, string.Format("SELECT * FROM viewRole WHERE ObjectID = '{0}' AND MandantID='{1}'", objectID.ToString(), this.CurrentTIMMandant.ToString()));
            set.Populate();
            if (set.Count == 0)
            {
                return null;
            }
            return set[0];
        }

        /// <summary>
        /// Product type by ID, also limited to CurrentTIMMandant. Returns null if it is not visible
        /// there.
        /// </summary>
        public CViewProductType GetViewProductType(Guid objectID)
        {
            CViewProductTypeSet set = new CViewProductTypeSet(this, string.Format("SELECT * FROM viewProductType WHERE ObjectID = '{0}' AND MandantID='{1}'", objectID.ToString(), this.CurrentTIMMandant.ToString()));
            set.Populate();
            if (set.Count == 0)
            {
                return null;
            }
            return set[0];
        }

        /// <summary>
        /// Looks the row up by its own AttribRelationTaskDependencyID, not by RelationID. The Guid
        /// is concatenated directly, which gives the same hyphenated text as ToString().
        /// </summary>
        public CAttribRelationTaskDependency GetAttribTaskDependency(Guid dependencyID)
        {
            CAttribRelationTaskDependencySet set = new CAttribRelationTaskDependencySet(this, "SELECT * FROM tabAttribRelationTaskDependency WHERE AttribRelationTaskDependencyID ='" + dependencyID + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribProductType row for the object, or null.
        /// </summary>
        public CAttribProductType GetAttribProductType(Guid objectID)
        {
            CAttribProductTypeSet set = new CAttribProductTypeSet(this, "SELECT * FROM tabAttribProductType WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute row of one PlanningLevel-ProductType relation, found by RelationID.
        /// </summary>
        public CAttribRelationPlanningLevelProductType GetAttribRelationPlanningLevelProductType(Guid relationID)
        {
            string sqlQuery = "SELECT * FROM " + "tabAttribRelationPlanningLevelProductType" + " WHERE RelationID='" + relationID.ToString() + "'";
            CAttribRelationPlanningLevelProductTypeSet set = new CAttribRelationPlanningLevelProductTypeSet(this, sqlQuery);
            set.Populate();
            // Requires exactly one row. Duplicate rows for the same relation give null, just like
            // a missing row.
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute rows of all PlanningLevel-ProductType relations that start at the planning
        /// level. The join on tabRelation limits the result to relations with that name.
        /// </summary>
        public CAttribRelationPlanningLevelProductTypeSet GetAttribRelationPlanningLevelProductTypeSet(Guid planningLevelID)
        {
            string sqlQuery = "SELECT tabAttribRelationPlanningLevelProductType.* FROM " + "tabAttribRelationPlanningLevelProductType INNER JOIN tabRelation " + "ON tabAttribRelationPlanningLevelProductType.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + planningLevelID.ToString() + "'" + " AND tabRelation.RelationName='" + "PlanningLevel-ProductType" + "'";
            CAttribRelationPlanningLevelProductTypeSet set = new CAttribRelationPlanningLevelProductTypeSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Production facility from its view. Returns null unless exactly one row matches.
        /// </summary>
        public CProductionFacility GetProductionFacility(Guid objectID)
        {
            CProductionFacilitySet set = new CProductionFacilitySet(this, "SELECT * FROM viewProductionFacility WHERE ObjectID='" + objectID + "'");
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribLoad row for the object, or null.
        /// </summary>
        public CAttribLoad GetAttribLoad(Guid objectID)
        {
            CAttribLoadSet set = new CAttribLoadSet(this, "SELECT * FROM tabAttribLoad WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Reads a Guid setting stored in tabAttribGuidAttrib under a fixed FreeAttribID. Returns
        /// Guid.Empty when the setting is absent. If several rows exist, the first one's value is
        /// used.
        /// </summary>
        public Guid GetDefaultCatalogueMandant()
        {
            CAttribGuidAttribSet set = new CAttribGuidAttribSet(this, "SELECT * FROM tabAttribGuidAttrib WHERE tabAttribGuidAttrib.FreeAttribID = N'b2499617-6982-4f43-b062-68fffca7528d'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0].Value;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the first tabAttribComplexity row for the object, or null.
        /// </summary>
        public CAttribComplexity GetAttribComplexity(Guid objectID)
        {
            CAttribComplexitySet set = new CAttribComplexitySet(this, "SELECT * FROM tabAttribComplexity WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribProjectStatus row for the object, or null.
        /// </summary>
        public CAttribProjectStatus GetAttribProjectStatus(Guid objectID)
        {
            CAttribProjectStatusSet set = new CAttribProjectStatusSet(this, "SELECT * FROM tabAttribProjectStatus WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first tabAttribPlanningLog row for the object, or null.
        /// </summary>
        public CAttribPlanningLog GetAttribPlanningLog(Guid objectID)
        {
            CAttribPlanningLogSet set = new CAttribPlanningLogSet(this, "SELECT * FROM tabAttribPlanningLog WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Runs the caller's SQL text unchanged. The caller must select columns that match
        /// CAttribRelationCalendarProperties.
        /// </summary>
        public CAttribRelationCalendarPropertiesSet GetAttribRelationCalendarPropertiesSet(string sqlCommand)
        {
            CAttribRelationCalendarPropertiesSet set = new CAttribRelationCalendarPropertiesSet(this, sqlCommand);
            set.Populate();
            return set;
        }

        /// <summary>
        /// The query for this relation is built by the set's constructor.
        /// </summary>
        public CAttribRelationCalendarPropertiesSet GetAttribRelationCalendarPropertiesSet(Guid relationID)
        {
            CAttribRelationCalendarPropertiesSet set = new CAttribRelationCalendarPropertiesSet(this, relationID);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Walks up the planning-level tree from levelID. With parentType Guid.Empty, it returns
        /// the direct parent relation. Otherwise it climbs until it reaches a parent whose
        /// PlanningLevelType equals parentType, and returns the relation to that parent. The result
        /// is null once a level along the way has no single parent.
        /// </summary>
        public CRelation GetPlanningLevelParent(Guid levelID, Guid parentType)
        {
            // Parent links are relations of three names that point at the level. The LEFT JOIN
            // with "d.RelationID IS NULL" drops relations that carry a task-dependency row, so
            // dependency links are never taken for tree edges.
            CRelationSet set = this.GetRelationSet("SELECT r.* FROM tabRelation r LEFT OUTER JOIN tabAttribRelationTaskDependency d ON r.RelationID = d.RelationID" + " WHERE (r.RelationObjectID='" + levelID + "') AND (r.RelationName = 'PlanningLevel-PlanningLevel' OR r.RelationName = 'Project-PlanningLevel' OR r.RelationName = 'Template-PlanningLevel') AND d.RelationID IS NULL"
                );
            // Zero parents or several parent relations both end the search with null.
            if (((set != null) && (set.Count == 1)) && (set != null))
            {
                // Guid.Empty means any parent: the nearest one is returned with no type check.
                if (Guid.Empty == parentType)
                {
                    return set[0];
                }
                // Reads the parent's planning-level attribute. When it is missing (for example at
                // a project or template) or of another type, the search goes on one level higher.
                CAttribPlanningLevel planningLevel = this.GetAttribPlanningLevel(set[0].ObjectID);
                if ((planningLevel != null) && (planningLevel.PlanningLevelType == parentType))
                {
                    return set[0];
                }
                // Recursion with the parent as the new start. For a chain A→B→C where only C
                // matches, a call for A checks B, then recurses for B and returns the B–C
                // relation.
                return this.GetPlanningLevelParent(set[0].ObjectID, parentType);
            }
            return null;
        }

        /// <summary>
        /// Returns the tree relation from parentID down to childID, using the same three relation
        /// names and the same task-dependency exclusion as above. Returns null unless exactly one
        /// such relation exists.
        /// </summary>
        public CRelation GetPlanningLevelChild(Guid parentID, Guid childID)
        {
            CRelation parent = null;
            CRelationSet set = this.GetRelationSet("SELECT r.* FROM tabRelation r LEFT OUTER JOIN tabAttribRelationTaskDependency d ON r.RelationID = d.RelationID" + " WHERE (r.ObjectID='" + parentID + "') AND (r.RelationObjectID='" + childID + "') AND (r.RelationName = 'PlanningLevel-PlanningLevel' OR r.RelationName = 'Project-PlanningLevel'OR r.RelationName = 'Template-PlanningLevel') AND d.RelationID IS NULL"
                );
            if (((set != null) && (set.Count == 1)) && (set != null))
            {
                parent = set[0];
            }
            return parent;
        }

        /// <summary>
        /// All tree relations starting at parentID, meaning its direct children, without relations
        /// that carry a task-dependency row.
        /// </summary>
        public CRelationSet GetPlanningLevelChilds(Guid parentID)
        {
            CRelationSet set = this.GetRelationSet("SELECT r.* FROM tabRelation r LEFT OUTER JOIN tabAttribRelationTaskDependency d ON r.RelationID = d.RelationID" + " WHERE (r.ObjectID='" + parentID + "') AND (r.RelationName = 'PlanningLevel-PlanningLevel' OR r.RelationName = 'Project-PlanningLevel' OR r.RelationName = 'Template-PlanningLevel') AND d.RelationID IS NULL"
                );
            return set;
        }

        /// <summary>
        /// Returns the first tabAttribProductTypeInstance row for the object, or null.
        /// </summary>
        public CAttribProductTypeInstance GetAttribProductTypeInstance(Guid objectID)
        {
            CAttribProductTypeInstanceSet set = new CAttribProductTypeInstanceSet(this, "SELECT * FROM tabAttribProductTypeInstance WHERE ObjectID ='" + objectID.ToString() + "'");
            set.Populate();
            if (set.Count > 0)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute row of one RoleInstance-Element relation by RelationID. Returns null unless
        /// exactly one row matches.
        /// </summary>
        public CAttribRelationRoleInstanceElement GetAttribRelationRoleInstanceElement(Guid relationID)
        {
            string sqlQuery = "SELECT * FROM " + "tabAttribRelationRoleInstanceElement" + " WHERE RelationID='" + relationID.ToString() + "'";
            CAttribRelationRoleInstanceElementSet set = new CAttribRelationRoleInstanceElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute rows of every RoleInstance-Element relation starting at the role instance.
        /// </summary>
        public CAttribRelationRoleInstanceElementSet GetAttribRelationRoleInstanceElementSet(Guid roleInstanceID)
        {
            string sqlQuery = "SELECT tabAttribRelationRoleInstanceElement.* FROM " + "tabAttribRelationRoleInstanceElement INNER JOIN tabRelation " + "ON tabAttribRelationRoleInstanceElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + roleInstanceID.ToString() + "'" + " AND tabRelation.RelationName='" + "RoleInstance-Element" + "'";
            CAttribRelationRoleInstanceElementSet set = new CAttribRelationRoleInstanceElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Attribute row for the one relation between this role instance and this element. Returns
        /// null when there are none or several.
        /// </summary>
        public CAttribRelationRoleInstanceElement GetAttribRelationRoleInstanceElement(Guid roleInstanceID, Guid elementID)
        {
            string sqlQuery = "SELECT tabAttribRelationRoleInstanceElement.* FROM " + "tabAttribRelationRoleInstanceElement INNER JOIN tabRelation " + "ON tabAttribRelationRoleInstanceElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + roleInstanceID.ToString() + "'" + " AND tabRelation.RelationObjectID = '" + elementID.ToString() + "'" + " AND tabRelation.RelationName='" + "RoleInstance-Element" + "'";
            CAttribRelationRoleInstanceElementSet set = new CAttribRelationRoleInstanceElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute row of one ResourceInstance-Element relation by RelationID. Returns null
        /// unless exactly one row matches.
        /// </summary>
        public CAttribRelationResourceInstanceElement GetAttribRelationResourceInstanceElement(Guid relationID)
        {
            string sqlQuery = "SELECT * FROM " + "tabAttribRelationResourceInstanceElement" + " WHERE RelationID='" + relationID.ToString() + "'";
            CAttribRelationResourceInstanceElementSet set = new CAttribRelationResourceInstanceElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute rows of every ResourceInstance-Element relation starting at the resource
        /// instance.
        /// </summary>
        public CAttribRelationResourceInstanceElementSet GetAttribRelationResourceInstanceElementSet(Guid ResourceInstanceID)
        {
            string sqlQuery = "SELECT tabAttribRelationResourceInstanceElement.* FROM " + "tabAttribRelationResourceInstanceElement INNER JOIN tabRelation " + "ON tabAttribRelationResourceInstanceElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + ResourceInstanceID.ToString() + "'" + " AND tabRelation.RelationName='" + "ResourceInstance-Element" + "'";
            CAttribRelationResourceInstanceElementSet set = new CAttribRelationResourceInstanceElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Attribute row for the relation between this resource instance and this element. Returns
        /// null unless it is unique.
        /// </summary>
        public CAttribRelationResourceInstanceElement GetAttribRelationResourceInstanceElement(Guid ResourceInstanceID, Guid elementID)
        {
            string sqlQuery = "SELECT tabAttribRelationResourceInstanceElement.* FROM " + "tabAttribRelationResourceInstanceElement INNER JOIN tabRelation " + "ON tabAttribRelationResourceInstanceElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + ResourceInstanceID.ToString() + "'" + " AND tabRelation.RelationObjectID = '" + elementID.ToString() + "'" + " AND tabRelation.RelationName='" + "ResourceInstance-Element" + "'";
            CAttribRelationResourceInstanceElementSet set = new CAttribRelationResourceInstanceElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute row of one ProductType-Element relation by RelationID. Returns null unless
        /// exactly one row matches.
        /// </summary>
        public CAttribRelationProductTypeElement GetAttribRelationProductTypeElement(Guid relationID)
        {
            string sqlQuery = "SELECT * FROM " + "tabAttribRelationProductTypeElement" + " WHERE RelationID='" + relationID.ToString() + "'";
            CAttribRelationProductTypeElementSet set = new CAttribRelationProductTypeElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Attribute rows of every ProductType-Element relation starting at the product type.
        /// AssignProductTypeToElements creates these rows together with the relations.
        /// </summary>
        public CAttribRelationProductTypeElementSet GetAttribRelationProductTypeElementSet(Guid productTypeID)
        {
            string sqlQuery = "SELECT tabAttribRelationProductTypeElement.* FROM " + "tabAttribRelationProductTypeElement INNER JOIN tabRelation " + "ON tabAttribRelationProductTypeElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + productTypeID.ToString() + "'" + " AND tabRelation.RelationName='" + "ProductType-Element" + "'";
            CAttribRelationProductTypeElementSet set = new CAttribRelationProductTypeElementSet(this, sqlQuery);
            set.Populate();
            return set;
        }

        /// <summary>
        /// Attribute row for the relation between this product type and this element. Returns null
        /// unless it is unique.
        /// </summary>
        public CAttribRelationProductTypeElement GetAttribRelationProductTypeElement(Guid productTypeID, Guid elementID)
        {
            string sqlQuery = "SELECT tabAttribRelationProductTypeElement.* FROM " + "tabAttribRelationProductTypeElement INNER JOIN tabRelation " + "ON tabAttribRelationProductTypeElement.RelationID = tabRelation.RelationID" + " WHERE tabRelation.ObjectID = '" + productTypeID.ToString() + "'" + " AND tabRelation.RelationObjectID = '" + elementID.ToString() + "'" + " AND tabRelation.RelationName='" + "ProductType-Element" + "'";
            CAttribRelationProductTypeElementSet set = new CAttribRelationProductTypeElementSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Unit definition of an object for one unit name. Both IDs must match, and exactly one row
        /// must exist.
        /// </summary>
        public CAttribUnitDef GetAttribUnitDef(Guid objectID, Guid attribUnitNameID)
        {
            string sqlQuery = "SELECT * FROM " + "tabAttribUnitDef" + " WHERE ObjectID='" + objectID.ToString() + "'" + " AND AttribUnitNameID='" + attribUnitNameID.ToString() + "'";
            CAttribUnitDefSet set = new CAttribUnitDefSet(this, sqlQuery);
            set.Populate();
            if (set.Count == 1)
            {
                return set[0];
            }
            return null;
        }

        /// <summary>
        /// Opens a transaction, or joins the one already open, and counts nesting depth in
        /// _beginTransactioncalls. Only the outermost call starts a real transaction. Example:
        /// outer call (counter 0→1, begins), inner call (1→2, no new transaction).
        /// </summary>
        public virtual void SafeBeginTransaction()
        {
            // Makes sure the connection is open before the transaction state is checked.
            this.Connect();
            // A new transaction starts only when none is open and no call is outstanding. This
            // lets nested write methods run inside their caller's transaction.
            if ((this.Transaction == null) && (this._beginTransactioncalls == 0))
            {
                this.BeginTransaction();
            }
            // Each call must be matched by exactly one SafeEndTransaction.
            this._beginTransactioncalls++;
        }

        /// <summary>
        /// Closes one nesting level. A commit happens only when the counter drops to zero.
        /// Continuing the example: inner end(true) (2→1, nothing happens), then outer end(true)
        /// (1→0, Commit).
        /// </summary>
        public virtual void SafeEndTransaction(bool commitChanges)
        {
            // The counter is lowered before the checks, so the outermost call sees zero.
            this._beginTransactioncalls--;
            if (!commitChanges)
            {
                // Any failure collapses all nesting levels. The transaction is aborted right away,
                // even when this happens inside an inner call.
                this._beginTransactioncalls = 0;
            }
            // With no open transaction, the counter only changes and nothing is committed or
            // aborted.
            if ((this.Transaction != null) && (this._beginTransactioncalls == 0))
            {
                if (commitChanges)
                {
                    this.Commit();
                }
                else
                {
                    this.Abort();
                }
            }
        }

        /// <summary>
        /// Helper for a list of elements: finds the ObjectID of the first opposite
        /// PlanningLevel-Project relation of the given level and passes it, held as projectID, to
        /// the overload below with bUpdate false. A null or empty list, an empty level ID, or a
        /// missing relation means nothing is done.
        /// </summary>
        public void AssignPlanningLevelToElements(Guid buildingLevelID, List<Guid> elementsLst)
        {
            if ((elementsLst != null) && (elementsLst.Count != 0))
            {
                if (buildingLevelID != Guid.Empty)
                {
                    // The set is null or empty when the level has no such relation, and then no
                    // element is touched.
                    CRelationSet set = this.GetOppositeRelationSet(buildingLevelID, "PlanningLevel-Project");
                    if ((set != null) && (set.Count != 0))
                    {
                        Guid projectID = set[0].ObjectID;
                        // With bUpdate false, only elements that have no PlanningLevel-Element
                        // relation yet get one. Existing relations stay as they are.
                        this.AssignPlanningLevelToElements(projectID, elementsLst, false);
                    }
                }
            }
        }

        /// <summary>
        /// Links each element to a planning level through a PlanningLevel-Element relation, all in
        /// one transaction. Missing links are created. An existing link is moved to the new level
        /// only when bUpdate is true and the current level has no PlanningLevel-Project relation.
        /// Guid.Empty as the level removes existing links.
        /// </summary>
        public void AssignPlanningLevelToElements(Guid planningLevelID, List<Guid> elementLst, bool bUpdate)
        {
			SafeBeginTransaction();
            try
            {
				// An empty or null list still ends the transaction it opened, so the nesting
				// counter stays balanced.
				if(elementLst==null||elementLst.Count==0)
				{
					SafeEndTransaction(true);
					return;
				}

				CRelationSet relSet;
                CRelation rel;
                CRelationSet parentRelSet;
                CRelation newParent;

                foreach (Guid id in elementLst)
                {
                    // The current planning-level link of the element. The set is null or empty
                    // when the element has not been assigned yet.
                    relSet = GetOppositeRelationSet(id, "PlanningLevel-Element");
                    
					//erzeug die Verbindung, wenn noch nicht bestehend
					if (relSet == null || relSet.Count == 0)
					{
						// With Guid.Empty and no existing link there is nothing to do, so the
						// element is skipped.
						if (planningLevelID != Guid.Empty)
						{
							rel = new CRelation(this, planningLevelID, id, "PlanningLevel-Element");
							rel.Update();
						}
					}
					//  Wenn die Verbindung schon angelegt ist, 
					// aendern und Eltern-Element aktualisieren, aber nur wenn Element nicht diretkt in Projekt liegt
					else if (planningLevelID != Guid.Empty && relSet[0].ObjectID != planningLevelID && bUpdate != false)
					{
						
						// Checks whether the element's current level has a PlanningLevel-Project
						// relation. If it does, the element stays where it is, even when bUpdate
						// is true.
						parentRelSet = GetRelationSet(relSet[0].ObjectID, "PlanningLevel-Project");
						if (parentRelSet == null || parentRelSet.Count == 0)
						{
							// The existing relation is reused and re-pointed by changing its
							// ObjectID, instead of being deleted and created again.
							newParent = relSet[0];
							newParent.ObjectID = planningLevelID;
							newParent.Update();
						}

					}

					else if (planningLevelID == Guid.Empty && relSet != null && relSet.Count != 0)
					{
						// Guid.Empty unassigns: the first link is deleted, whatever bUpdate is set
						// to.
						relSet[0].Delete();
					}
				}//for
			}
			catch (Exception ex)
			{
				// Aborts every write made for the earlier elements of the list, then rethrows.
				SafeEndTransaction(false);
				throw ex;
			}
            SafeEndTransaction(true);
        }

        /// <summary>
        /// Gives each element the product type of its element type, using ProductType-Element
        /// relations. The first phase reads outside any transaction and builds an
        /// element→product-type map. The second phase writes the relations inside one transaction.
        /// Elements that have no attribute row, or whose type has no product type, are skipped.
        /// When overwriteAll is false, existing relations are kept.
        /// </summary>
        public void AssignProductTypeToElements(List<Guid> elementsLst, bool overwriteAll)
        {
            //Wenn kein Element vorhanden einfach raus
            if (elementsLst == null || elementsLst.Count == 0)
                return;

            //Hashtable um die Elementtypen auf den Produkttyp zu mappen (Performance)
            Dictionary<Guid, Guid> elementTypeToProductType = new Dictionary<Guid, Guid>();

            // Makes each element unique: an element listed twice is written only once, with its
            // first resolved product type.
            Dictionary<Guid, Guid> elementToProductType = new Dictionary<Guid, Guid>();

            CAttribElement elAttrib;
            Guid productTypeID;

            //Schleife ueber die Elementliste und Type ermitteln
            //dann Produkttyp ermitteln
            foreach (Guid el in elementsLst)
            {
                // An element with no tabAttribElement row has no type, so it is skipped.
                elAttrib = GetAttribElement(el);

                if (elAttrib == null)
                    continue;

                // Reset for each element, so a value from the previous element is never carried
                // over when the lookup gives nothing.
                productTypeID = Guid.Empty;

                //Wenn einmal bestimmt, aus Cache holen
                if (elementTypeToProductType.ContainsKey(elAttrib.ElementTyp))
                    elementTypeToProductType.TryGetValue(elAttrib.ElementTyp, out productTypeID);
                else
                    productTypeID = GetProductTypeByElementType(elAttrib.ElementTyp);

                //Wenn kein Produkttype gefunden wird nicht beachten
                // Sollte eigentlich nicht passieren, da jedem Elementtype ein Produkttyp zugeordnet wird
                if (productTypeID == Guid.Empty)
                    continue;

                //Vorgang in Hashtable festhalten, damit nicht das selbe Element mehrfach zugeordnet wird
                if (!elementTypeToProductType.ContainsKey(elAttrib.ElementTyp))
                    elementTypeToProductType.Add(elAttrib.ElementTyp, productTypeID);


                // Example: elements A and B of type T1 and element C with no attribute row. A
                // resolves T1 to P through GetProductTypeByElementType and caches it. B reads P
                // from the cache. C is skipped. The map ends up as {A: P, B: P}.
                if (!elementToProductType.ContainsKey(el))
                    elementToProductType.Add(el, productTypeID);
                
            }


            //Wenn kein Elemente gefunden raus hier
            if (elementToProductType.Count == 0)
                return;


            Guid prodTypeID;
            CRelationSet relSet;
            CRelation rel;
            CAttribRelationProductTypeElement relRel;

            //Jetzt Elemente die einem Type zugeordnet sind mit PT Relation
            //abspeichern
            try
            {
                // Only the write phase is transactional. The lookups above run before it.
                SafeBeginTransaction();

                foreach (Guid el in elementToProductType.Keys)
                {
                    prodTypeID = Guid.Empty;
                    // Always succeeds, because el comes from this same dictionary's keys.
                    elementToProductType.TryGetValue(el, out prodTypeID);

                    //relation holen
                    relSet = GetOppositeRelationSet(el, "ProductType-Element");

                    // Wenn noch keine Rel vorhanden ist beide Objekte anlegen
                    if (relSet == null || relSet.Count == 0)
                    {
                        // A new link from the product type to the element is created and saved
                        // first, so that its RelationID exists.
                        rel = new CRelation(this, prodTypeID, el, "ProductType-Element");
                        rel.Update();

                        // Every newly created link also gets its attribute row, keyed by the
                        // RelationID just saved. GetAttribRelationProductTypeElement relies on
                        // finding that row.
                        relRel = new CAttribRelationProductTypeElement(this, rel.RelationID);
                        relRel.Update();
                    }
                    //ansonsten ProductTypen ueberschreiben
                    else if (overwriteAll)
                    {
                        //nur wenn angegeben ueberschreiben
                        rel = relSet[0];
                        // Only the relation's product type is replaced. Its existing attribute row
                        // is kept as it is.
                        rel.ObjectID = prodTypeID;
                        rel.Update();
                    }
                }// for
            }
            catch (Exception ex)
            {
                // Aborts all relations written so far for this list, then rethrows.
                SafeEndTransaction(false);
                throw ex;
            }
            SafeEndTransaction(true);
        }
    }
}
