/*
 * Lays out scenes in a table of rows and columns so that they sit side by side without
 * overlapping. Scenes are first registered per cell with AddSceneToGrid. CalculateGrid then
 * measures each row's vertical extent and each column's horizontal extent from the scenes' Bounds.
 * It prepends a translation to every scene and appends the scene to the SvgCreator's children. A
 * later run with clear = true first empties the creator, restores its definition list and strips
 * the previous translations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Svg;
using Svg.Transforms;

namespace MelnoVex
{
    public class SvgScenesGrid
    {
        /// <summary>
        /// Jagged list indexed [row][column], where empty cells are null. Every add pads all rows
        /// up to the target row, so row 0 is always the longest.
        /// </summary>
        private readonly List<List<SvgGroup>> _svgScenesGrid;
        private List<ScenesDimensionHelper> _rowHeight;
        private List<ScenesDimensionHelper> _columnWidth;
        private readonly SvgCreator _svgCreator;

        public SvgScenesGrid(SvgCreator svgCreator)
        {
            _svgScenesGrid = new List<List<SvgGroup>> { new List<SvgGroup>() };
            _svgCreator = svgCreator;
        }

        internal void AddSceneToGrid(SvgGroup svgScene, int row, int column)
        {
            // Add new row or column if needed
            for (int r = 0; r < row + 1; r++)
            {
                if (_svgScenesGrid.Count < r + 1)
                {
                    _svgScenesGrid.Add(new List<SvgGroup>());
                }
                for (int c = 0; c < column + 1; c++)
                {
                    if (_svgScenesGrid[r].Count < c + 1)
                    {
                        _svgScenesGrid[r].Add(null);
                    }
                }
            }
            _svgScenesGrid[row][column] = svgScene;
        }

        internal void CalculateGrid(bool clear = false)
        {
            _rowHeight = new List<ScenesDimensionHelper>();
            _columnWidth = new List<ScenesDimensionHelper>();

            // With clear = true, this removes index 0 from each placed scene's transforms. It
            // assumes that entry is still the translation from an earlier run, so it must happen
            // before new translations are inserted.
            ClearGrid(clear);

            _rowHeight.AddRange(_svgScenesGrid.Select(grid => new ScenesDimensionHelper()));
            // Column helpers are sized from row 0, the longest row, so every column index used in
            // any row has one.
            _columnWidth.AddRange(_svgScenesGrid[0].Select(grid => new ScenesDimensionHelper()));

            FindMinMaxCoordinates();

            // Translate the content of each grid cell to the corresponding position
            for (int rowIterator = 0; rowIterator < _svgScenesGrid.Count; rowIterator++)
            {
                List<SvgGroup> row = _svgScenesGrid[rowIterator];
                for (int columnIterator = 0; columnIterator < row.Count; columnIterator++)
                {
                    SvgGroup svgScene = row[columnIterator];
                    if (svgScene == null) continue;

                    // Get only the x and y coordinates
                    GetCoordinateForCell(rowIterator, columnIterator, out double xCoordinate, out double yCoordinate);

                    RectangleF bounds = svgScene.Bounds;

                    // The net shift reduces to cell position minus the column or row minimum, so
                    // each scene keeps its offset within its column and row. Example: column 0
                    // spans -5 to 95, and column 1 has minimum -10. A column-1 scene at X = 0 gets
                    // xCoordinate 95, anchor 10 and shift 105, so column 1's leftmost content
                    // lands at 95.
                    double yAnchorpoint = bounds.Y - _rowHeight[rowIterator].CoordinateMin;
                    double xAnchorpoint = bounds.X - _columnWidth[columnIterator].CoordinateMin;

                    // Add small offset to grid to offset the negative values at the absolute scene origin of [0, 0]
                    svgScene.Transforms.Insert(0, new SvgTranslate(-bounds.X + (float)xCoordinate + (float)xAnchorpoint, -bounds.Y + (float)yCoordinate + (float)yAnchorpoint));
                    _svgCreator.Children.Add(svgScene);
                }
            }
        }

        private void FindMinMaxCoordinates()
        {
            for (int rowIterator = 0; rowIterator < _svgScenesGrid.Count; rowIterator++)
            {
                List<SvgGroup> row = _svgScenesGrid[rowIterator];
                ScenesDimensionHelper rowDimensionHelper = _rowHeight[rowIterator];

                // Get min and max row height
                foreach (SvgGroup svgScene in row)
                {
                    if (svgScene == null) continue;

                    RectangleF bounds = svgScene.Bounds;
                    // The getters report an unset value as 0, so every range includes 0. A single
                    // scene with Y = 20 and Height = 30 gives a row from 0 to 50, height 50.
                    rowDimensionHelper.CoordinateMin = System.Math.Min(rowDimensionHelper.CoordinateMin, bounds.Y);
                    rowDimensionHelper.CoordinateMax = System.Math.Max(rowDimensionHelper.CoordinateMax, bounds.Y + bounds.Height);
                }

                // Get min and max column width
                for (int columnIterator = 0; columnIterator < row.Count; columnIterator++)
                {
                    SvgGroup svgScene = row[columnIterator];
                    if (svgScene == null) continue;

                    RectangleF bounds = svgScene.Bounds;
                    ScenesDimensionHelper columnDimensionHelper = _columnWidth[columnIterator];
                    // A column collects extents from every row, so it is as wide as its widest
                    // scene.
                    columnDimensionHelper.CoordinateMin = System.Math.Min(columnDimensionHelper.CoordinateMin, bounds.X);
                    columnDimensionHelper.CoordinateMax = System.Math.Max(columnDimensionHelper.CoordinateMax, bounds.X + bounds.Width);
                }
            }
        }

        private void ClearGrid(bool clear)
        {
            if (clear)
            {
                _svgCreator.Children.Clear();
                _svgCreator.Children.Add(_svgCreator.SvgDefinitionList);
                for (int rowIterator = 0; rowIterator < _svgScenesGrid.Count; rowIterator++)
                {
                    for (int columnIterator = 0; columnIterator < _svgScenesGrid[rowIterator].Count; columnIterator++)
                    {
                        _svgScenesGrid[rowIterator][columnIterator]?.Transforms.RemoveAt(0);
                    }
                }
            }
        }

        private void GetCoordinateForCell(int row, int column, out double x, out double y)
        {
            // Each following column or row adds its full extent, so neighbouring cells touch with
            // no gap.
            x = _columnWidth[0].CoordinateMin; // Include template of first Scene
            y = _rowHeight[0].CoordinateMin; // Include template of first Scene

            for (int i = 0; i < column; i++)
            {
                x += _columnWidth[i].Dimension;
            }

            for (int i = 0; i < row; i++)
            {
                y += _rowHeight[i].Dimension;
            }
        }
    }

    /// <summary>
    /// MaxValue and MinValue mark an unset end, which the getters report as 0.
    /// </summary>
    internal class ScenesDimensionHelper
    {
        private double _coordinateMin;
        private double _coordinateMax;
        public ScenesDimensionHelper()
        {
            _coordinateMin = double.MaxValue;
            _coordinateMax = double.MinValue;
        }

        public double CoordinateMin
        {
            get
            {
                if (_coordinateMin != double.MaxValue) return _coordinateMin;
                return 0;
            }
            set => _coordinateMin = value;
        }
        public double CoordinateMax
        {
            get
            {
                if (_coordinateMax != double.MinValue) return _coordinateMax;
                return 0;
            }
            set => _coordinateMax = value;
        }
        public double Dimension
        {
            get
            {
                var dim = CoordinateMax - CoordinateMin;
                // Since unset ends read as 0, an empty row or column has dimension 0 and adds no
                // space.
                if (!double.IsInfinity(dim)) return dim;
                return 0;
            }
        }
    }
}
