/*
 * Holds one revision entry as plain settable properties, with a copy constructor and a display
 * text. Revision number 0 stands for the latest version, which ToString shows as the localized
 * text from ResourceManagerAdmin and LatestRevision reports as true.
 */
using System;
using System.Data.SqlClient;
using Dormebex.Talrinix.Logistics.Resources;
using Dormebex.Talrinix.Logistics.DbCore.Catalogs;
using Dormebex.Talrinix.Logistics.DbTools;
using Microsoft.SqlServer.Types;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class Revision
    {
        public Guid projectID { get; set; }
        public Int32 nr { get; set; }
        public DateTime date { get; set; }
        public Guid department { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string user { get; set; }
        public string module { get; set; }
        public string dbSchema { get; set; }
        public Guid divisionID { get; set; }
        public Guid revisionID { get; set; }
        public Revision() { }

        public Revision(Revision rev)
        {
            // All eleven properties are copied one by one; the strings are shared references, not
            // cloned.
            this.projectID = rev.projectID;
            this.nr = rev.nr;
            this.date = rev.date;
            this.department = rev.department;
            this.name = rev.name;
            this.description = rev.description;
            this.user = rev.user;
            this.module = rev.module;
            this.dbSchema = rev.dbSchema;
            this.divisionID = rev.divisionID;
            this.revisionID = rev.revisionID;
        }
        public override string ToString()
        {
            string retVal = string.Empty;
            // Negative numbers, and positive numbers with a null name, yield an empty string; for
            // example nr 3 with name "Q2" gives "Q2".
            if (nr == 0)    // Latest Version
            {
                retVal = ResourceManagerAdmin.GetText("AtribRevision.LatestVersion");
            }
            else if (nr > 0 && name != null)
            {
                retVal = name;
            }
            return retVal;
        }

        public bool LatestRevision()
        {
            // Only number 0 counts as the latest revision; negative numbers return false.
            if (nr == 0)
            {
                return true;
            }
            return false;
        }
    }
}
