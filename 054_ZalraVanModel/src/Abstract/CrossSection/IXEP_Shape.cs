/*
 * Contracts for cross-section shapes. A general shape is built from an outline polygon and a
 * material and can have holes. Circle, rectangle, L and T shapes add their own Create overloads
 * and dimensions. A generator produces point outlines, and a manager holds the shapes by ID
 * together with the section's member and cross-section type.
 */
using System;
using PrideLor.SharedInterface;
using XEP_GeometryUtils.Interfaces;
using System.Windows;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;
using System.Collections.Generic;
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.CrossSection {
    public interface IXEP_Shape : IXEP_ShapeInner, IXEP_IHaveID, ICloneable {
        string Material { get; }
        IXEP_ShapeKey Key { get; }
        List<IXEP_Polygon2D> Holes { get; }
        IXEP_Polygon2D Polygon { get; }
        IXEP_ShapeOrientation Orientation { get; }

        /// <summary>
        /// Builds the shape from its outer polygon and a material; XEP_ShapeManager.SetPolygon
        /// calls it on a newly resolved shape after setting Key.ID.
        /// </summary>
        void Create(IXEP_Polygon2D polygon, string material);
        /// <summary>
        /// Openings are kept in Holes, apart from the outer Polygon.
        /// </summary>
        void AddHole(IXEP_Polygon2D polygon);
    }

    public interface IXEP_ShapeCircle : IXEP_Shape, IXEP_ShapeInner {
        void Create(Point center, double diameter, int partCounts, string material);
        Point Center { get; set; }
        double Diameter { get; set; }
        int PartsCount { get; set; }
    }
    public interface IXEP_ShapeGenerator {
        System.Windows.Media.PointCollection CreateRectangle(Point center, double width, double height);
        System.Windows.Media.PointCollection CreateCircle(Point center, double radius, int partsCounts, double paramA = 0, double paramB = 0, bool firstEqualsLast = false);
    }

    public interface IXEP_ShapeInner {
        IXEP_Polygon2D InnerWorkingPolygon { get; }
    }

    public interface IXEP_ShapeL : IXEP_Shape, IXEP_ShapeInner {
        void Create(string material, IXEP_GeomShape geomShape);
        double WidthWeb { get; }
    }

    public interface IXEP_ShapeT : IXEP_Shape, IXEP_ShapeInner {
        void Create(string material, IXEP_GeomShape geomShape);
        double WidthWeb { get; }
    }

    public interface IXEP_ShapeManager : IXEP_DictionaryManager<IXEP_Shape>, ICloneable {
        XEP_SectionCheckInterfaces.Infrastructure.XEP_eMemberType MemberType { get; set; }
        XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType CrossSectionType { get; set; }
        /// <summary>
        /// In XEP_ShapeManager this always builds a new shape and stores it under compID, so a
        /// second call with the same compID replaces the first shape.
        /// </summary>
        void SetPolygon(int compID, IXEP_Polygon2D poly, string material);
    }

    public interface IXEP_ShapeRectangle : IXEP_Shape, IXEP_ShapeInner {
        void Create(Point center, double width, double height, string material);
        double Height { get; set; }
        double Width { get; set; }
        Point Center { get; set; }
    }
}
