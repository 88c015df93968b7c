/*
 * Builds an SVG document out of scenes placed on a grid, sizes it to the pixel dimensions in the
 * settings, and returns the markup while storing it in a picture dictionary and optionally writing
 * image files. SvgCreator owns one definition list, and both CreateScene overloads hand it to the
 * scenes they make. Create lays out the grid, derives a ratio from the content bounds and the
 * target size, passes that ratio to each IScalableSvgElement, lays out again, then sets the view
 * box, adds a background and calls Save. The element classes convert scene coordinates through
 * their parent scene and add themselves to it when constructed.
 */
using MelnoVex.Document;
using Svg;
using Svg.FilterEffects;
using Svg.Transforms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;

namespace MelnoVex
{
    /// <summary>
    /// Create rescales elements in place, so every further call multiplies stroke widths again and
    /// inserts another background rectangle.
    /// </summary>
    public class SvgCreator : SvgDocument
    {
        /// <summary>
        /// Pixels per centimetre at 96 DPI (96 / 2.54). It converts the pixel sizes in the settings
        /// to centimetres and turns a scale ratio into a stroke-width factor.
        /// </summary>
        public const float PixelsInCm = 37.795277f;

        public enum EAddSceneType
        {
            Right = 0,
            Bottom,
            General
        }

        public SvgCreatorSetting SvgCreatorSetting { get { return svgCreatorSetting; } }

        private readonly SvgScenesGrid svgScenesGrid;

        private readonly SvgCreatorSetting svgCreatorSetting;

        private readonly SvgDefinitionList svgDefinitionList;

        /// <summary>
        /// Factor from scene units to SVG user units, shared with every scene this creator makes
        /// and used by the centred SetViewBox. It defaults to 1000.
        /// </summary>
        protected readonly double sceneScale;

        private readonly PictureHandler documentPicturesDictionary;

        protected readonly DocumentSettings presSetting;

        /// <summary>
        /// The definition list is added as the first child so that definitions come before scene
        /// content. AddBackgroundRectangle later inserts its rectangle ahead of it at index 0.
        /// </summary>
        public SvgCreator(DocumentSettings presSetting, SvgCreatorSetting svgCreatorSetting, PictureHandler documentPicturesDictionary, double sceneScale = 1000)
        {
            svgScenesGrid = new SvgScenesGrid(this);
            this.svgCreatorSetting = svgCreatorSetting;
            svgDefinitionList = new SvgDefinitionList();
            Children.Add(svgDefinitionList);
            this.sceneScale = sceneScale;
            this.documentPicturesDictionary = documentPicturesDictionary;
            this.presSetting = presSetting;
        }

        /// <summary>
        /// Parses the SVG markup, renders it to a bitmap and stores the BMP bytes with htmlString
        /// under key. Nothing is stored when parsing yields null, and an existing entry for key is
        /// left as it is.
        /// </summary>
        public static void CreateSvgPicture(string htmlString, string svgSource, string key, PictureHandler documentPicturesDictionary)
        {
            var svgDocument = FromSvg<SvgDocument>(svgSource);
            if (svgDocument != null)
            {
                var bmp = svgDocument.Draw();
                var bmpStream = new MemoryStream();
                bmp.Save(bmpStream, ImageFormat.Bmp);
                // Only the bitmap is disposed; the stream stays open because the DocumentStream
                // keeps it.
                bmp.Dispose();
                var documentStream = new DocumentStream(key, bmpStream, htmlString);
                if (!documentPicturesDictionary.PicturesDictionary.ContainsKey(key))
                {
                    documentPicturesDictionary.PicturesDictionary.TryAdd(key, documentStream);
                }
            }
        }

        public SvgDefinitionList SvgDefinitionList { get { return svgDefinitionList; } }

        /// <summary>
        /// The scene is registered in the grid at row and column, so CalculateGrid positions it.
        /// </summary>
        public SvgScene CreateScene(int row, int column)
        {
            var scene = new SvgScene(svgDefinitionList, sceneScale);
            svgScenesGrid.AddSceneToGrid(scene, row, column);
            return scene;
        }

        /// <summary>
        /// This scene is not registered with the grid, so CalculateGrid does not position it.
        /// </summary>
        public SvgScene CreateScene()
        {
            return new SvgScene(svgDefinitionList, sceneScale);
        }

