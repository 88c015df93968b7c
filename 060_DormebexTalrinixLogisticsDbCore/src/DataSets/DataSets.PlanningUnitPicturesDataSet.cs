/*
 * Loads picture data for a set of elements and for some of their child elements, keeps it in a
 * dictionary keyed by object ID and serves it through IPictureProvider. The constructor passes the
 * element IDs to FillData, which runs the query from CreateSelectCommand. It copies each returned
 * row into a BytePoly, then clears the DataSet rows so only the dictionary holds the data.
 * GetPictureData and PictureIDs read that dictionary. GetPictureID and Populate throw
 * NotSupportedException, and GetDxPictureData returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbTools;


namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
    public class PlanningUnitPicturesDataSet : CDbSet, IPictureProvider
    {
        /// <summary>
        /// Keyed by the ObjectID a picture row belongs to, which per the query is an element's
        /// article or the element itself; stays null when there was no session or the query failed
        /// before it was created.
        /// </summary>
        private Dictionary<Guid, BytePoly> pictures;

        #region Constructor

        public PlanningUnitPicturesDataSet(CDatabase database, List<Guid> elementIDs)
            : base(database)
        {
            FillData(elementIDs);
        }

        #endregion

        #region Visual Studio Data Designer

        private void FillData(List<Guid> elementIDs)
        {
            #region Set select command
            if (this.Session != null)
            {
                #region Remove existing tables
                if (DataSet.Tables.Count > 0)
                {
                    DataSet.Tables.Clear();
                }
                #endregion

                #region Fill table(s) on database level
                try
                {
                    this.Database.Connect();
                    sqlDataAdapter.SelectCommand = CDbConnection.NewSqlCommand(Database);
                    sqlDataAdapter.SelectCommand.CommandText = this.CreateSelectCommand(elementIDs);
                    sqlDataAdapter.TableMappings.Add("Table", "Pictures");
                    TIMStackFrame.WriteLine(sqlDataAdapter.SelectCommand.CommandText);
                    sqlDataAdapter.Fill(DataSet);

                    // Sized to the row count so the dictionary does not grow while loading.
                    this.pictures = new Dictionary<Guid, BytePoly>(this.DataSet.Tables[0].Rows.Count);
                    BytePoly pic;
                    foreach (DataRow row in this.DataSet.Tables[0].Rows)
                    {
                        pic = new BytePoly();
                        pic.Picture = CDbTools.GetSafeBinary(row["Picture"]);
                        pic.Compress = CDbTools.GetSafeByte(row["Compress"]);
                        // A repeated ObjectID makes Add throw ArgumentException; the catch below
                        // handles it, and the dictionary keeps only the rows added before that
                        // row.
                        this.pictures.Add(CDbTools.GetSafeGuid(row["ObjectID"]), pic);
                    }
                    // Removes all rows but keeps the table schema; from here the pictures live
                    // only in the dictionary, so the binary data is not held twice.
                    DataSet.Clear();

                }
                catch (Exception ex)
                {
                    // Delegating instead of rethrowing lets the constructor return; pictures may
                    // then be null or partly filled, which the accessors below allow for.
                    CDbTools.DelegateException(ex, "PlanningUnitPicturesDataSet.FillData() method failed");
                }
                finally
                {
                    try
                    {
                        this.Database.Disconnect();
                    }
                    catch { }
                }
                #endregion
            }
            #endregion
        }

        #endregion

        #region CDbSet Members

        internal override void Populate() { throw new NotSupportedException(); }

        #endregion

        /// <summary>
        /// Builds a literal IN list by joining the GUIDs' string forms: IDs a and b give ('a','b'),
        /// and an empty list gives ('').
        /// </summary>
        private string CreateSelectCommand(List<Guid> elementIDs)
        {
            StringBuilder sbIDs = new StringBuilder();
            sbIDs.Append("('");
            for (int i = 0; i < elementIDs.Count; i++)
            {
                sbIDs.Append(elementIDs[i]);
                if (i < elementIDs.Count - 1)
                {
                    sbIDs.Append("','");
                }
            }
            sbIDs.Append("')");

            // The CTE gathers each given element and each child whose LogParentID is a given
            // element and whose type's PreviousType is in the fixed list. For every one it takes
            // the ArticleID when set, or otherwise, through the ISNULL/CASE, the element's own
            // ObjectID, and UNION removes repeats. Because the WHERE tests the joined picture's
            // Type, an element with no Type 3 picture yields no row.
            string sqlCommand =
                "WITH Elements(ObjectID) AS " +
                "( " +
                "SELECT DISTINCT CASE ISNULL(tabAttribElement.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tabAttribElement.ObjectID ELSE tabAttribElement.ArticleID END AS ObjectID " +
                "FROM tabAttribElement INNER JOIN " +
                     "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID " +
                "WHERE (tabAttribElement.ObjectID IN " + sbIDs.ToString() + ") " +
                "UNION " +
                "SELECT DISTINCT CASE ISNULL(tabAttribElement.ArticleID, '00000000-0000-0000-0000-000000000000') WHEN '00000000-0000-0000-0000-000000000000' THEN tabAttribElement.ObjectID ELSE tabAttribElement.ArticleID END AS ObjectID " +
                "FROM tabAttribElement INNER JOIN " +
                     "tabAttribType ON tabAttribElement.ElementTyp = tabAttribType.ObjectID " +
                "WHERE (tabAttribElement.LogParentID IN " + sbIDs.ToString() + ") AND (tabAttribType.PreviousType IN (- 4, - 7, - 8, - 9, - 16, - 19, - 10, - 28))" +

                ") " +

                "SELECT tabAttribPicture.ObjectID, tabAttribPicture.Picture, tabAttribPicture.Compress " +
                "FROM Elements AS st LEFT OUTER JOIN " +
                     "tabAttribPicture ON st.ObjectID = tabAttribPicture.ObjectID " +
                "WHERE (tabAttribPicture.Type = 3)";

            return sqlCommand;
        }


        #region IPictureProvider Members

        public Guid GetPictureID(Guid elementID)
        {
            throw new NotSupportedException();
        }

        public BytePoly GetPictureData(Guid pictureID, PictureType pictureType)
        {
            BytePoly picture;
            // Returns null when nothing was loaded or the ID has no loaded picture; the lookup is
            // by ID alone, and pictureType does not change the result.
            if (this.pictures != null && this.pictures.Count > 0 && this.pictures.TryGetValue(pictureID, out picture))
            {
                return picture;
            }
            else
            {
                return null;
            }
        }


        public List<BytePoly> GetDxPictureData(Guid pictureID, PictureType pictureType)
        {
            return null;
        }

        public Guid[] PictureIDs
        {
            get
            {
                // Returns a new array of the loaded IDs, or an empty array when nothing was
                // loaded, so callers never get null.
                if (this.pictures != null && this.pictures.Count > 0)
                    return this.pictures.Keys.ToArray();
                else
                    return new Guid[0];
            }
        }
        #endregion
    }
}
