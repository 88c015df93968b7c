/*
 * Base cross-section shape that adds holes, a material name and an orientation to the outline held
 * by XEP_ShapeBase. Clone resolves a fresh instance from the injected resolver and then copies
 * state into it. The derived shapes repeat this with their own resolver and a Copy overload that
 * calls this one first, so copying runs from the base class outward.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Concrete.Shared;
using XEP_GeometryUtils.Interfaces;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_Shape : XEP_ShapeBase, IXEP_Shape
    {
        private readonly IXEP_Resolver<IXEP_Shape> m_res;
        public const string c_shapeLineAcrynom = "SL";

        public OBVOLOR_Shape(IXEP_Resolver<IXEP_Shape> res, IXEP_ShapeOrientation orientation, IXEP_ShapeKey key) : base(key)
        {
            m_res = res;
            Holes = new List<IXEP_Polygon2D>();
            Material = string.Empty;
            Orientation = orientation;
        }

        #region IXEP_Shape Members

        public List<IXEP_Polygon2D> Holes { get; set; }

        public string Material { get; set; }
        
        public virtual IXEP_ShapeOrientation Orientation { get; set; }

        public void Create(IXEP_Polygon2D polygon, string material)
        {
            Polygon = polygon;
            Material = material;
        }

        public void AddHole(IXEP_Polygon2D polygon)
        {
            // Throws InvalidOperationException while the outline has no lines, so an outline must
            // exist before any hole is added.
            XEP_Exceptions.CheckBool<InvalidOperationException>(ResTrans.Language.CREATE_POLYGON_FIRST, Polygon.Lines.Count == 0);
            Holes.Add(polygon);
        }

        public virtual IXEP_Polygon2D InnerWorkingPolygon => Polygon;

        #endregion

        public virtual object Clone()
        {
            OBVOLOR_Shape resultShape = m_res.Resolve() as OBVOLOR_Shape;
            Copy(resultShape);
            return resultShape;
        }

        protected void Copy(OBVOLOR_Shape target)
        {
            base.Copy(target);
            target.Material = Material;
            // Cleared first so a reused target keeps none of its old holes; each hole is cloned,
            // and a hole that is not ICloneable raises InvalidCastException.
            target.Holes.Clear();
            foreach (var hole in Holes)
            {
                target.Holes.Add(((ICloneable)hole).Clone() as IXEP_Polygon2D);
            }
            target.Orientation = Orientation;
        }
    }
}
