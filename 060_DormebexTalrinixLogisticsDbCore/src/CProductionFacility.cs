/*
 * Presents a row of viewProductionFacility as a read-only facility whose attribute objects are
 * loaded lazily and cached per instance. The facility type from AttribProductionFacility is passed
 * to Database.ProductionFacilityTypeMediator. That returns an AttributeCheckList whose flags
 * decide whether the bed plate category, matrix element, picture and image attributes exist at
 * all; an unflagged attribute reads as null. Each flagged attribute comes from the first stored
 * row for this ObjectID or, when none is found, is created as an in-memory default. Clone produces
 * a new facility under a fresh Guid and copies only the flagged attributes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Summary description for CProductionFacility.
    /// </summary>
    /// 
    public class CProductionFacility : CDbTableExMandant, ICloneable
    {
        /// <summary>
        /// Flag list from the type mediator. It stays null until a non-empty facility type is
        /// known.
        /// </summary>
        private AttributeCheckList checkList = null;
        private CAttribProductionFacility attribProdFacility = null;
        private CAttribBedPlateCat attribBedPlateCat = null;
        private CAttribMatrixElement attribMatrixElement = null;
        private CAttribPicture attribPicture = null;
        private CAttribImage attribImage = null;

        /// <summary>
        /// The order of the &amp;&amp; tests matters: Database is checked before
        /// AttribProductionFacility is read, because that getter queries through Database. Once
        /// found, the list is cached; while it stays null, the lookup is retried on every read.
        /// </summary>
        private AttributeCheckList AttributeCheckList
        {
            get
            {
                if (checkList == null && Database != null && this.AttribProductionFacility != null && this.AttribProductionFacility.ProductionFacilityTyp != Guid.Empty)
                {
                    checkList = Database.ProductionFacilityTypeMediator.GetAttributeFlag(AttribProductionFacility.ProductionFacilityTyp);
                }

                return checkList;
            }
        }

        /// <summary>
        /// Read-only here. The ObjectID constructor sets it to true; row-built objects take the
        /// value from the view.
        /// </summary>
        public bool IsObjectValid
        {
            get
            {
                return GetAttrib("IsObjectValid").Bit;
            }
        }

        public CProductionFacility(CDatabase Database, DataRow row, bool bPopulate)
            : base(Database, row, bPopulate)
        {
        }

        public CProductionFacility(CDatabase Database, Guid ObjectID)
            : base(Database, ObjectID)
        {
            // A facility created from an ID rather than from a row starts out valid.
            GetAttrib("IsObjectValid").Bit = true;
        }

        public override void Update()
        {
            throw new NotSupportedException("This is read only object!");
        }

        public override void Delete()
        {
            throw new NotSupportedException("This is read only object!");
        }

        protected override void Init()
        {
            base.Init();

            AddAttrib(new CDbAttrib("IsObjectValid", SqlDbType.Bit, CDbAttrib.ATTRIB, false));

            this.TableName = "viewProductionFacility";
        }

        /// <summary>
        /// Loaded once per object; without a stored row a blank one with this object's type is used.
        /// </summary>
        public override CAttribProductionFacility AttribProductionFacility
        {
            get
            {
                if (attribProdFacility == null)
                {
                    CAttribProductionFacilitySet attribSet = Database.GetAttribProductionFacilitySet(this.ObjectID);
                    if (attribSet.Count > 0)
                    {
                        // Only the first stored row is used, and its type is overwritten with this
                        // facility's Typ, so the two always agree.
                        attribProdFacility = attribSet[0];
                        attribProdFacility.ProductionFacilityTyp = this.Typ;
                    }
                    else
                    {
                        attribProdFacility = new CAttribProductionFacility(Database, this.ObjectID, this.Typ);
                    }
                }
                return attribProdFacility;
            }
        }

        public override CAttribBedPlateCat AttribBedPlateCat
        {
            get
            {
                // Types whose check list lacks the bed plate flag get null, and no query is run.
                if (this.AttributeCheckList == null || !this.AttributeCheckList.FlagCatBedplate)
                {
                    return null;
                }

                if (attribBedPlateCat == null)
                {
                    CAttribBedPlateCatSet attribSet = Database.GetAttribBedPlateCatSet(this.ObjectID);
                    if (attribSet.Count > 0)
                    {
                        attribBedPlateCat = attribSet[0];
                    }
                    else
                    {
                        // Default category chosen from the facility type when no row is stored.
                        // For example, a TypeTable facility gets 2 and TypeLorry gets 3; a type
                        // matching none of the five keeps 0.
                        int Catagory = 0;
                        if (this.AttribProductionFacility.ProductionFacilityTyp == ProductionFacilityMediator.TypeBed)
                        {
                            Catagory = 5;
                        }
                        else if (this.AttribProductionFacility.ProductionFacilityTyp == ProductionFacilityMediator.TypeTable)
                        {
                            Catagory = 2;
                        }
                        else if (this.AttribProductionFacility.ProductionFacilityTyp == ProductionFacilityMediator.TypeStack)
                        {
                            Catagory = 1;
                        }
                        else if (this.AttribProductionFacility.ProductionFacilityTyp == ProductionFacilityMediator.TypeLorry)
                        {
                            Catagory = 3;
                        }
                        else if (this.AttribProductionFacility.ProductionFacilityTyp == ProductionFacilityMediator.TypeSteelProductionFacilty)
                        {
                            Catagory = 4;
                        }
                        attribBedPlateCat = new CAttribBedPlateCat(Database, this.ObjectID, Catagory);
                    }
                }
                return attribBedPlateCat;
            }
        }

        public override CAttribMatrixElement AttribMatrixElement
        {
            get
            {
                if (this.AttributeCheckList == null || !this.AttributeCheckList.FlagMatrixElement)
                {
                    return null;
                }

                if (attribMatrixElement == null)
                {
                    CAttribMatrixElementSet attribSet = Database.GetAttribMatrixElementSet(this.ObjectID);
                    if (attribSet.Count > 0)
                    {
                        attribMatrixElement = attribSet[0];
                        // A null first entry is replaced by a new in-memory element with an empty
                        // matrix, layer 1, production-facility source and today's date.
                        if (attribMatrixElement == null)
                        {
                            this.attribMatrixElement = new CAttribMatrixElement(Database, this.ObjectID);
                            this.attribMatrixElement.Matrix = new CMatrix();
                            this.attribMatrixElement.LayerNr = 1;
                            this.attribMatrixElement.Source = CAttribMatrixElement.eMatrixElementSource.eProductionFacility;
                            this.attribMatrixElement.Date = DateTime.Today;
                        }
                        else if (attribMatrixElement.Matrix == null)
                        {
                            attribMatrixElement.Matrix = new CMatrix();
                        }
                    }
                    else
                    {
                        // With no stored rows only an empty matrix is set, unlike the null-entry
                        // branch above. On every path the element returned by a fresh load has a
                        // non-null Matrix.
                        attribMatrixElement = new CAttribMatrixElement(Database, ObjectID);
                        attribMatrixElement.Matrix = new CMatrix();
                    }
                }
                return attribMatrixElement;
            }
        }

        public override CAttribPicture AttribPicture
        {

            get
            {
                if (this.AttributeCheckList == null || !this.AttributeCheckList.FlagPicture)
                {
                    return null;
                }

                if (attribPicture == null)
                {
                    CAttribPictureSet attribSet = Database.GetAttribPictureSet(this.ObjectID);
                    // Unlike the other getters, this one also tests the set itself for null.
                    if (attribSet != null && attribSet.Count > 0)
                    {
                        attribPicture = attribSet[0];
                        if (attribPicture == null)
                        {
                            // Default picture: no data, PictureType.Polyeder, an empty description
                            // and compress value 2, the same as the no-row branch below.
                            attribPicture = new CAttribPicture(Database, this.ObjectID, null, PictureType.Polyeder, "", 2);
                        }
                    }
                    else
                    {
                        attribPicture = new CAttribPicture(Database, this.ObjectID, null, PictureType.Polyeder, "", 2);
                    }
                }
                return attribPicture;
            }
        }

        public override CAttribImage AttribImage
        {
            get
            {
                if (this.AttributeCheckList == null || !this.AttributeCheckList.FlagImage)
                {
                    return null;
                }

                if (attribImage == null)
                {
                    // The image is fetched as a single object rather than through a set; null
                    // means none was found.
                    attribImage = Database.GetAttribImage(this.ObjectID);
                    if (attribImage == null)
                    {
                        // The (Image) cast selects the constructor overload taking an Image, and
                        // the blank image is tagged as PNG.
                        attribImage = new CAttribImage(Database, this.ObjectID, (Image)null, ImageFormat.Png);
                    }
                }

                return attribImage;
            }
        }

        #region ICloneable Members
        public object Clone()
        {
            // Delegates to the private copy constructor, so the clone always carries a new
            // ObjectID.
            return new CProductionFacility(this);
        }

        /// <summary>
        /// Chains to the ObjectID constructor with a new Guid, so the copy also starts with
        /// IsObjectValid set to true.
        /// </summary>
        private CProductionFacility(CProductionFacility copyFrom)
            : this(copyFrom.Database, Guid.NewGuid())
        {
            //  public members
            this.Typ = copyFrom.Typ;
            this.Name = copyFrom.Name;
            this.Description = copyFrom.Description;

            // Ownership comes from the current session, not from copyFrom.
            this.UserID = Database.Session.CurrentUser.ObjectID;
            this.AppID = Database.Session.CurrentAppID;
            
            // This must be assigned before AttributeCheckList is read. The check list is then
            // derived from the source's type through this in-memory object, instead of a database
            // lookup under the new ObjectID.
            attribProdFacility = new CAttribProductionFacility(Database, this.ObjectID, copyFrom.AttribProductionFacility.ProductionFacilityTyp);  
            if (this.AttributeCheckList == null)
            {
                // Reached when the source's type is Guid.Empty or the mediator returns no check
                // list for it.
                throw new InvalidOperationException("Source object failed!");  
            }
            // copy changes
            if (this.AttributeCheckList.FlagMatrixElement)
            {
                attribMatrixElement = new CAttribMatrixElement(Database, this.ObjectID);
                // Reading AttribMatrixElement may load the source's stored matrix; the Matrix
                // reference is shared, not copied.
                if (copyFrom.AttribMatrixElement != null)
                {
                    attribMatrixElement.Matrix = copyFrom.AttribMatrixElement.Matrix;
                }
                if (attribMatrixElement.Matrix == null)
                {
                    attribMatrixElement.Matrix = new CMatrix();
                }
            }

            if (this.AttributeCheckList.FlagCatBedplate)
            {
                attribBedPlateCat = new CAttribBedPlateCat(Database, ObjectID);
                // Reading copyFrom.AttribBedPlateCat may first build the source's default
                // category; its values are then copied into a fresh object under the new ID.
                attribBedPlateCat.SetValues(copyFrom.AttribBedPlateCat);
            }
            
            if (this.AttributeCheckList.FlagPicture)
            {
                // Picture data, description and compress value come from the source, while the
                // type is always set to Polyeder.
                attribPicture = new CAttribPicture(Database, ObjectID, copyFrom.AttribPicture.Picture, PictureType.Polyeder, copyFrom.AttribPicture.Description, copyFrom.AttribPicture.Compress);
            }

            if (this.AttributeCheckList.FlagImage)
            {
                // The image is built from the source's AttribImage through the overload that takes
                // an existing CAttribImage.
                attribImage = new CAttribImage(Database, ObjectID, copyFrom.AttribImage);
            }
        }

        #endregion
    }
}
