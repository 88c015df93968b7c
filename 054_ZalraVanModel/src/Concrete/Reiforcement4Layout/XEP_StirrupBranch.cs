/*
 * One branch of a stirrup, kept as a 2D polygon with detailing and active flags. Points are edited
 * through ChangePoint, AddPoint and RemovePoint, and each of them rebuilds the polygon through
 * CreateFrom. The resolver builds fresh instances for Clone. The polygon serializer reads and
 * writes the polygon as a child element, next to the base name and ID attributes.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.SharedConcrete;
using PrideLor.Xml;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.Interfaces;
using System.Windows.Media;
using System.Windows;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    public class XEP_StirrupBranch : XEP_IHaveNameID, IXEP_StirrupBranch, ICloneable, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        #region Members

        /// <summary>
        /// Reads the polygon from a child element and writes it to one. It is injected so that the
        /// XML format of the polygon lives outside this class.
        /// </summary>
        private readonly IXEP_Polygon2DSerializer m_polygonSerializer;
        private readonly IXEP_Resolver<IXEP_StirrupBranch> m_res;

        /// <summary>
        /// Both ReadXmlElement and CreateXmlElement use this element name, so a round trip only
        /// works while the two agree.
        /// </summary>
        public const string c_xmlElemName = "StirrupBranch";

        #endregion

        #region Constructor

        public XEP_StirrupBranch(IXEP_Resolver<IXEP_StirrupBranch> res, IXEP_Polygon2DSerializer polygonSerializer)
        {
            m_polygonSerializer = polygonSerializer;
            // A branch starts with an empty polygon from the factory and is active but not
            // detailing.
            Polygon = XEP_GeometryFactory.CreatePolygon2D();
            IsDetailing = false;
            IsActive = true;
            m_res = res;
        }
        #endregion

        #region IXEP_ShapeElemBase Members

        public virtual object Clone()
        {
            // The resolver must return an XEP_StirrupBranch. With any other type the cast gives
            // null and the next line throws.
            var newClone = m_res.Resolve() as XEP_StirrupBranch;
            BaseClone(newClone);
            newClone.IsDetailing = IsDetailing;
            newClone.IsActive = IsActive;
            // Clones the polygon instead of copying the reference, so editing the copy's points
            // leaves this branch unchanged.
            newClone.Polygon = Polygon.Clone() as IXEP_Polygon2D;
            return newClone;
        }

        public IXEP_Polygon2D Polygon { get; set; }
        #endregion

        #region IXEP_StirrupBranch Members

        public bool IsDetailing { get; set; }
        public bool IsActive { get; set; }

        #endregion

        public void ChangePoint(int index, double positionY, double positionZ)
        {
            // index must be within Points. The polygon is then rebuilt from its own updated point
            // list.
            Polygon.Points[index] = new System.Windows.Point(positionY, positionZ);
            Polygon.CreateFrom(Polygon.Points);
        }

        public void AddPoint(Point position)
        {
            // Appends the point at the end, then rebuilds the polygon so its derived state matches
            // the new list.
            Polygon.Points.Add(position);
            Polygon.CreateFrom(Polygon.Points);
        }

        public void RemovePoint(int index)
        {
            // Copies every point except the one at index. For points A, B, C and index 1 the
            // result is A, C. An index outside the range copies all points, so nothing is removed.
            PointCollection points = new PointCollection();
            for (int i = 0; i < Polygon.Points.Count; i++)
            {
                if (i == index)
                    continue;
                points.Add(Polygon.Points[i]);
            }
            Polygon.CreateFrom(points);
        }

        #region IXEP_XmlElemReader Members

        public  void ReadXmlElement(XElement elemXmlInput)
        {
            // Rejects a null element or one with another name with ArgumentException before
            // anything is read.
            XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);
            try
            {
                base.BaseReadAttributes(elemXmlInput);
                // Fills the existing Polygon from the child element named "XEP_Polygon2D" rather
                // than replacing it.
                m_polygonSerializer.ReadXmlElement(elemXmlInput.Element((XName)"XEP_Polygon2D"), Polygon);
            }
            catch (Exception ex)
            {
                // Any failure in reading the attributes or the polygon is rethrown as
                // ArgumentException and tagged with this element's name.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }
        #endregion

        #region IXEP_XmlElemCreator Members

        public XElement CreateXmlElement()
        {
            // Writes attributes first and then the polygon child, the same layout that
            // ReadXmlElement reads back.
            var elem = new XElement(c_xmlElemName);
            base.BaseCreateAttributes(elem);
            elem.Add(m_polygonSerializer.CreateXmlElement(Polygon));
            return elem;
        }

        #endregion

    }
}