        /// <summary>
        /// Always false, so every element below takes its inline-style branch and every Scale
        /// method runs its adjustment.
        /// </summary>
        public static bool UseClassAttribute()
        {
            return false;
        }

        /// <summary>
        /// Sets the view box to the bounds of all current content, so the whole drawing fits the
        /// width and height set in Create.
        /// </summary>
        private void SetViewBox()
        {
            var bounds = Bounds;
            ViewBox = new SvgViewBox(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Centres a box of width by height scene units on middlePoint and converts it with
        /// sceneScale, mirroring Y. Example: middle (2, 3), width 4, height 2 and scale 1000 give a
        /// top-left corner at (0, -4000) and a size of 4000 by 2000.
        /// </summary>
        private void SetViewBox(Point2D middlePoint, double width, double height)
        {
            var topLeftX = (middlePoint.X - width/2)*sceneScale;
            var topLeftY = ((middlePoint.Y*-1.0) - height/2)*sceneScale;
            ViewBox = new SvgViewBox((float)topLeftX, (float)topLeftY, (float)(width * sceneScale), (float)(height*sceneScale));
        }

        /// <summary>
        /// The grid is laid out once unscaled to measure the bounds. The image size is the
        /// settings' pixels converted to centimetres, and the ratio is the larger of bounds width
        /// per image width and bounds height per image height. Example: bounds of 2000 by 1000 and
        /// settings of 378 by 189 px give about 10 by 5 cm and a ratio of about 200. The grid is
        /// laid out again after scaling so that the view box uses the final bounds.
        /// </summary>
        public string Create()
        {
            svgScenesGrid.CalculateGrid(false);
            var imageWidth = svgCreatorSetting.Width / PixelsInCm;
            var imageHeight = svgCreatorSetting.Height / PixelsInCm;
            var boundRectangle = Bounds;
            var ratio =  Math.Max(boundRectangle.Width / imageWidth, boundRectangle.Height / imageHeight);
            Width = new SvgUnit(SvgUnitType.Centimeter, (float) imageWidth);
            Height = new SvgUnit(SvgUnitType.Centimeter, (float)imageHeight);
            ScaleSvgItems(this, (float)ratio);
            svgScenesGrid.CalculateGrid(true);
            SetViewBox();
            AddBackgroundRectangle();
            return Save();
        }

        /// <summary>
        /// Works like Create, but shows a region width scene units wide centred on middlePoint.
        /// newRatio is that width in user units divided by the bounds width. Example: width 2,
        /// sceneScale 1000 and a bounds width of 4000 give newRatio 0.5, which halves the ratio
        /// passed to ScaleSvgItems.
        /// </summary>
        public string Create(Point2D middlePoint, double width)
        {
            var widthPx = width*sceneScale;
            svgScenesGrid.CalculateGrid(false);
            var imageWidth = svgCreatorSetting.Width / PixelsInCm;
            var imageHeight = svgCreatorSetting.Height / PixelsInCm;
            var boundRectangle = Bounds;
            var ratio = Math.Max(boundRectangle.Width / imageWidth, boundRectangle.Height / imageHeight);
            var newRatio = widthPx/ boundRectangle.Width;
            Width = new SvgUnit(SvgUnitType.Centimeter, (float)imageWidth);
            Height = new SvgUnit(SvgUnitType.Centimeter, (float)imageHeight);
            ScaleSvgItems(this, (float) (ratio*newRatio));
            svgScenesGrid.CalculateGrid(true);
            // The view box height keeps the aspect ratio of the width and height in the settings.
            var height = svgCreatorSetting.Height/ svgCreatorSetting.Width*width;
            SetViewBox(middlePoint, width, height);
            AddBackgroundRectangle();
            return Save();
        }

        /// <summary>
        /// Covers ten times the bounds in each direction, starting five widths to the left and five
        /// heights above. Example: bounds (0, 0, 100, 50) give a rectangle at (-500, -250) sized
        /// 1000 by 500. It is added after the view box is set, so it does not enlarge the view box.
        /// </summary>
        private void AddBackgroundRectangle()
        {
            var bounds = Bounds;
            var rec = new SvgRectangle()
            {
                X = new SvgUnit(bounds.X - bounds.Width*5),
                Y = new SvgUnit(bounds.Y - bounds.Height*5),
                Width = new SvgUnit(bounds.Width * 10),
                Height = new SvgUnit(bounds.Height * 10),
                Fill = new SvgColourServer(System.Drawing.Color.White)
            };
            // Index 0 puts the rectangle first in document order, so it is painted first and lies
            // beneath all other content.
            Children.Insert(0, rec);
        }

        /// <summary>
        /// Always writes the SVG to a memory stream. Directories and image files are handled only
        /// when Path is set, and each flagged format is written to Path plus its extension. Only
        /// the BMP export keeps its bytes in memory, so bmpStream reaches DocumentStream as null
        /// for every other case.
        /// </summary>
        public string Save(bool equation = false)
        {
            MemoryStream svgStream = null;
            MemoryStream bmpStream = null;
            svgStream = new MemoryStream();
            Write(svgStream, false);
            if (!string.IsNullOrEmpty(svgCreatorSetting.Path))
            {
                var targetDirectory = System.IO.Path.GetDirectoryName(svgCreatorSetting.Path);
                if (!string.IsNullOrEmpty(targetDirectory) && !Directory.Exists(targetDirectory))
                {
                    Directory.CreateDirectory(targetDirectory);
                }
                if (svgCreatorSetting.PictureType.HasFlag(EPictureTypes.BMP))
                {
                    // Draw renders a fresh bitmap for each flagged format, so every export pays
                    // for its own render.
                    var bmp = Draw();
                    bmpStream = new MemoryStream();
                    bmp.Save(bmpStream, ImageFormat.Bmp);
                    var bmpFile = string.Concat(svgCreatorSetting.Path, ".bmp");
                    // The target directory is already created above for every picture type.
                    var info = new DirectoryInfo(System.IO.Path.GetDirectoryName(bmpFile));
                    if (!info.Exists)
                    {
                        Directory.CreateDirectory(info.FullName);
                    }
                    bmp.Save(bmpFile);
                    bmp.Dispose();
                }

                if (svgCreatorSetting.PictureType.HasFlag(EPictureTypes.JPEG))
                {
                    var jpgFile = string.Concat(svgCreatorSetting.Path, ".jpeg");
                    var jpgBmp = Draw();
                    // Quality 100 is the top of the 0 to 100 scale that the GDI+ quality parameter
                    // takes.
                    var jpgParameters = new EncoderParameters(1)
                    {
                        Param = { [0] = new EncoderParameter(Encoder.Quality, 100L) }
                    };
                    jpgBmp.Save(jpgFile, GetEncoder(ImageFormat.Jpeg), jpgParameters);
                    jpgBmp.Dispose();
                }

                if (svgCreatorSetting.PictureType.HasFlag(EPictureTypes.PNG))
                {
                    var pngFile = string.Concat(svgCreatorSetting.Path, ".png");
                    var pngBmp = Draw();
                    var pngParameters = new EncoderParameters(1)
                    {
                        Param = { [0] = new EncoderParameter(Encoder.Quality, 100L) }
                    };
                    pngBmp.Save(pngFile, GetEncoder(ImageFormat.Png), pngParameters);
                    pngBmp.Dispose();
                }

            }

            var svgHtmlString = DocumentStreamHelper.StreamToSvg(svgStream);
            var documentStream = new DocumentStream(svgCreatorSetting.KeyName, bmpStream, svgHtmlString);
            // An entry already present under KeyName is not replaced, so a repeated Save with the
            // same key returns new text but leaves the stored stream unchanged.
            if (!documentPicturesDictionary.PicturesDictionary.ContainsKey(svgCreatorSetting.KeyName))
            {
                documentPicturesDictionary.PicturesDictionary.TryAdd(svgCreatorSetting.KeyName, documentStream);
            }

            return svgHtmlString;
        }

        /// <summary>
        /// Walks the tree depth first. A scalable element gets Scale and its children are not
        /// visited, while any other element is descended into. Because SvgCrossMark is scalable,
        /// its lines are scaled by its own Scale and not by this walk.
        /// </summary>
        private void ScaleSvgItems(SvgElement svgElement, float ratio)
        {
            foreach (SvgElement element in svgElement.Children)
            {
                var scale = element as IScalableSvgElement;
                if (scale != null)
                {
                    scale.Scale(ratio);
                }
                else if (element != null)
                {
                    var childSvgElement = element;
                    ScaleSvgItems(childSvgElement, ratio);
                }
            }
        }

        /// <summary>
        /// Returns the first codec from the decoder list whose FormatID equals the format's Guid,
        /// or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
    }

    public class SvgCrossMark : SvgScene, IScalableSvgElement
    {
        private readonly float crossLength;
        private readonly SvgCustomLine line1;
        private readonly SvgCustomLine line2;

        /// <summary>
        /// The halved crossLength is kept for Scale. Until then each line spans 16 / sceneScale on
        /// either side of crossPoint on both axes, which is 0.016 scene units at the default scale.
        /// </summary>
        public SvgCrossMark(SvgScene svgParentScene, Point2D crossPoint, SvgClassSettingsLine classSettingsLine, float crossLength, double sceneScale) : base(svgParentScene.SvgDefinitionList, sceneScale)
        {
            this.crossLength = crossLength / 2f;
            var halfLineLength = 16d/sceneScale;
            line1 = CreateLine(crossPoint.X - halfLineLength, crossPoint.Y - halfLineLength, crossPoint.X + halfLineLength, crossPoint.Y + halfLineLength, classSettingsLine);
            line2 = CreateLine(crossPoint.X + halfLineLength, crossPoint.Y - halfLineLength, crossPoint.X - halfLineLength, crossPoint.Y + halfLineLength, classSettingsLine);
            svgParentScene.Children.Add(this);
        }

        /// <summary>
        /// Recovers the centre from line1's current endpoints, then rebuilds both diagonals around
        /// it with a half-length of widthRatio × crossLength. This ties the mark's size to the
        /// ratio rather than to the scene geometry. Example: crossLength 10 is stored as 5, and
        /// ratio 2 places each endpoint 10 units from the centre on both axes.
        /// </summary>
        public void Scale(float widthRatio)
        {
            var halfLineLength = widthRatio * crossLength;
            var fullVector = new Vector((float)line1.EndX - (float)line1.StartX, (float)line1.EndY - (float)line1.StartY);
            var midPoint = new Point((float)line1.StartX, (float)line1.StartY) + fullVector * 0.5;
            line1.StartX = (float)midPoint.X - halfLineLength;
            line1.StartY = (float)midPoint.Y - halfLineLength;
            line1.EndX = (float)midPoint.X + halfLineLength;
            line1.EndY = (float)midPoint.Y + halfLineLength;
            line2.StartX = (float)midPoint.X + halfLineLength;
            line2.StartY = (float)midPoint.Y - halfLineLength;
            line2.EndX = (float) midPoint.X - halfLineLength;
            line2.EndY = (float)midPoint.Y + halfLineLength;
            // The line strokes are scaled here because ScaleSvgItems does not descend into this
            // scene.
            line1.Scale(widthRatio);
            line2.Scale(widthRatio);
        }
    }

    public class SvgCustomCircle : SvgCircle, IScalableSvgElement
    {
        /// <summary>
        /// Takes its geometry from a Circle given in scene units and converts it through the parent
        /// scene. Only the Y value is converted with the flag true.
        /// </summary>
        public SvgCustomCircle(SvgScene svgParentScene, Circle circle, SvgClassSettingsCircle svgClassSettingsCircle)
        {
            if (SvgCreator.UseClassAttribute())
            {
                CustomAttributes[svgClassSettingsCircle.ClassAttributeName] = svgClassSettingsCircle.ClassAttributeValue;
            }
            else
            {
                Stroke = new SvgColourServer(svgClassSettingsCircle.Pen.StrokeColor);
                StrokeWidth = svgClassSettingsCircle.Pen.StrokeWidth;
                Fill = new SvgColourServer(svgClassSettingsCircle.Fill);
                FillOpacity = svgClassSettingsCircle.FillOpacity;
                if (svgClassSettingsCircle.StrokeDashArray != null)
                {
                    var svgUnitCollection = new SvgUnitCollection();
                    foreach (var value in svgClassSettingsCircle.StrokeDashArray)
                    {
                        svgUnitCollection.Add(svgParentScene.CreateSvgUnit(value));
                    }
                    StrokeDashArray = svgUnitCollection;
                }
            }
            // The diameter is halved before conversion, so the radius passes through CreateSvgUnit
            // in the same way as the centre's X.
            var radius = circle.Diameter/2;
            CenterX = svgParentScene.CreateSvgUnit(circle.CentrePoint.X);
            CenterY = svgParentScene.CreateSvgUnit(circle.CentrePoint.Y, true);
            Radius = svgParentScene.CreateSvgUnit(radius);
            svgParentScene.Children.Add(this);
        }

        /// <summary>
        /// Multiplies the current stroke width by ratio / PixelsInCm. Example: width 1 and ratio
        /// 200 give about 5.29. The centre and radius stay unchanged.
        /// </summary>
        public void Scale(float widthRatio)
        {
            if (!SvgCreator.UseClassAttribute())
            {
                var unitWidth = widthRatio / SvgCreator.PixelsInCm;
                StrokeWidth = StrokeWidth * unitWidth;
            }
        }
    }

    public class SvgCustomDot : SvgCircle, IScalableSvgElement
    {
        /// <summary>
        /// Half the diameter given at construction, kept unconverted so that Scale can rebuild the
        /// radius from it.
        /// </summary>
        private readonly float userRadius;

        public SvgCustomDot(SvgScene svgParentScene, Point2D centrePoint, float diameter, SvgClassSettingsCircle svgClassSettingsCircle)
        {
            if (SvgCreator.UseClassAttribute())
            {
                CustomAttributes[svgClassSettingsCircle.ClassAttributeName] = svgClassSettingsCircle.ClassAttributeValue;
            }
            else
            {
                Stroke = new SvgColourServer(svgClassSettingsCircle.Pen.StrokeColor);
                StrokeWidth = svgClassSettingsCircle.Pen.StrokeWidth;
                // The fill uses the pen colour rather than the settings' Fill, so the dot is solid
                // in the stroke colour.
                Fill = new SvgColourServer(svgClassSettingsCircle.Pen.StrokeColor);
                FillOpacity = svgClassSettingsCircle.FillOpacity;
            }
            userRadius = diameter/2;
            CenterX = svgParentScene.CreateSvgUnit(centrePoint.X);
            CenterY = svgParentScene.CreateSvgUnit(centrePoint.Y, true);
            Radius = svgParentScene.CreateSvgUnit(userRadius);
            svgParentScene.Children.Add(this);
        }

        /// <summary>
        /// The radius is reset to userRadius × ratio rather than multiplied, so the dot's size
        /// follows the output scale. Example: diameter 6 and ratio 200 give radius 600. The stroke
        /// width is not changed.
        /// </summary>
        public void Scale(float widthRatio)
        {
            if (!SvgCreator.UseClassAttribute())
            {
                Radius = userRadius * widthRatio;
            }
        }
    }

    public class SvgCustomLine : SvgLine, IScalableSvgElement
    {
        /// <summary>
        /// Endpoints are System.Windows.Point values, and only the Y values are converted with the
        /// flag true.
        /// </summary>
        public SvgCustomLine(SvgScene svgParentScene, Point p1, Point p2, SvgClassSettingsLine classSettingsLine)
        {
            if (SvgCreator.UseClassAttribute())
            {
                CustomAttributes[classSettingsLine.ClassAttributeName] = classSettingsLine.ClassAttributeValue;
            }
            else
            {
                Stroke = new SvgColourServer(classSettingsLine.Pen.StrokeColor);
                StrokeWidth = classSettingsLine.Pen.StrokeWidth;
                // Dash lengths pass through CreateSvgUnit like X coordinates, so they are given in
                // scene units.
                if (classSettingsLine.StrokeDashArray != null)
                {
                    var svgUnitCollection = new SvgUnitCollection();
                    foreach (var i in classSettingsLine.StrokeDashArray)
                    {
                        svgUnitCollection.Add(svgParentScene.CreateSvgUnit(i));
                    }
                    StrokeDashArray = svgUnitCollection;
                }
            }
            // This is set outside the style branch, so it applies even when a class attribute is
            // used.
            StrokeLineJoin = SvgStrokeLineJoin.Round;
            StartX = svgParentScene.CreateSvgUnit(p1.X);
            StartY = svgParentScene.CreateSvgUnit(p1.Y, true);
            EndX = svgParentScene.CreateSvgUnit(p2.X);
            EndY = svgParentScene.CreateSvgUnit(p2.Y, true);
            svgParentScene.Children.Add(this);
        }

        /// <summary>
        /// Uses the same stroke rule as the circle: width × ratio / PixelsInCm.
        /// </summary>
        public void Scale(float widthRatio)
        {
            if (!SvgCreator.UseClassAttribute())
            {
                var unitWidth = widthRatio/SvgCreator.PixelsInCm;
                StrokeWidth = StrokeWidth*unitWidth;
            }
        }
    }

    public class SvgCustomPolygon : SvgPolygon, IScalableSvgElement
    {
        public SvgCustomPolygon(SvgScene svgParentScene, IList<Point2D> points, SvgClassSettingsPolygon svgClassSettingsPolygon)
        {
            if (SvgCreator.UseClassAttribute())
            {
                CustomAttributes[svgClassSettingsPolygon.ClassAttributeName] = svgClassSettingsPolygon.ClassAttributeValue;
            }
            else
            {
                Stroke = new SvgColourServer(svgClassSettingsPolygon.Pen.StrokeColor);
                StrokeWidth = svgClassSettingsPolygon.Pen.StrokeWidth;
                Fill = new SvgColourServer(svgClassSettingsPolygon.Fill);
                FillOpacity = svgClassSettingsPolygon.FillOpacity;
            }
            // Points are stored as a flat list of alternating X and Y values, with each Y
            // converted using the flag true.
            Points = new SvgPointCollection();
            foreach (var point in points)
            {
                Points.Add(svgParentScene.CreateSvgUnit(point.X));
                Points.Add(svgParentScene.CreateSvgUnit(point.Y, true));
            }
            svgParentScene.Children.Add(this);
        }

        /// <summary>
        /// Uses the same stroke rule as the circle; the point coordinates are left unchanged.
        /// </summary>
        public void Scale(float widthRatio)
        {
            if (!SvgCreator.UseClassAttribute())
            {
                var unitWidth = widthRatio / SvgCreator.PixelsInCm;
                StrokeWidth = StrokeWidth * unitWidth;
            }
        }
    }

    public class SvgCustomPolyline : SvgPolyline, IScalableSvgElement
    {
        /// <summary>
        /// Stores the constructor's scale argument, which chooses between the two stroke-width
        /// rules in the constructor and in Scale.
        /// </summary>
        private protected bool scale;
        public SvgCustomPolyline(SvgScene svgParentScene, IList<Point2D> points, SvgClassSettingsPolyLine svgClassSettingsPolyLine, bool scale, float fillOpacity)
        {
            if (SvgCreator.UseClassAttribute())
            {
                CustomAttributes[svgClassSettingsPolyLine.ClassAttributeName] = svgClassSettingsPolyLine.ClassAttributeValue;
            }
            else
            {
                Stroke = new SvgColourServer(svgClassSettingsPolyLine.Pen.StrokeColor);
                FillOpacity = fillOpacity;
                // When scale is true, the raw pen width is kept and later multiplied in Scale.
                // When it is false, the width is converted through CreateSvgUnit now and Scale
                // leaves it alone. Dash arrays are applied only in the false case.
                if (scale)
                {
                    StrokeWidth = svgClassSettingsPolyLine.Pen.StrokeWidth;
                }
                else
                {
                    StrokeWidth =
                        svgParentScene.CreateSvgUnit(svgClassSettingsPolyLine.Pen.StrokeWidth);
                    if (svgClassSettingsPolyLine.StrokeDashArray != null)
                    {
                        var svgUnitCollection = new SvgUnitCollection();
                        foreach (var i in svgClassSettingsPolyLine.StrokeDashArray)
                        {
                            svgUnitCollection.Add(svgParentScene.CreateSvgUnit(i));
                        }
                        StrokeDashArray = svgUnitCollection;
                    }
                }
            }
            this.scale = scale;
            Points = new SvgPointCollection();
            foreach (var point in points)
            {
                Points.Add(svgParentScene.CreateSvgUnit(point.X));
                Points.Add(svgParentScene.CreateSvgUnit(point.Y, true));
            }
            svgParentScene.Children.Add(this);
        }

        public void Scale(float widthRatio)
        {
            // Only polylines built with scale true change their stroke width here.
            if (!SvgCreator.UseClassAttribute() && scale)
            {
                var unitWidth = widthRatio / SvgCreator.PixelsInCm;
                StrokeWidth = StrokeWidth * unitWidth;
            }
        }
    }
}
