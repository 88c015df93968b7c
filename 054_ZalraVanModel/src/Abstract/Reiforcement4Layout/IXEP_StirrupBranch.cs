/*
 * One stirrup branch as an editable polygon: points are added, moved or removed by index. A branch
 * can also be cloned and round-tripped through XML.
 */
using System;
using System.Windows;
using PrideLor.SharedInterface;
using PrideLor.Xml;
using XEP_GeometryUtils.Interfaces;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_StirrupBranch : IXEP_IHaveID, IXEP_IHaveName, ICloneable, IXEP_XmlElemReader, IXEP_XmlElemCreator {
        /// <summary>
        /// Moves the point at index to the given Y and Z coordinates.
        /// </summary>
        void ChangePoint(int index, double positionY, double positionZ);
        void AddPoint(Point position);
        void RemovePoint(int index);

        IXEP_Polygon2D Polygon { get; set; }
        bool IsDetailing { get; set; }
        bool IsActive { get; set; }
    }
}
