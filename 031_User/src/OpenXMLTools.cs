/*
 * Builds WordprocessingML fragments for a Word document: formatted text runs, floating VML text
 * boxes, and inline or behind-text pictures. Text goes through SplitText, which cuts out
 * page-number tokens, then TextRun, which turns each token into a PAGE or NUMPAGES field and each
 * other piece into literal text. All text styling comes from GetRunProperties. The picture
 * builders first call ImportImage, which stores the image bytes as an ImagePart under a
 * relationship ID taken from the shared static ImgCounter, and then reference that ID from the
 * drawing markup.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using VML = DocumentFormat.OpenXml.Vml;
using DrawingImage = System.Drawing.Image;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using Equations4;
using System.Collections;

namespace User
{
    public static class OpenXMLTools
    {
        /// <summary>
        /// Shared counter for image relationship IDs ("IMG_n") and drawing DocProperties ids; every
        /// picture call advances it, so IDs made in one process do not repeat.
        /// </summary>
        static int ImgCounter = 0;

        #region TextBox
        /// <summary>
        /// Wraps one styled text run in a VML shape holding a text box, so the text floats at X,Y
        /// (pixels) instead of flowing with the paragraph.
        /// </summary>
        public static Run TextBox(string Text, Font F, Color TextColor, string Alignment, double X, double Y)
        {
            return new Run(new OpenXmlElement[]
            {
                new Picture(new OpenXmlElement[]
                {
                    new VML.Shape(new OpenXmlElement[]
                    {
                        new VML.TextBox(new OpenXmlElement[]
                        {
                            new TextBoxContent(new OpenXmlElement[]
                            {
                                new Paragraph(new OpenXmlElement[]
                                {
                                    new ParagraphProperties(new OpenXmlElement[]
                                    {
                                        new Justification(){Val=JustificationValues.Right}
                                    }),
                                    TextRun(Text, F, TextColor)
                                })
                            })
                        })
                        {
                            // The text box grows to fit its text and has no inner padding, so its
                            // top-left corner is where the text starts.
                            Style="mso-fit-shape-to-text:t",
                            Inset="0,0,0,0"
                        },

                    })
                    {
                        // The shape's CSS-like style carries the absolute position and optional
                        // horizontal alignment built by GetTextBoxStyle.
                        Style = GetTextBoxStyle(Alignment, X, Y)
                    }
                })
            });
        }

        #endregion


        #region Text
        /// <summary>
        /// Plain paragraph holding one black run in the given font; page tokens in the text still
        /// become fields.
        /// </summary>
        public static Paragraph Text(string Text, Font F)
        {
            return new Paragraph(new OpenXmlElement[]
            {
                TextRun(Text, F, Color.Black)
            });
        }
        /// <summary>
        /// Produces a single run whose properties apply to every piece, so literal text and page
        /// fields share one font and colour. Empty text yields a run holding only its properties.
        /// </summary>
        public static Run TextRun(string Text, Font F, Color TextColor)
        {
            Run R = new Run();
            R.Append(new RunProperties[]
            {
                GetRunProperties(F, TextColor)
            });

            // For example, "Page <PAGE> of <PAGES>" yields "Page ", "<PAGE>", " of ", "<PAGES>",
            // giving text, field, text, field.
            foreach (string S in SplitText(Text))
            {
                switch (S)
                {
                    case "<PAGE>":
                    case "<GENERAL.PAGE>":
                        // A begin char, field code and end char make a field that Word evaluates
                        // to the current page number when it lays out the page.
                        R.Append(new FieldChar { FieldCharType = FieldCharValues.Begin });
                        R.Append(new FieldCode(" PAGE   \\* MERGEFORMAT ") { Space = SpaceProcessingModeValues.Preserve });
                        R.Append(new FieldChar { FieldCharType = FieldCharValues.End });
                        break;

                    case "<PAGES>":
                    case "<GENERAL.PAGES>":
                        R.Append(new FieldChar { FieldCharType = FieldCharValues.Begin });
                        R.Append(new FieldCode(" NUMPAGES   \\* MERGEFORMAT ") { Space = SpaceProcessingModeValues.Preserve });
                        R.Append(new FieldChar { FieldCharType = FieldCharValues.End });
                        break;

                    default:
                        // Preserve keeps leading and trailing spaces, such as the one in "Page ",
                        // which Word would otherwise drop.
                        R.Append(new Text(S) { Space = SpaceProcessingModeValues.Preserve });
                        break;
                }
            }

            return R;
        }
        /// <summary>
        /// Maps a System.Drawing font and colour to Word run properties; only the ASCII font slot
        /// is set.
        /// </summary>
        public static RunProperties GetRunProperties(Font F, Color TextColor)
        {
            RunProperties RP = new RunProperties();
            RP.Append(new DocumentFormat.OpenXml.Wordprocessing.Color() { Val = ColorToHEX(TextColor) });
            RP.Append(new RunFonts() { Ascii = F.FontFamily.Name });
            // Word measures size in half-points, so 10.5 pt becomes "21" and 12 pt becomes "24".
            RP.Append(new FontSize() { Val = new StringValue(Math.Round((double)(2 * F.SizeInPoints)).ToString(CultureInfo.InvariantCulture)) });
            if (F.Bold) RP.Append(new Bold());
            if (F.Underline) RP.Append(new Underline() { Val = UnderlineValues.Single });
            if (F.Strikeout) RP.Append(new Strike());
            if (F.Italic) RP.Append(new Italic());

            return RP;
        }
        #endregion

        #region ImportImageFromDoc
        /// <summary>
        /// Anchors a picture behind text with no wrapping. Rect is in pixels and gives both the
        /// offset and the displayed size.
        /// </summary>
        public static Run ImageBehindText(OpenXmlPart TargetPart, DrawingImage IMG, System.Drawing.Rectangle Rect)
        {
            long L1, L2;
            // This ID is both the ImagePart's relationship ID and the Blip's Embed value, so both
            // must use the same string.
            string ImageID = "IMG_" + ImgCounter++;
            ImportImage(TargetPart, IMG, ImageID, out L1, out L2);

            // The sizes from ImportImage are replaced by Rect's size; 9525 EMU per pixel at 96 DPI
            // makes a 200 px width 1,905,000 EMU.
            L1 = 9525 * Rect.Width;
            L2 = Rect.Height * 9525;

            // The horizontal offset is measured from the page margin, not the page edge.
            var HP = new DW.HorizontalPosition(new OpenXmlElement[]
            {
                new DW.PositionOffset((Rect.Left * 9525).ToString())
            });
            HP.RelativeFrom = DW.HorizontalRelativePositionValues.Margin;

            DW.VerticalPosition VP;

            if (TargetPart is HeaderPart)
            {
                VP = new DW.VerticalPosition(new OpenXmlElement[]
                {
                    new DW.PositionOffset((Rect.Top * 9525).ToString())
                });
                VP.RelativeFrom = DW.VerticalRelativePositionValues.Paragraph;
            }
            else
            {
                VP = new DW.VerticalPosition(new OpenXmlElement[]
                {
                   new DW.PositionOffset((Rect.Top*9525).ToString())
                });
                VP.RelativeFrom = DW.VerticalRelativePositionValues.Paragraph;
            }

            // The anchor properties below set BehindDoc, so text draws over the picture. SimplePos
            // is false, so the HorizontalPosition and VerticalPosition elements are used rather
            // than SimplePosition.
            var anchor1 = new DW.Anchor(new OpenXmlElement[]
{
        new DW.SimplePosition(){ X=0, Y=0 },
        HP,
        VP,
        new DW.Extent(){ Cx=L1, Cy=L2 },
        new DW.EffectExtent(){ LeftEdge=0, TopEdge=0, RightEdge=0, BottomEdge=0 },
        new DW.WrapNone(),
        new DW.DocProperties(){
                Id = Convert.ToUInt32(ImgCounter++),
                Name = "Picture " + Convert.ToUInt32(ImgCounter++)
            },
            new DW.NonVisualGraphicFrameDrawingProperties(new OpenXmlElement[]
            {
                    new A.GraphicFrameLocks(){NoChangeAspect=true}
            })
        })
        {
            DistanceFromTop = 0,
            DistanceFromLeft = 0,
            DistanceFromBottom = 0,
            DistanceFromRight = 0,
            SimplePos = false,
            RelativeHeight = 1,
            BehindDoc = true,
            Locked = false,
            LayoutInCell = true,
            AllowOverlap = true
        };
            // The picture must be added after the anchor's positioning children so that the
            // element order matches what the schema expects.
            anchor1.Append(new OpenXmlElement[]
            {
        new A.Graphic(new OpenXmlElement[]
        {
            new A.GraphicData(new OpenXmlElement[]
            {
                new PIC.Picture(new OpenXmlElement[]
                {
                    new PIC.NonVisualPictureProperties(new OpenXmlElement[]
                    {
                        new PIC.NonVisualDrawingProperties(){Id=0,Name="Image"},
                        new PIC.NonVisualPictureDrawingProperties()
                    }),
                    new PIC.BlipFill(new OpenXmlElement[]
                    {
                        new A.Blip(){Embed=ImageID},
                        new A.Stretch(new OpenXmlElement[]{new A.FillRectangle()})
                    }),
                    new PIC.ShapeProperties(new OpenXmlElement[]
                    {
                        new A.Transform2D(new OpenXmlElement[]
                        {
                            new A.Offset(){X=0,Y=0},
                            new A.Extents(){Cx=L1,Cy=L2}
                        }),
                            new A.PresetGeometry(new OpenXmlElement[]{new A.AdjustValueList()}){Preset=A.ShapeTypeValues.Rectangle}
                    })
                })
            })
            {
                Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture"
            }
        })
            });
            var g1 = new Run(new OpenXmlElement[]
            {
        new Drawing(new OpenXmlElement[]
        {
            anchor1
        })
            });

            return g1;
        }
        /// <summary>
        /// Returns a paragraph holding the image inline with the text, at the size ImportImage
        /// computed.
        /// </summary>
        public static Paragraph Image(OpenXmlPart TargetPart, DrawingImage IMG)
        {
            long L1, L2;
            string ImageID = "IMG_" + ImgCounter++;
            ImportImage(TargetPart, IMG, ImageID, out L1, out L2);

            // An inline drawing moves with the text, so it needs no position offsets, only an
            // extent.
            var element = new Drawing(new OpenXmlElement[]
            {
            new DW.Inline(new OpenXmlElement[]
            {

            new DW.Extent(){Cx=L1,Cy=L2},

            new DW.DocProperties(){
                Id = Convert.ToUInt32(ImgCounter++),
                Name = "Inline Text Wrapping Picture"
            },
             new A.Graphic(new OpenXmlElement[]
             {
                new A.GraphicData(new OpenXmlElement[]
                {
                    new PIC.Picture(new OpenXmlElement[]
                    {
                        new PIC.NonVisualPictureProperties(new OpenXmlElement[]
                        {
                            new PIC.NonVisualDrawingProperties() {Id=0u,Name="Image"},
                            new PIC.NonVisualPictureDrawingProperties()
                        }),
                        new PIC.BlipFill(new OpenXmlElement[]
                        {
                            new A.Blip(){Embed=ImageID},
                            new A.Stretch(new OpenXmlElement[]{new A.FillRectangle()})
                        }),
                        new PIC.ShapeProperties(new OpenXmlElement[]
                        {
                            new A.Transform2D(new OpenXmlElement[]
                            {
                                new A.Offset(){X=0L,Y=0L},
                                new A.Extents(){Cx=L1,Cy=L2}
                            }),
                            new A.PresetGeometry(new OpenXmlElement[]{new A.AdjustValueList()}){Preset=A.ShapeTypeValues.Rectangle}
                        })
                    })
                })
                {
                    Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture"
                }
            })
            })
            });

            Run D = new Run(new OpenXmlElement[]
            {
                element
            });
            return new Paragraph(new OpenXmlElement[]
            {
                    D
            });
        }
        /// <summary>
        /// Writes the image to a temp file, copies its bytes into a new ImagePart of TargetPart
        /// under ImageID, and returns the display size in EMU.
        /// </summary>
        static void ImportImage(OpenXmlPart TargetPart, DrawingImage IMG, string ImageID, out long Width, out long Height)
        {
            // Metafiles go through MetaFiles.SaveToFile and other images through Image.Save;
            // either way the bytes are read back from disk.
            string TempFile = CF.GetTempFileName(true);
            if (IMG is Metafile)
            {
                MetaFiles.SaveToFile(IMG as Metafile, TempFile);
            }
            else
            {
                IMG.Save(TempFile);
            }

            // Width is capped at 604.72 px and never enlarged. A 1209.45 px wide image gets a
            // factor of 0.5, while a 300 px one keeps 1.
            double ScaleFactor = Math.Min(604.7244094488188 / IMG.Width, 1);
            // Height uses the same factor as width, so the aspect ratio is kept.
            Width = (long)(ScaleFactor * IMG.Width * 9525);
            Height = (long)(ScaleFactor * IMG.Height * 9525);

            using (FileStream FS = File.OpenRead(TempFile))
            {
                byte[] BIN = new byte[FS.Length];
                FS.Read(BIN, 0, BIN.Length);

                // AddNewPart with ImageID creates the relationship that the Blip's Embed attribute
                // points to.
                using (BinaryWriter W = new BinaryWriter(TargetPart.AddNewPart<ImagePart>("image/jpeg", ImageID).GetStream()))
                {
                    W.Write(BIN);
                }
            }
            // Deleted only after both streams are closed, because the file is still open inside
            // the using block.
            File.Delete(TempFile);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// For X=10, Y=5.5 and "center" this gives
        /// "position:absolute;mso-wrap-style:none;margin-left:10.00px;margin-top:5.50px;mso-position-horizontal:center".
        /// The invariant culture keeps the decimal point a dot.
        /// </summary>
        static string GetTextBoxStyle(string Alignment, double X, double Y)
        {
            return $"position:absolute;" +
                $"mso-wrap-style:none;" +
                $"margin-left:{X.ToString("0.00", CultureInfo.InvariantCulture)}px;" +
                $"margin-top:{Y.ToString("0.00", CultureInfo.InvariantCulture)}px;" +
                (string.IsNullOrEmpty(Alignment) ? "" : $"mso-position-horizontal:{Alignment}");
        }
        /// <summary>
        /// Word colours are six hex digits, RRGGBB, with no alpha; (255,128,0) becomes "FF8000".
        /// </summary>
        static string ColorToHEX(Color C)
        {
            return C.R.ToString("X2") + C.G.ToString("X2") + C.B.ToString("X2");
        }


        /// <summary>
        /// Longer alternatives come first, so "&lt;GENERAL.PAGE&gt;" is matched whole rather than
        /// leaving "&lt;GENERAL." behind as text.
        /// </summary>
        static Regex ActiveFieldRegex = new Regex("<GENERAL.PAGE>|<GENERAL.PAGES>|<PAGE>|<PAGES>");
        /// <summary>
        /// Lazily yields the text around each match and the match itself, in order, with no empty
        /// pieces; empty text yields nothing.
        /// </summary>
        static IEnumerable<string> SplitText(string Text)
        {
            MatchCollection MC = ActiveFieldRegex.Matches(Text);
            int Pos = 0;
            foreach (Match M in MC)
            {
                // Skips the gap when two tokens touch or the text starts with a token.
                if (Pos < M.Index)
                {
                    yield return Text.Substring(Pos, M.Index - Pos);
                }
                yield return M.Value;
                // Moves past the token so the next gap starts right after it.
                Pos = M.Index + M.Length;
            }
            // Yields any text left after the last token, or the whole string when no token occurs.
            if (Pos < Text.Length)
            {
                yield return Text.Substring(Pos, Text.Length - Pos);
            }

        }
        #endregion
    }
}
