/*
 * Keeps an ordered list of points plus two separate points, X and Y, and can build a copy or a
 * reversed copy of a point list. Both Clone and ReverseCSGTrace create a new trace that shares the
 * X and Y objects. They fill its list with per-point Clone results cast back to CElementPointDet,
 * and wrap any failure in PPAttribPictureType7Exception.
 */
using Dormebex.NUtilLibrary;
using System;
using System.Collections.Generic;

namespace Dormebex.BimPlus.CSG
{
    /*!
 * \brief Created date - graphical representation of (twodimensional) geometrical data (BIM PLUS app)
 * 
 * Created date - graphical representation of (twodimensional) geometrical data (BIM PLUS app)
 */
    [Serializable]
    public class CSGTrace : ICloneable
    {
        #region public properites
        public List<CElementPointDet> CSG_Path { get; set; }
        #endregion
        #region protected properties
        protected CElementPointDet m_PointX;
        protected CElementPointDet m_PointY;
        #endregion
        #region constructors
        public CSGTrace(CElementPointDet pointX, CElementPointDet pointY)
        {
            this.CSG_Path = new List<CElementPointDet>();
            m_PointX = pointX;
            m_PointY = pointY;
        }
        public CSGTrace(List<CElementPointDet> pnts, CElementPointDet pointX, CElementPointDet pointY)
        {
            // Keeps the caller's list reference, so the trace and the caller share one list.
            this.CSG_Path = pnts;
            m_PointX = pointX;
            m_PointY = pointY;
        }
        #endregion
        #region public functions
        /// <summary>
        /// X and Y come from the trace this is called on, while the points come from origtrace in
        /// reverse order. For a path A, B, C the result holds copies of C, B, A. The path of the
        /// trace this is called on is not read.
        /// </summary>
        public CSGTrace ReverseCSGTrace(CSGTrace origtrace)
        {
            CSGTrace revCSGtrace = null;
            try
            {
                revCSGtrace = new CSGTrace(this.m_PointX, this.m_PointY);
                for (int i = origtrace.CSG_Path.Count - 1; i >= 0; i--)
                    revCSGtrace.CSG_Path.Add((CElementPointDet)((CElementPoint)origtrace.CSG_Path[i]).Clone());
            }
            catch (Exception ex)
            {
                throw new PPAttribPictureType7Exception("Exception by reverse calculation of class CSGTrace. ", ex);
            }
            return revCSGtrace;
        }
        public CElementPointDet X { get { return m_PointX; } }
        public CElementPointDet Y { get { return m_PointY; } }
        public object Clone()
        {
            CSGTrace csgtrace = null;
            try
            {
                csgtrace = new CSGTrace(this.m_PointX, this.m_PointY);

                for (int i = 0; i < this.CSG_Path.Count; i++)
                    csgtrace.CSG_Path.Add((CElementPointDet)((CElementPoint)this.CSG_Path[i]).Clone());
            }
            catch (Exception ex)
            {
                throw new PPAttribPictureType7Exception("Exception by class CSGTrace clone", ex);
            }
            return csgtrace;
        }
        #endregion
    }
}
