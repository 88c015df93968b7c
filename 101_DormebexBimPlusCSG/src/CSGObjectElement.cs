/*
 * Groups up to four optional geometries (an outer contour, an inner contour, a path and a tube)
 * with a geometry id and a material id. The constructors fill only the geometries they are given
 * data for and leave the rest null, so readers of the properties must expect null. Clone builds a
 * new element field by field, calling Clone on each geometry that is set and copying the ids. It
 * rethrows any failure as PPAttribPictureType7Exception.
 */
using Dormebex.NUtilLibrary;
using System;
using System.Collections.Generic;

namespace Dormebex.BimPlus.CSG
{
    [Serializable]
    public class CSGObjectElement : ICloneable
    {
        #region private properties
        protected CCSG_Geometry m_outer_Contour;
        protected CCSG_Geometry m_inner_Contour;
        protected CCSG_Geometry m_Path;
        protected CCSG_Geometry m_Tube;
        /// <summary>
        /// Both ids start as Guid.Empty, which Clone treats as unset.
        /// </summary>
        protected Guid m_GeomId = Guid.Empty;
        protected Guid m_GeomMaterialId = Guid.Empty;
        #endregion
        #region constructors
        public CSGObjectElement()
        {
        }
        /// <summary>
        /// An empty list leaves the matching field null instead of creating an empty geometry, and
        /// a null list throws on Count.
        /// </summary>
        public CSGObjectElement(List<CCSG_Geometry_Attributes> out_contour, List<CCSG_Geometry_Attributes> path)
        {
            if (out_contour.Count > 0)
                m_outer_Contour = new CCSG_Geometry(out_contour);
            if (path.Count > 0)
                m_Path = new CCSG_Geometry(path);
        }
        public CSGObjectElement(List<CCSG_Geometry_Attributes> out_contour, List<CCSG_Geometry_Attributes> inn_contour, List<CCSG_Geometry_Attributes> path)
        {
            if (out_contour.Count > 0)
                m_outer_Contour = new CCSG_Geometry(out_contour);
            if (inn_contour.Count > 0)
                m_inner_Contour = new CCSG_Geometry(inn_contour);
            if (path.Count > 0)
                m_Path = new CCSG_Geometry(path);
        }
        /// <summary>
        /// Null arguments are skipped. For each geometry that is given, a new CCSG_Geometry is
        /// built from that geometry's CSG_GeomAttributes, so the element does not store the passed
        /// object itself.
        /// </summary>
        public CSGObjectElement(CCSG_Geometry out_contour, CCSG_Geometry inn_contour, CCSG_Geometry path)
        {
            if (out_contour != null)
                m_outer_Contour = new CCSG_Geometry(out_contour.CSG_GeomAttributes);
            if (inn_contour != null)
                m_inner_Contour = new CCSG_Geometry(inn_contour.CSG_GeomAttributes);
            if (path != null)
                m_Path = new CCSG_Geometry(path.CSG_GeomAttributes);
        }
        /// <summary>
        /// Sets only the tube, so the contours and the path stay null.
        /// </summary>
        public CSGObjectElement(CCSG_Geometry tube)
        {
            if (tube != null)
                m_Tube = new CCSG_Geometry(tube.CSG_GeomAttributes);
        }
        #endregion
        #region public properties
        public CCSG_Geometry Outer_Contour
        {
            get { return m_outer_Contour; }
            set { m_outer_Contour = value; }
        }
        public CCSG_Geometry Inner_Contour
        {
            get { return m_inner_Contour; }
            set { m_inner_Contour = value; }
        }
        public CCSG_Geometry Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
        public CCSG_Geometry Tube
        {
            get { return m_Tube; }
            set { m_Tube = value; }
        }
        public Guid GeomId
        {
            get { return m_GeomId; }
            set { m_GeomId = value; }
        }

        public Guid GeomMaterialId
        {
            get { return m_GeomMaterialId; }
            set { m_GeomMaterialId = value; }
        }
        #endregion
        #region public functions
        public object Clone()
        {
            CSGObjectElement cse = null;

            try
            {
                cse = new CSGObjectElement();

                // Null geometries are skipped, so an unset field stays null in the copy.
                if (m_outer_Contour != null)
                    cse.m_outer_Contour = (CCSG_Geometry)this.m_outer_Contour.Clone();
                if (m_inner_Contour != null)
                    cse.m_inner_Contour = (CCSG_Geometry)this.m_inner_Contour.Clone();
                if (m_Path != null)
                    cse.m_Path = (CCSG_Geometry)this.m_Path.Clone();
                if (m_Tube != null)
                    cse.m_Tube = (CCSG_Geometry)this.m_Tube.Clone();
                // Guid is a value type, so the string round trip yields an equal value. When the
                // id is Guid.Empty, the copy keeps its own default of Guid.Empty, which gives the
                // same result.
                if (m_GeomId != Guid.Empty)
                    cse.m_GeomId = new Guid(this.m_GeomId.ToString());
                if (m_GeomMaterialId != Guid.Empty)
                    cse.m_GeomMaterialId = new Guid(this.m_GeomMaterialId.ToString());
            }
            catch (Exception ex)
            {
                throw new PPAttribPictureType7Exception("Exception by class CSGObjectElement clone", ex);
            }
            return cse;
        }
        #endregion
    }
}
