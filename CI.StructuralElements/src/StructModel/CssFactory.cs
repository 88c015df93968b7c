/*
 * Builds cross-sections from dimensions along two paths. The outline shapes compute corner points
 * with Rect, Circle or Centred, and Section turns each point list into a closed PolyLine2D through
 * Loop. The first list becomes the outline and the rest become openings of one Region2D, held by a
 * single component. The parametric shapes build no geometry: Parametric records the dimensions in
 * Parameters, under fixed names or as P1..Pn through Beam and Composite, and adds one component,
 * or two for composite beams. Apart from the material factory set at construction no state is
 * kept, and the caller chooses each Id except in CreateGeneralShape, which uses 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CI.Geometry2D;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Libraries.Material.ECEN;

namespace CI.StructModel.Libraries.CrossSection
{
  /// <summary>
  /// Builds cross-sections from their dimensions. The outlines of the basic shapes are made here with the middle of
  /// their bounding box at the origin (y to the right, z up); the beam and composite-beam shapes keep their dimensions
  /// in Parameters and have no outline.
  /// </summary>
  public class CssFactory
  {
    /// <summary>
    /// Number of straight sides that approximate a circle, 10° each. The 36-gon's area is 18 r² sin
    /// 10° ≈ 3.1257 r², about 0.5 % below π r².
    /// </summary>
    private const int CircleSegments = 36;

    private readonly MaterialFactoryECEN materialFactory;

    public CssFactory(MaterialFactoryECEN materialFactory, object libraryService)
    {
      this.materialFactory = materialFactory;
    }

    /// <summary>
    /// The first point list becomes the outline and any further lists become openings; with no
    /// lists the section gets no component at all. The single component has Id 1 and Phase 1.
    /// </summary>
    private static CrossSection Section(CrossSectionType type, int id, IMaterial material, params IList<Point>[] loops)
    {
      var css = new CrossSection { Id = id, CrossSectionType = type };
      if (loops.Length > 0)
      {
        var region = new Region2D(Loop(loops[0]));
        foreach (var opening in loops.Skip(1))
        {
          region.Openings.Add(Loop(opening));
        }

        css.Components.Items.Add(new CssComponent { Id = 1, Phase = 1, Material = material, Geometry = region });
      }

      return css;
    }

    /// <summary>
    /// Joins the points in order with straight segments and adds a final one back to points[0], so
    /// n points give n segments and IsClosed is true. At least one point is needed.
    /// </summary>
    private static PolyLine2D Loop(IList<Point> points)
    {
      var loop = new PolyLine2D { StartPoint = points[0] };
      foreach (var point in points.Skip(1))
      {
        loop.Segments.Add(new LineSegment2D(point));
      }

      loop.Segments.Add(new LineSegment2D(points[0]));
      return loop;
    }

    /// <summary>
    /// Points start at (radius, 0) and run counter-clockwise; no closing point is added here,
    /// because Loop does that.
    /// </summary>
    private static IList<Point> Circle(double radius)
    {
      return Enumerable.Range(0, CircleSegments)
        .Select(i => new Point(radius * Math.Cos(2 * Math.PI * i / CircleSegments), radius * Math.Sin(2 * Math.PI * i / CircleSegments)))
        .ToList();
    }

    /// <summary>
    /// Runs counter-clockwise from the bottom-left corner and is centred on (dy, dz): Rect(4, 2)
    /// gives (-2,-1), (2,-1), (2,1), (-2,1).
    /// </summary>
    private static IList<Point> Rect(double width, double height, double dy = 0, double dz = 0)
    {
      return new[]
      {
        new Point(dy - width / 2, dz - height / 2), new Point(dy + width / 2, dz - height / 2),
        new Point(dy + width / 2, dz + height / 2), new Point(dy - width / 2, dz + height / 2),
      };
    }

    /// <summary>Points given from the bottom left, moved so that the middle of their bounding box is at the origin.</summary>
    private static IList<Point> Centred(params double[] yz)
    {
      // Pairs the values as (y, z); an odd last value is dropped by the integer division.
      var points = Enumerable.Range(0, yz.Length / 2).Select(i => new Point(yz[2 * i], yz[2 * i + 1])).ToList();
      // Centres on the middle of the bounding box, not on the centroid, so for asymmetric shapes
      // the origin is not the centre of gravity. For example, the L of CreateShapeL with h 100 and
      // b 80 is shifted by (40, 50).
      double cy = (points.Min(p => p.X) + points.Max(p => p.X)) / 2, cz = (points.Min(p => p.Y) + points.Max(p => p.Y)) / 2;
      return points.Select(p => new Point(p.X - cy, p.Y - cz)).ToList();
    }

    private static CrossSection Parametric(CrossSectionType type, int id, IMaterial material, IMaterial material2, string[] names, double[] values)
    {
      var css = new CrossSection { Id = id, CrossSectionType = type };
      // names and values are paired by index, so values needs at least as many entries as names; a
      // repeated name keeps its last value.
      for (int i = 0; i < names.Length; i++)
      {
        css.Parameters[names[i]] = values[i];
      }

      // The components carry no Geometry, so shapes built here exist only as their Parameters.
      css.Components.Items.Add(new CssComponent { Id = 1, Phase = 1, Material = material });
      // The second component, with Id 2 and Phase 2, is only added when a second material is
      // given.
      if (material2 != null)
      {
        css.Components.Items.Add(new CssComponent { Id = 2, Phase = 2, Material = material2 });
      }

      return css;
    }

    public ICrossSection CreateRectangle(double width, double height, IMaterial material, int id)
    {
      var css = Section(CrossSectionType.Rect, id, material, Rect(width, height));
      // Of the outline shapes, only the rectangle also records its dimensions in Parameters.
      css.Parameters["Width"] = width;
      css.Parameters["Height"] = height;
      return css;
    }

    public ICrossSection CreateShapeO(double diameter, IMaterial material, int id)
    {
      // The diameter is halved into the radius that Circle takes.
      return Section(CrossSectionType.O, id, material, Circle(diameter / 2));
    }

    public ICrossSection CreateMassiveOHollow(double radius, double thickness, IMaterial material, int id)
    {
      // radius is the outer radius and radius - thickness the inner one, so 10 and 2 give an
      // opening of radius 8. Both circles run the same way, which RegionOperation.Moments accepts
      // because it subtracts openings whatever their direction.
      return Section(CrossSectionType.OHollow, id, material, Circle(radius), Circle(radius - thickness));
    }

    public ICrossSection CreateRectangleHollow(double width, double height, double tl, double tr, double tt, double tb, IMaterial material, int id)
    {
      var outer = Rect(width, height);
      // The opening is the outer rectangle pulled in by tl on the left, tr on the right, tt at the
      // top and tb at the bottom. Width 100, height 50, tl = tr = 5 and tt = tb = 3 give an
      // opening from (-45, -22) to (45, 22).
      var inner = new[]
      {
        new Point(-width / 2 + tl, -height / 2 + tb), new Point(width / 2 - tr, -height / 2 + tb),
        new Point(width / 2 - tr, height / 2 - tt), new Point(-width / 2 + tl, height / 2 - tt),
      };
      return Section(CrossSectionType.RectHollow, id, material, outer, inner);
    }

    /// <summary>I-section: top flange bh x th, bottom flange bs x ts, web of thickness tw, total height h.</summary>
    public ICrossSection CreateShapeI(double h, double bh, double bs, double ts, double th, double tw, IMaterial material, int id)
    {
      // b, the wider flange, sets the box width. Both flanges and the web are centred on b / 2
      // before Centred moves everything by (b / 2, h / 2).
      double b = Math.Max(bh, bs);
      // Twelve points run counter-clockwise from the bottom-left of the bottom flange. With h 300,
      // bh 150, bs 200, ts 20, th 10 and tw 8: b = 200, the web spans y 96 to 104, and the top
      // flange spans y 25 to 175 between z 290 and 300, before the shift by (100, 150).
      return Section(CrossSectionType.I, id, material, Centred(
        (b - bs) / 2, 0, (b + bs) / 2, 0, (b + bs) / 2, ts, (b + tw) / 2, ts, (b + tw) / 2, h - th, (b + bh) / 2, h - th,
        (b + bh) / 2, h, (b - bh) / 2, h, (b - bh) / 2, h - th, (b - tw) / 2, h - th, (b - tw) / 2, ts, (b - bs) / 2, ts));
    }

    /// <summary>T-section: flange width x tfWidth on top of a web of wallWidth, total height.</summary>
    public ICrossSection CreateShapeT(double width, double height, double wallWidth, double tfWidth, IMaterial material, int id)
    {
      // Eight points run counter-clockwise: the web is centred at width / 2, and the flange of
      // thickness tfWidth spans the full width at the top. Centring uses the bounding box, so the
      // origin sits at half the height, not at the centroid.
      return Section(CrossSectionType.T, id, material, Centred(
        (width - wallWidth) / 2, 0, (width + wallWidth) / 2, 0, (width + wallWidth) / 2, height - tfWidth, width, height - tfWidth,
        width, height, 0, height, 0, height - tfWidth, (width - wallWidth) / 2, height - tfWidth));
    }

    /// <summary>Reversed T: the flange is at the bottom.</summary>
    public ICrossSection CreateShapeTrev(double width, double height, double wallWidth, double tfWidth, IMaterial material, int id)
    {
      // The same outline mirrored top to bottom: the flange of thickness tfWidth lies along z = 0
      // and the web rises from it to height.
      return Section(CrossSectionType.Trev, id, material, Centred(
        0, 0, width, 0, width, tfWidth, (width + wallWidth) / 2, tfWidth, (width + wallWidth) / 2, height,
        (width - wallWidth) / 2, height, (width - wallWidth) / 2, tfWidth, 0, tfWidth));
    }

    /// <summary>Angle: vertical leg of thickness sh, horizontal leg of thickness th at the bottom.</summary>
    public ICrossSection CreateShapeL(double h, double b, double th, double sh, IMaterial material, int id)
    {
      // Six points: the horizontal leg runs along the bottom from y 0 to b, and the vertical leg
      // runs up the left side from y 0 to sh.
      return Section(CrossSectionType.L, id, material, Centred(0, 0, b, 0, b, th, sh, th, sh, h, 0, h));
    }

    /// <summary>Channel open at the top: width bt, height h, walls bw thick, top thickness tt of the walls' ends, bottom tb.</summary>
    public ICrossSection CreateShapeU(double bt, double h, double bw, double tt, double tb, IMaterial material, int id)
    {
      // Eight points run counter-clockwise. Both walls are bw thick and the floor is tb thick, so
      // the inside spans y bw to bt - bw, from z tb up to the open top at h.
      return Section(CrossSectionType.U, id, material, Centred(
        0, 0, bt, 0, bt, h, bt - bw, h, bt - bw, tb, bw, tb, bw, h, 0, h));
    }

    public ICrossSection CreateShapeTrapezoid1(double h, double bb, double bt, IMaterial material, int id)
    {
      // Both widths are centred on half of the larger one: h 10, bb 6 and bt 4 give (0,0), (6,0),
      // (5,10), (1,10), then a shift by (3, 5).
      double b = Math.Max(bb, bt);
      return Section(CrossSectionType.Trapezoid, id, material, Centred((b - bb) / 2, 0, (b + bb) / 2, 0, (b + bt) / 2, h, (b - bt) / 2, h));
    }

    /// <summary>A section of one component: the region moved by (dy, dz) and turned by rotation (radians) about the origin.</summary>
    public ICrossSection CreateGeneralShape(IMaterial material, IRegion2D region, double dy, double dz, double rotation)
    {
      // Each point is moved by (dy, dz) first and then turned about the origin, so the order
      // matters: (1, 0) with dy 1 and rotation π/2 goes to (2, 0) and then to (0, 2).
      Func<Point, Point> move = p => new Point(
        (p.X + dy) * Math.Cos(rotation) - (p.Y + dz) * Math.Sin(rotation),
        (p.X + dy) * Math.Sin(rotation) + (p.Y + dz) * Math.Cos(rotation));
      // The moved outline stays first in the list, which Section treats as the outline; the
      // openings follow.
      var loops = new List<IPolyLine2D> { region.Outline };
      loops.AddRange(region.Openings);
      // Take(Segments.Count) drops the last vertex, which for a closed loop repeats the start,
      // because Loop adds the closing segment again. Only end points are used, so a
      // CircularArcSegment2D becomes a straight edge, and every loop must be a PolyLine2D for the
      // cast.
      var moved = loops.Select(l => (IList<Point>)((PolyLine2D)l).Vertices.Take(((PolyLine2D)l).Segments.Count).Select(move).ToList()).ToArray();
      // Unlike the other methods there is no id argument: the section gets Id 0, and no Parameters
      // are recorded.
      return Section(CrossSectionType.General, 0, material, moved);
    }

    /// <summary>
    /// S and the other named parametric shapes keep their dimensions under fixed keys, in the order
    /// of the arguments, and have no outline.
    /// </summary>
    public ICrossSection CreateShapeS(double h, double bt, double bb, double bw, double tt, double tb, IMaterial material, int id)
      => Parametric(CrossSectionType.S, id, material, null, new[] { "H", "Bt", "Bb", "Bw", "Tt", "Tb" }, new[] { h, bt, bb, bw, tt, tb });

    public ICrossSection CreateShapeIBase(double btf, double bbf, double h, double htf, double hbf, double bw, double htfh, double hbfh, IMaterial material, int id)
      => Parametric(CrossSectionType.IBase, id, material, null, new[] { "Btf", "Bbf", "H", "Htf", "Hbf", "Bw", "Htfh", "Hbfh" }, new[] { btf, bbf, h, htf, hbf, bw, htfh, hbfh });

    public ICrossSection CreateShapeT1(double width, double height, double wallWidth, double tfWidth, double tfHaunch, IMaterial material, int id)
      => Parametric(CrossSectionType.T1, id, material, null, new[] { "Width", "Height", "WallWidth", "TopFlangeWidth", "TopFlangeHaunch" }, new[] { width, height, wallWidth, tfWidth, tfHaunch });

    /// <summary>
    /// The keys are the same as for T1 except the last: WallHaunch instead of TopFlangeHaunch.
    /// </summary>
    public ICrossSection CreateShapeT2(double width, double height, double wallWidth, double tfWidth, double wH, IMaterial material, int id)
      => Parametric(CrossSectionType.T2, id, material, null, new[] { "Width", "Height", "WallWidth", "TopFlangeWidth", "WallHaunch" }, new[] { width, height, wallWidth, tfWidth, wH });

    public ICrossSection CreateShapeTChamfer1(double width, double height, double tfWidth, double wallWidth, double tfH, double wH, IMaterial material, int id)
      => Parametric(CrossSectionType.TChamfer1, id, material, null, new[] { "Width", "Height", "TopFlangeWidth", "WallWidth", "TopFlangeHaunch", "WallHaunch" }, new[] { width, height, tfWidth, wallWidth, tfH, wH });

    public ICrossSection CreateShapeTChamfer2(double width, double height, double tfWidth, double wallWidth, double tfH, double wH1, double wH2, IMaterial material, int id)
      => Parametric(CrossSectionType.TChamfer2, id, material, null, new[] { "Width", "Height", "TopFlangeWidth", "WallWidth", "TopFlangeHaunch", "WallHaunch1", "WallHaunch2" }, new[] { width, height, tfWidth, wallWidth, tfH, wH1, wH2 });

    /// <summary>
    /// Here the arguments take tfWidth before wallWidth, the reverse of CreateShapeT1 and
    /// CreateShapeT2; the keys keep each value under its own name.
    /// </summary>
    public ICrossSection CreateShapeTrev1(double width, double height, double tfWidth, double wallWidth, double tfH, IMaterial material, int id)
      => Parametric(CrossSectionType.Trev1, id, material, null, new[] { "Width", "Height", "TopFlangeWidth", "WallWidth", "TopFlangeHaunch" }, new[] { width, height, tfWidth, wallWidth, tfH });

    public ICrossSection CreateShapeTrev2(double width, double height, double tfWidth, double wallWidth, double wH, IMaterial material, int id)
      => Parametric(CrossSectionType.Trev2, id, material, null, new[] { "Width", "Height", "TopFlangeWidth", "WallWidth", "WallHaunch" }, new[] { width, height, tfWidth, wallWidth, wH });

    /// <summary>
    /// Beam shapes store their dimensions positionally as P1..Pn, so the meaning of a key depends
    /// on argument order: here h is P5.
    /// </summary>
    public ICrossSection CreateBeamShapeIHaunchChamfer(double bbf, double hbf, double hbfh, double bw, double h, double htfh, double htf, double btf, double bwh, IMaterial material, int id)
      => Beam(material, id, bbf, hbf, hbfh, bw, h, htfh, htf, btf, bwh);

    /// <summary>
    /// This variant passes bwh before h, so here h is P6, and btfl and btfr take P9 and P10.
    /// </summary>
    public ICrossSection CreateBeamShapeIHaunchChamferAssym(double bbf, double hbf, double hbfh, double bw, double bwh, double h, double htfh, double htf, double btfl, double btfr, IMaterial material, int id)
      => Beam(material, id, bbf, hbf, hbfh, bw, bwh, h, htfh, htf, btfl, btfr);

    /// <summary>
    /// Stored as P1 = h, P2 = b, P3 = tl, P4 = tr, P5 = tb.
    /// </summary>
    public ICrossSection CreateBeamShapeRevU(double h, double b, double tl, double tr, double tb, IMaterial material, int id)
      => Beam(material, id, h, b, tl, tr, tb);

    public ICrossSection CreateBeamShapeBox(double bw, double bw2, double bw3, double h2, double c, double c2, double htf, double hf, double hf2, double o, IMaterial material, int id)
      => Beam(material, id, bw, bw2, bw3, h2, c, c2, htf, hf, hf2, o);

    public ICrossSection CreateBeamShapeBox1(double bw, double bw2, double bw3, double h2, double c, double c2, double htf, double htf2, double hf, double hf2, double o, IMaterial material, int id)
      => Beam(material, id, bw, bw2, bw3, h2, c, c2, htf, htf2, hf, hf2, o);

    public ICrossSection CreateBeamShapeTrevChamferHaunchS(double bbf, double hbf, double hbf2, double hbf3, double bw, double bbfh2, double h, IMaterial material, int id)
      => Beam(material, id, bbf, hbf, hbf2, hbf3, bw, bbfh2, h);

    public ICrossSection CreateBeamShapeTrevChamferHaunchD(double bbf, double bbfh, double bbfh2, double hbf, double hbf2, double hbf3, double bw, double h, IMaterial material, int id)
      => Beam(material, id, bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h);

    public ICrossSection CreateBeamShapeIrevDegen(double bbf, double bw, double hbf, double hbfh, double h, double htfh, double btf, IMaterial material, int id)
      => Beam(material, id, bbf, bw, hbf, hbfh, h, htfh, btf);

    public ICrossSection CreateBeamShapeIrevDegenAdd(double bbf, double bw, double hbf, double hbfh, double h2, double htfh, double hc, double btf, double l, double r, IMaterial material, int id)
      => Beam(material, id, bbf, bw, hbf, hbfh, h2, htfh, hc, btf, l, r);

    public ICrossSection CreateBeamShapeTrevDegen(double bbf, double bbfh, double bw, double hbf, double hbfh, double h, double bc2, IMaterial material, int id)
      => Beam(material, id, bbf, bbfh, bw, hbf, hbfh, h, bc2);

    public ICrossSection CreateBeamShapeTrevDegenAdd(double bw, double hbfh, double h, double h3, double bc, double bc2, IMaterial material, int id)
      => Beam(material, id, bw, hbfh, h, h3, bc, bc2);

    public ICrossSection CreateBeamShapeZDegen(double bn, double hn, double hc, double l, double hn2, double hn3, double hc2, double r, IMaterial material, int id)
      => Beam(material, id, bn, hn, hc, l, hn2, hn3, hc2, r);

    public ICrossSection CreateBeamShapeIZDegen(double bn, double bn3, double hn, double hc, double l, double hn2, double hc2, double hc3, double r, IMaterial material, int id)
      => Beam(material, id, bn, bn3, hn, hc, l, hn2, hc2, hc3, r);

    public ICrossSection CreateBeamShapeLDegen(double bw, double h, double h2, double bw2, double bw3, double bla, IMaterial material, int id)
      => Beam(material, id, bw, h, h2, bw2, bw3, bla);

    /// <summary>
    /// Composite beams store their dimensions as P1..Pn like the beam shapes, and add material2 as
    /// a second component with Phase 2 when it is not null.
    /// </summary>
    public ICrossSection CreateCompositeBeamBox(double bw, double bw2, double bw3, double h2, double htf, double hf, double hf2, double c, double c2, double o, double h3, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, bw2, bw3, h2, htf, hf, hf2, c, c2, o, h3);

    public ICrossSection CreateCompositeBeamBox1(double bw, double bw2, double bw3, double h2, double htf, double htf2, double hf, double hf2, double c, double c2, double o, double h3, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, bw2, bw3, h2, htf, htf2, hf, hf2, c, c2, o, h3);

    public ICrossSection CreateCompositeBeamIgenT(double bbf, double hbf, double hbfh, double bw, double h2, double htfh, double htf, double btf, double hc, double l, double r, double hn, double bn, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, h2, htfh, htf, btf, hc, l, r, hn, bn);

    public ICrossSection CreateCompositeBeamLLeft(double bw, double h, double bw2, double l, double bn, double hn, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, h, bw2, l, bn, hn, hc);

    /// <summary>
    /// The shortest case: b, h and hc become P1, P2 and P3.
    /// </summary>
    public ICrossSection CreateCompositeBeamPlate(double b, double h, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, b, h, hc);

    public ICrossSection CreateCompositeBeamRResT(double h, double b, double bn2, double bn3, double hn, double hc, double l, double hn2, double hn3, double hc2, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, h, b, bn2, bn3, hn, hc, l, hn2, hn3, hc2, r);

    public ICrossSection CreateCompositeBeamRResT1(double b, double h, double bn2, double bn3, double hn, double hc, double l, double hn2, double hn3, double hc2, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, b, h, bn2, bn3, hn, hc, l, hn2, hn3, hc2, r);

    public ICrossSection CreateCompositeBeamRT(double bw, double h2, double hc, double l, double r, double bn, double hn, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, h2, hc, l, r, bn, hn);

    public ICrossSection CreateCompositeBeamShapeChamf(double bbf, double hbf, double hbfh, double bw, double bwh, double h2, double htfh, double htf, double btf, double hc, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, bwh, h2, htfh, htf, btf, hc, l, r);

    public ICrossSection CreateCompositeBeamShapeChamfAssym(double bbf, double hbf, double hbfh, double bw, double bwh, double h2, double htfh, double htf, double btfl, double btfr, double l, double r, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, bwh, h2, htfh, htf, btfl, btfr, l, r, hc);

    public ICrossSection CreateCompositeBeamShapeIgen(double bbf, double hbf, double hbfh, double bw, double h2, double htfh, double htf, double btf, double l, double r, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, h2, htfh, htf, btf, l, r, hc);

    public ICrossSection CreateCompositeBeamShapeIT(double bbf, double hbf, double hbfh, double bw, double h2, double htfh, double htf, double btf, double bwh, double hc, double l, double r, double hn, double bn, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, h2, htfh, htf, btf, bwh, hc, l, r, hn, bn);

    public ICrossSection CreateCompositeBeamShapeITAssym(double bbf, double hbf, double hbfh, double bw, double bwh, double h2, double htfh, double htf, double btfl, double btfr, double hc, double l, double r, double hn, double bn, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbfh, bw, bwh, h2, htfh, htf, btfl, btfr, hc, l, r, hn, bn);

    public ICrossSection CreateCompositeBeamTLeft(double bw, double h, double h2, double bw2, double bw3, double bw4, double hn, double hc, double bn2, double l, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, h, h2, bw2, bw3, bw4, hn, hc, bn2, l);

    public ICrossSection CreateCompositeBeamTrapezoid(double bb, double bt, double h2, double hc, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bb, bt, h2, hc, l, r);

    public ICrossSection CreateCompositeBeamTresT(double bw, double bwh, double hf, double h2, double htf, double bc, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, bwh, hf, h2, htf, bc, hc);

    public ICrossSection CreateCompositeBeamTrev(double bbf, double hbf, double hbf2, double hbf3, double bw, double bbfh2, double h2, double hc, double hc3, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, hbf, hbf2, hbf3, bw, bbfh2, h2, hc, hc3, l, r);

    public ICrossSection CreateCompositeBeamTrevResI(double bbf, double bbfh, double bbfh2, double hbf, double hbf2, double hbf3, double bw, double h2, double hc, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h2, hc, l, r);

    public ICrossSection CreateCompositeBeamTrevResI1(double bbf, double bbfh, double bbfh2, double hbf, double hbf2, double hbf3, double bw, double h2, double hc, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h2, hc, l, r);

    public ICrossSection CreateCompositeBeamTrevResR(double bbf, double bw, double hbf, double hbfh, double h2, double htfh, double hc, double btf, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, bw, hbf, hbfh, h2, htfh, hc, btf, l, r);

    public ICrossSection CreateCompositeBeamTrevResR1(double bbf, double bbfh, double bw, double hbf, double hbfh, double h2, double bc2, double h3, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, bbfh, bw, hbf, hbfh, h2, bc2, h3);

    public ICrossSection CreateCompositeBeamTrevT(double bbf, double bbfh, double bbfh2, double hbf, double hbf2, double hbf3, double bw, double h2, double hc, double hn, double bn, double l, double r, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bbf, bbfh, bbfh2, hbf, hbf2, hbf3, bw, h2, hc, hn, bn, l, r);

    /// <summary>
    /// Here b comes eighth, so it is P8, not P1 as in CreateCompositeBeamPlate.
    /// </summary>
    public ICrossSection CreateCompositeBeamShapeTT(double bw, double bwh, double bwh2, double bs, double hf, double htf, double h2, double b, double hc, IMaterial material, IMaterial material2, int phase, int phase2, int id)
      => Composite(material, material2, id, bw, bwh, bwh2, bs, hf, htf, h2, b, hc);

    /// <summary>
    /// Names(dimensions.Length) yields as many keys as there are values, so Parametric never runs
    /// out of values here.
    /// </summary>
    private static ICrossSection Beam(IMaterial material, int id, params double[] dimensions)
      => Parametric(CrossSectionType.BeamShape, id, material, null, Names(dimensions.Length), dimensions);

    /// <summary>
    /// Works like Beam, but also passes the second material through to Parametric.
    /// </summary>
    private static ICrossSection Composite(IMaterial material, IMaterial material2, int id, params double[] dimensions)
      => Parametric(CrossSectionType.CompositeBeam, id, material, material2, Names(dimensions.Length), dimensions);

    /// <summary>Positional names P1..Pn of the dimensions, in the order of the factory's arguments.</summary>
    private static string[] Names(int count)
      => Enumerable.Range(1, count).Select(i => "P" + i).ToArray();
  }
}
