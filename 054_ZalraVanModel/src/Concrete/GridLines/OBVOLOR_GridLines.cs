/*
 * Computes background grid lines for a drawing in four sets: main and subdivided spacing, each
 * horizontal and vertical. Calculate recreates the four line entries and sizes the drawing limits
 * from the given bounds. It derives the spacing from GridSize and GridDivide and fills each entry
 * with a point list. Bounds then reports the box around those points. Point positions use the grid
 * scale, and each point's Value is that coordinate times 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.GridLines
{
    /// <summary>
    /// Class used to store grid line drawing
    /// </summary>
    public class OBVOLOR_GridLines : IXEP_GridLines
    {
        private readonly IXEP_Resolver<IXEP_GridLine> m_resItem;
        private readonly IXEP_Resolver<IXEP_GridPoint> m_resGridPoint;
        /// <summary>
        /// Cached bounds; null means they must be measured again from the current lines.
        /// </summary>
        private Rect? m_bounds;
        private readonly double m_draw2GridUnit;     // grid unit = m, draw unit = mm, 1. grid unit = 1000. draw units
        private const double c_minGridRatio = 0.01; 

        public OBVOLOR_GridLines(IXEP_Resolver<IXEP_GridPoint> resGridPoint, IXEP_Resolver<IXEP_GridLine> resItem)
        {
            m_resItem = resItem;
            m_resGridPoint = resGridPoint;
            Lines = new Dictionary<XEP_eGridLinesType, IXEP_GridLine>();
            // Runs before the rest of the setup so the four line entries exist as soon as the
            // object is built.
            ClearRepository();

            GridSize    = 100.0;                    // distance of the lines on drawing in mm
            GridDivide  = 4.0;

            // Starting limits only; CalculateLimits overwrites all four on every Calculate.
            Limit4DrawXL = 0.3;
            Limit4DrawXR = 0.3;
            Limit4DrawYT = 0.3;
            Limit4DrawYB = 0.3;
            
            m_draw2GridUnit = 1000d;                // draw unit = mm to grid unit = m
            // Example: GridSize 100 gives GridRatio 0.1, one main line every 100 draw units.
            GridRatio = GridSize / m_draw2GridUnit;
            m_bounds = null;
        }

        #region IXEP_GridLines Members

        public double Limit4DrawXL { get; private set; }

        public double Limit4DrawXR { get; private set; }
        
        public double Limit4DrawYT { get; private set; }

        public double Limit4DrawYB { get; private set; }
        
        public double GridRatio { get; private set; }

        public double GridSize { get; set; }

        public double GridDivide { get; set; }

        public IDictionary<XEP_eGridLinesType, IXEP_GridLine> Lines { get; private set; }

        public Rect Bounds
        {
            get
            {
                // Bounds are computed on the first read after each Calculate, from the lines present
                // at that time, and the cached value is then reused.
                if (!m_bounds.HasValue)
                {
                    m_bounds = GetBounds();
                }
                return m_bounds.Value;
            }
        }

        public void Calculate(Rect bounds)
        {
            // Recreating the entries replaces every line object, so line objects read from Lines
            // before this call do not receive the new points.
            ClearRepository();
            m_bounds = null;
            CalculateLimits(bounds);

            // Example: GridSize 5 gives 0.005, below the 0.01 floor, so the spacing becomes 0.01,
            // that is 10 draw units.
            GridRatio = GridSize / m_draw2GridUnit;
            
            // Restrict gridRatio görünüm bozulmasın
            if (GridRatio < c_minGridRatio)
            {
                GridRatio = c_minGridRatio;
            }           

            // Example: GridRatio 0.1 with GridDivide 4 gives a subdivided spacing of 0.025.
            double gridRatioDivided = GridRatio / GridDivide;

            Lines[XEP_eGridLinesType.eHorLineMain].GridLinePoints = CreateHorizontalLines(GridRatio);
            Lines[XEP_eGridLinesType.eHorLineDivided].GridLinePoints = CreateHorizontalLines(gridRatioDivided);

            Lines[XEP_eGridLinesType.eVerLineMain].GridLinePoints = CreateVerticalLines(GridRatio);
            Lines[XEP_eGridLinesType.eVerLineDivided].GridLinePoints = CreateVerticalLines(gridRatioDivided);
        }

        public void ClearRepository()
        {
            // AddOne uses Dictionary.Add, which throws on an existing key, so the clear has to
            // come first.
            Lines.Clear();
            AddOne("HorizontalLines", XEP_eGridLinesType.eHorLineDivided, 0);
            AddOne("VerticalLines", XEP_eGridLinesType.eVerLineDivided, 1);
            AddOne("HorizontalLines", XEP_eGridLinesType.eHorLineMain, 0);
            AddOne("VerticalLines", XEP_eGridLinesType.eVerLineMain, 1);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// GridLine repository'ye yeni bir grid line ekler.
        /// </summary>
        /// <param name="name">Adı</param>
        /// <param name="type">Tipi</param>
        /// <param name="index">Index</param>
        private void AddOne(string name, XEP_eGridLinesType type, int index)
        {
            IXEP_GridLine item4Add = m_resItem.Resolve();
            item4Add.Name = name;
            item4Add.LineType = type;
            item4Add.Index = index;
            Lines.Add(type, item4Add);
        }

        /// <summary>
        /// Limit degerleri için gerekli boyutu hesaplar.
        /// </summary>
        private void CalculateLimits(Rect bounds)
        {
            const double c_safetyMultiplier = 5.0;
            // Example: bounds 0.4 wide and 0.2 high give size 0.4 and limit 5 × 0.4 / 2 = 1.0, so
            // lines span -1.0 to 1.0 both ways; taking the larger side keeps the grid square.
            double height = Math.Max(bounds.Height, bounds.Width);
            double limit = c_safetyMultiplier * height / 2.0;

            Limit4DrawXL = limit;
            Limit4DrawXR = limit;
            // YT is stored negative while the other three limits are positive; the row builder
            // uses its absolute value for the lowest row, and the column builder uses its signed
            // value for the top ends.
            Limit4DrawYT = -limit;
            Limit4DrawYB = limit;
        }

        /// <summary>
        /// Yatay çizgiler oluşturur.
        /// </summary>
        /// <param name="gridRatio">Belirtilen gridRatio'ya göre</param>
        /// <returns>Sonuç çizgi kümesi</returns>
        private IList<IXEP_GridPoint> CreateHorizontalLines(double gridRatio)
        {
            IList<IXEP_GridPoint> lines = new List<IXEP_GridPoint>();

            // Snaps the start to a whole number of steps so rows fall on multiples of gridRatio:
            // |YT| 1.05 and ratio 0.1 give floor(10.5) = 10 and a start of -1.0.
            double min = -1.0 * gridRatio * Math.Floor(Math.Abs(Limit4DrawYT) / gridRatio);

            for (double y = min; y <= Limit4DrawYB; y += gridRatio)
            {
                // Each row adds four points, tracing from the vertical axis to the left limit
                // (marked ePointRight), across to the right limit (marked ePointLeft) and back to
                // the axis, all with Value y × 1000.
                IXEP_GridPoint point = m_resGridPoint.Resolve();
                point.Position = new Point(0d, y);
                point.Value = y * m_draw2GridUnit;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(-Limit4DrawXL, y);
                point.Value = y * m_draw2GridUnit;
                point.PointType = XEP_eGridPointType.ePointRight;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(Limit4DrawXL, y);
                point.Value = y * m_draw2GridUnit;
                point.PointType = XEP_eGridPointType.ePointLeft;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(0d, y);
                point.Value = y * m_draw2GridUnit;
                lines.Add(point);
            }

            return lines;
        }

        /// <summary>
        /// Düşey çizgiler oluşturur.
        /// </summary>
        /// <param name="gridRatio">Belirtilen gridRatio'ya göre</param>
        /// <returns>Sonuç çizgi kümesi</returns>
        private IList<IXEP_GridPoint> CreateVerticalLines(double gridRatio)
        {
            IList<IXEP_GridPoint> lines = new List<IXEP_GridPoint>();

            // Same snapping as for rows, with XL giving both the start and the end of the range.
            double min = -1.0 * gridRatio * Math.Floor(Math.Abs(Limit4DrawXL) / gridRatio);

            for (double x = min; x <= Limit4DrawXL; x += gridRatio)
            {
                // Each column adds four points: on the horizontal axis, at YT marked ePointTop, at
                // YB marked ePointBottom, and on the axis again.
                IXEP_GridPoint point = m_resGridPoint.Resolve();
                point.Position = new Point(x, 0d);
                point.Value = x * m_draw2GridUnit;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(x, Limit4DrawYT);
                point.Value = x * m_draw2GridUnit;
                point.PointType = XEP_eGridPointType.ePointTop;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(x, Limit4DrawYB);
                point.Value = x * m_draw2GridUnit;
                point.PointType = XEP_eGridPointType.ePointBottom;
                lines.Add(point);

                point = m_resGridPoint.Resolve();
                point.Position = new Point(x, 0d);
                point.Value = x * m_draw2GridUnit;
                lines.Add(point);
            }
            return lines;
        }

        /// <summary>
        /// Bütün çizgi segmentlerinden oluşan sınırları gösterildiği rectangle'ı verir.
        /// </summary>
        /// <returns>Bütün çizgi segmentlerinden oluşan sınırları gösterildiği rectangle.</returns>
        private Rect GetBounds()
        {
            // Each entry's points become one path geometry added to a combined path, whose
            // bounding box is the result; this reads GridLinePoints from all four entries.
            var result = XEP_GeometryUtils.Infrastructure.XEP_GeometryFactory.CreatePathGeometry();
            foreach (var gridLine in Lines.Values)
            {
                result.AddGeometry(XEP_GeometryUtils.Infrastructure.XEP_GeometryOperations.CreatePathGeometry(new PointCollection(gridLine.GridLinePoints.Select(x => x.Position).ToList()), FillRule.Nonzero));
            }

            Rect bounds = result.Bounds;
            return bounds;
        }

        #endregion
    }
}
