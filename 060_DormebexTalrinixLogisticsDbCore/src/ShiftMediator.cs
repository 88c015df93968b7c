/*
 * Keeps the shift definitions of one mandant as CShiftDef entries in the inherited TablesEx. The
 * constructor loads them, and AddNewValue and AddNewCopiedValue create shifts flagged IsNewTable.
 * RemoveValue affects memory only. SaveObjects inserts CObject rows for new shifts, updates
 * general and shift attributes for all, and soft-deletes IDs queued in DeleteObjects. CanRemove
 * asks the user to confirm through a WinForms message box when the shift is still linked to
 * planning units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbCore.Helpers;
namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ShiftMediator : BaseObjectMediatorForMandant
    {
        public ShiftMediator(CDatabase Database, Guid mandantID)
            : base(Database, mandantID)
        {
            CShiftDefSet shiftDefSet = m_Database.GetShiftDefSet(mandantID);

            // Runs before the first AddValue, because AddValue writes into TablesEx.
            InitDictionaries(shiftDefSet.Count);
            for (int i = 0; i < shiftDefSet.Count; i++)
            {
                CShiftDef shiftEx = shiftDefSet[i];
                AddValue(shiftEx);
            }
        }

        public override ICatalogItem  AddNewValue(string name, int type)
        {
            CShiftDef shiftEx = new CShiftDef(m_Database, Guid.NewGuid());
            // For example, "Shift" with FindNewNameNr returning 2 gives "Shift 2".
            shiftEx.Name = name + " " + FindNewNameNr(String.Empty).ToString();
            shiftEx.Description = "";
            shiftEx.IsNewTable = true;
            // A new shift starts at the current local time and lasts 8 hours.
            shiftEx.ShiftStartTime = DateTime.Now;
            shiftEx.ShiftLength = new TimeSpan(8, 0, 0);
            // The current user and app are cleared to Guid.Empty when SaveObjects stores the
            // shift.
            shiftEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            shiftEx.AppID = m_Database.Session.CurrentAppID;
            shiftEx.MandantID = MandantID;

            AddValue(shiftEx);
            return shiftEx;
        }

     

        public override ICatalogItem AddNewCopiedValue(ICatalogItem tableEx)
        {
            if (!(tableEx is CShiftDef))
            {
                // Anything that is not a CShiftDef, null included, is rejected.
                throw new ArgumentOutOfRangeException();
            }
            CShiftDef shiftEx = new CShiftDef(m_Database, Guid.NewGuid());
            // The copy takes a renumbered name, the description, ShiftNumber and ShiftStartTime.
            // ShiftLength is reset to 8 hours rather than copied.
            shiftEx.Name = SetNextNameNr(((CShiftDef)tableEx).Name);
            shiftEx.Description = ((CShiftDef)tableEx).Description;
            shiftEx.IsNewTable = true;
            shiftEx.ShiftNumber = ((CShiftDef)tableEx).ShiftNumber;
            shiftEx.ShiftStartTime = ((CShiftDef)tableEx).ShiftStartTime;
            shiftEx.ShiftLength = new TimeSpan(8, 0, 0);
            shiftEx.UserID = m_Database.Session.CurrentUser.ObjectID;
            shiftEx.AppID = m_Database.Session.CurrentAppID;
            shiftEx.MandantID = MandantID;

            AddValue(shiftEx);
            return shiftEx;
        }
        public override void RemoveValue(Guid objectID)
        {
            // Drops the shift from memory only; the database changes in SaveObjects, for IDs
            // listed in DeleteObjects.
            TablesEx.Remove(objectID);
        }
        private void AddValue(CShiftDef tableEx)
        {
            TablesEx.Add(tableEx.ObjectID, tableEx);
        }
        public override  CAttribShift GetAttribShift(Guid objectID)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                return tableEx.AttribShift;
            }
            return null;
        }
        public override void SetAttribShift(Guid objectID, CAttribShift shift)
        {
            CDbTableEx tableEx = null;
            if (TablesEx.TryGetValue(objectID, out tableEx))
            {
                tableEx.AttribShift = shift;
            }
        }
        public override string GetIconID(Guid TypeID)
        {
            // Every type gets the same icon.
            return "IconCompany";
        }
        public override void SaveObjects(string objectName)
        {
            foreach (CShiftDef tableEx in TablesEx.Values)
            {
                // A new shift needs its CObject row under objectName before its attributes are
                // updated; the flag is cleared so it is inserted once.
                if (tableEx.IsNewTable)
                {
                    CObject dbObject = new CObject(m_Database, tableEx.ObjectID);
                    dbObject.ObjectName = objectName;
                    dbObject.Update();
                    tableEx.IsNewTable = false;
                    tableEx.UserID = Guid.Empty;
                    tableEx.AppID = Guid.Empty;
                }
                tableEx.AttribGeneral.Update();
                tableEx.AttribShift.Update();
            }
            foreach (Guid delRole in DeleteObjects)
            {
                // Deletion is soft: IsObjectValid is set to false. Relations of the shift are left
                // in place, and IDs without general attributes are skipped.
                CAttribGeneral attribGeneral = m_Database.GetAttribGeneral(delRole);
                if (attribGeneral != null)
                {
                    attribGeneral.IsObjectValid = false;
                    attribGeneral.Update();
                }
            }
            // Cleared so the next save does not repeat the deletions.
            DeleteObjects.Clear();

        }

        public override List<ICatalogItem> GetSortedItems()
        {
            // Items are returned sorted by Name.
            return TablesEx.Values.Cast<CDbTableEx>().OrderBy(de => de.Name).Select(de => (ICatalogItem)de).ToList();
        }
        public override bool UIAllowDeleteCommand(Guid objectID)
        {
            // Deletion is offered for any ID unless the mediator is locked.
            return !Locked();
        }


        public override bool CannotRemoveShowMessage
        {
            get { return false; }
        }

        public override bool CanRemove(Guid objectID)
        {
            // Finds "PlanningUnit-Shift" relations in which this shift is the related object; the
            // Guid is formatted into the SQL text.
            CRelationSet shiftConnectedPuSet = m_Database.GetRelationSet(
                string.Format("SELECT RelationID FROM tabRElation " +
                "WHERE RelationObjectID='{0}' AND RelationName='{1}'",
                objectID, "PlanningUnit-Shift"));
            // With no linked planning units, removal is allowed without asking. Otherwise the user
            // sees a Yes/No warning: No returns false and Yes returns true.
            if (shiftConnectedPuSet.Count != 0 &&
                System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(ResourceManagerForms.GetText("delete_bound_shift_warning"),
                ResourceManagerForms.GetText("delete_shift_title"),
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning))
            {
                return false;
            }
            return true;
        }
       
    }
}
