/*
 * Holds a header and a footer, each as an RTF string plus a list of positioned images, and turns
 * them into lists of TControl items. The loaders fill the four public fields from XML, from a
 * binary file or from a stream, and ConvertContent then reads those fields, so a load must come
 * first. Stream data with version 101 or higher carries the RTF strings and picture lists
 * directly. Earlier versions store nine string and font pairs per band, which LoadOldVersion lays
 * out in a RichTextBox as three rows of three tab-separated cells and keeps as RTF. ConvertRTF
 * splits RTF into positioned text runs.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using System.ServiceModel.PeerResolvers;

using Equations4;

namespace User
{
    public class THeaderFooter_Old
    {
        /// <summary>
        /// HeaderPictures with HeaderRtf, and FooterPictures with FooterRtf, each describe one
        /// band; every loader replaces both bands.
        /// </summary>
        public List<TNestedImage> HeaderPictures = new List<TNestedImage>();
        public string HeaderRtf;
        public List<TNestedImage> FooterPictures = new List<TNestedImage>();
        public string FooterRtf;

        public THeaderFooter_Old()
        {
        }

        /// <summary>
        /// Both output lists are cleared first, so earlier content is lost; each list gets its text
        /// runs before its images.
        /// </summary>
        public void ConvertContent(List<TControl> HeaderContent,  List<TControl> FooterContent)
        {
            HeaderContent.Clear();
            ConvertRTF(HeaderContent, HeaderRtf);
            ConvertImages(HeaderContent, HeaderPictures);
            
            FooterContent.Clear();
            ConvertRTF(FooterContent, FooterRtf);
            ConvertImages(FooterContent, FooterPictures);
        }
        void ConvertRTF(List<TControl> Result, string RTF)
        {
            // Character positions from GetPositionFromCharIndex are measured inside this fixed
            // 1000 by 300 box.
            RichTextBox Browser = new RichTextBox { Rtf = RTF, Width = 1000, Height = 300};
            // Only when the RTF holds exactly this tab-stop run (stops 0 to 4000, centred at 5000,
            // right at 10000) is \ltrch appended after it; any other RTF passes through unchanged.
            Browser.Rtf = Browser.Rtf.Replace(@"\tx0\tx1000\tx2000\tx3000\tx4000\tqc\tx5000\tqr\tx10000",
                                             @"\tx0\tx1000\tx2000\tx3000\tx4000\tqc\tx5000\tqr\tx10000\ltrch");
              
            
            // The first character supplies the starting font, but the colour starts as Black. If
            // the first character has another colour, the test below fires at i = 0, yields an
            // empty string that is dropped, and picks up the real colour.
            Browser.SelectionStart = 0; Browser.SelectionLength = 1;
            Font SelFont = Browser.SelectionFont;
            int SelStart = 0;
            Color SelColor = Color.Black;

            // The loop runs to Text.Length inclusive so the last run is flushed; the i ==
            // Text.Length test comes before Text[i], and short-circuit evaluation keeps the index
            // in range.
            for (int i = 0; i <= Browser.Text.Length; i++)
            {
                Browser.SelectionStart = i;
                // A run ends at a change of font or colour, at a tab, at a line break or at the
                // end. For "Ab\tC" in one font, i = 2 emits "Ab" and moves SelStart to 3, and i =
                // 4 emits "C".
                if (!Browser.SelectionFont.Equals(SelFont) || Browser.SelectionColor != SelColor || i == Browser.Text.Length || Browser.Text[i] == '\t' || Browser.Text[i] == '\n')
                {
                    // The position is that of the run's first character, taken before SelStart
                    // moves on.
                    Point p = Browser.GetPositionFromCharIndex(SelStart);
                    // The delimiter itself (tab, newline) is skipped, so the next run begins just
                    // after it; whitespace-only runs are dropped below.
                    string S = Browser.Text.Substring(SelStart, Browser.SelectionStart - SelStart);
                    if (!string.IsNullOrWhiteSpace(S))
                    {
                        Result.Add(new TTextBox(null, S, p, SelFont, SelColor));
                    }
                    // The new run begins at i, or just after a tab or line break at i, and takes
                    // the font and colour found at i.
                    SelStart = Browser.SelectionStart;
                    if (i < Browser.Text.Length && (Browser.Text[i] == '\t' || Browser.Text[i] == '\n')) SelStart++;
                    SelFont = Browser.SelectionFont;
                    SelColor = Browser.SelectionColor;
                }
            }
        }
        /// <summary>
        /// Adds one TPictureBox per stored image, in list order, using its saved rectangle.
        /// </summary>
        void ConvertImages(List<TControl> Result, List<TNestedImage> NestedImages)
        {
            foreach(TNestedImage NI in NestedImages)
                Result.Add(new TPictureBox(null, NI.Rect, NI.IMG));
        }

        /// <summary>
        /// Needs Header and Footer elements, each with RTF and Pictures children, and every picture
        /// child needs IMG, L, T, W and H attributes. A missing element or attribute throws, and so
        /// does a non-numeric coordinate. The header is already replaced when a footer error
        /// throws.
        /// </summary>
        public void LoadFromXML(XmlNode HFNode)
        {
            HeaderPictures.Clear();
            // L, T, W and H become the rectangle's x, y, width and height.
            HeaderRtf = HFNode["Header"]["RTF"].InnerText;
            foreach (XmlNode N in HFNode["Header"]["Pictures"].ChildNodes)
            {
                HeaderPictures.Add(new TNestedImage(
                        CF.StrToImage(N.Attributes["IMG"].Value), 
                        new Rectangle(Convert.ToInt32(N.Attributes["L"].Value), 
                                      Convert.ToInt32(N.Attributes["T"].Value), 
                                      Convert.ToInt32(N.Attributes["W"].Value), 
                                      Convert.ToInt32(N.Attributes["H"].Value))
                ));
            }


            FooterPictures.Clear();

            FooterRtf = HFNode["Footer"]["RTF"].InnerText;
            foreach (XmlNode N in HFNode["Footer"]["Pictures"].ChildNodes)
            {
                FooterPictures.Add(new TNestedImage(
                        CF.StrToImage(N.Attributes["IMG"].Value),
                        new Rectangle(Convert.ToInt32(N.Attributes["L"].Value),
                                      Convert.ToInt32(N.Attributes["T"].Value),
                                      Convert.ToInt32(N.Attributes["W"].Value),
                                      Convert.ToInt32(N.Attributes["H"].Value))
                ));
            }
        }


        /// <summary>
        /// The first Int32 of the file is the format version; everything after it is read by
        /// LoadFromStream.
        /// </summary>
        public void LoadFromFile(string FileName)
        {
            BinaryReader BR = new BinaryReader(File.OpenRead(FileName));
            int Version = BR.ReadInt32();

            LoadFromStream(BR, Version);
            
            BR.Close();
        }

        /// <summary>
        /// The caller supplies Version rather than it being read here. Both picture lists are
        /// cleared up front, so data older than version 101 leaves them empty.
        /// </summary>
        public void LoadFromStream(BinaryReader BR, int Version)
        {
            HeaderPictures.Clear();
            FooterPictures.Clear();

            if (Version >= 101)
            {
                // For versions 101 to 60002, four Int32 values come before the RTF strings and are
                // discarded. Version 60002 skips 16 bytes, while 60003 reads the header RTF at
                // once.
                if (Version < 60003) { BR.ReadInt32(); BR.ReadInt32(); BR.ReadInt32(); BR.ReadInt32(); }
                HeaderRtf = BR.ReadString();
                FooterRtf = BR.ReadString();

                // Layout: header picture count, the header pictures, then footer count and footer
                // pictures, each picture read by the TNestedImage stream constructor.
                int Count1 = BR.ReadInt32();
                for (int i = 0; i < Count1; i++)
                {
                    HeaderPictures.Add(new TNestedImage(BR, Version));
                }

                int Count2 = BR.ReadInt32();
                for (int i = 0; i < Count2; i++)
                {
                    FooterPictures.Add(new TNestedImage(BR, Version));
                }
                return;
            }
            else
                LoadOldVersion(BR, Version);
        }

        /// <summary>
        /// Reached only for versions below 101; from version 2 on, four Int32 values are skipped
        /// first. The nine pairs are read in order 1 to 9 but placed column by column: cells 1, 4
        /// and 7 form the first row, then 2, 5 and 8, then 3, 6 and 9.
        /// </summary>
        void LoadOldVersion(BinaryReader BR, int Version)
        {
            if (Version >= 2) { BR.ReadInt32(); BR.ReadInt32(); BR.ReadInt32(); BR.ReadInt32(); }

            string HC1 = BR.ReadString(); Font HF1 = CF.LoadFontFromStream(BR, Version);
            string HC2 = BR.ReadString(); Font HF2 = CF.LoadFontFromStream(BR, Version);
            string HC3 = BR.ReadString(); Font HF3 = CF.LoadFontFromStream(BR, Version);
            string HC4 = BR.ReadString(); Font HF4 = CF.LoadFontFromStream(BR, Version);
            string HC5 = BR.ReadString(); Font HF5 = CF.LoadFontFromStream(BR, Version);
            string HC6 = BR.ReadString(); Font HF6 = CF.LoadFontFromStream(BR, Version);
            string HC7 = BR.ReadString(); Font HF7 = CF.LoadFontFromStream(BR, Version);
            string HC8 = BR.ReadString(); Font HF8 = CF.LoadFontFromStream(BR, Version);
            string HC9 = BR.ReadString(); Font HF9 = CF.LoadFontFromStream(BR, Version);

            // Each AppendText takes the SelectionFont set just before it. Cells are joined by
            // three tabs, rows by a newline, and nothing follows the last cell.
            RichTextBox TextBox = new RichTextBox();

            TextBox.SelectionFont = HF1; 
            TextBox.AppendText(HC1 + "\t\t\t"); 
            TextBox.SelectionFont = HF4; 
            TextBox.AppendText(HC4 + "\t\t\t"); 
            TextBox.SelectionFont = HF7; 
            TextBox.AppendText(HC7 + "\n");

            TextBox.SelectionFont = HF2; 
            TextBox.AppendText(HC2 + "\t\t\t"); 
            TextBox.SelectionFont = HF5; 
            TextBox.AppendText(HC5 + "\t\t\t");
            TextBox.SelectionFont = HF8; 
            TextBox.AppendText(HC8 + "\n");

            TextBox.SelectionFont = HF3; 
            TextBox.AppendText(HC3 + "\t\t\t"); 
            TextBox.SelectionFont = HF6; 
            TextBox.AppendText(HC6 + "\t\t\t");
            TextBox.SelectionFont = HF9; 
            TextBox.AppendText(HC9);

            
            HeaderRtf = TextBox.Rtf;



             // The footer's nine pairs follow the header's directly in the stream and get the same
             // three-by-three layout.
             string FC1 = BR.ReadString(); Font FF1 = CF.LoadFontFromStream(BR, Version);
            string FC2 = BR.ReadString(); Font FF2 = CF.LoadFontFromStream(BR, Version);
            string FC3 = BR.ReadString(); Font FF3 = CF.LoadFontFromStream(BR, Version);
            string FC4 = BR.ReadString(); Font FF4 = CF.LoadFontFromStream(BR, Version);
            string FC5 = BR.ReadString(); Font FF5 = CF.LoadFontFromStream(BR, Version);
            string FC6 = BR.ReadString(); Font FF6 = CF.LoadFontFromStream(BR, Version);
            string FC7 = BR.ReadString(); Font FF7 = CF.LoadFontFromStream(BR, Version);
            string FC8 = BR.ReadString(); Font FF8 = CF.LoadFontFromStream(BR, Version);
            string FC9 = BR.ReadString(); Font FF9 = CF.LoadFontFromStream(BR, Version);

            RichTextBox TextBox2 = new RichTextBox();

            TextBox2.SelectionFont = FF1; 
            TextBox2.AppendText(FC1 + "\t\t\t"); 
            TextBox2.SelectionFont = FF4; 
            TextBox2.AppendText(FC4 + "\t\t\t"); 
            TextBox2.SelectionFont = FF7; 
            TextBox2.AppendText(FC7 + "\n");

            TextBox2.SelectionFont = FF2; 
            TextBox2.AppendText(FC2 + "\t\t\t"); 
            TextBox2.SelectionFont = FF5; 
            TextBox2.AppendText(FC5 + "\t\t\t");
            TextBox2.SelectionFont = FF8; 
            TextBox2.AppendText(FC8 + "\n");

            TextBox2.SelectionFont = FF3; 
            TextBox2.AppendText(FC3 + "\t\t\t"); 
            TextBox2.SelectionFont = FF6; 
            TextBox2.AppendText(FC6 + "\t\t\t");
            TextBox2.SelectionFont = FF9; 
            TextBox2.AppendText(FC9);


            FooterRtf = TextBox2.Rtf;
        }

       
    }

    /// <summary>
    /// Pairs an image with the rectangle where it is drawn inside its band.
    /// </summary>
    public class TNestedImage
    {
        public Image IMG;
        public Rectangle Rect;


        public TNestedImage(Image _IMG, Rectangle _Rect)
        {
            IMG = _IMG;
            Rect = _Rect;
        }

        /// <summary>
        /// Reads an Int32 byte length, that many image bytes, then four Int32 values for x, y,
        /// width and height. MS is left open, as Image.FromStream needs the stream to stay open
        /// while the image is used.
        /// </summary>
        public TNestedImage(BinaryReader BR, int Version)
        {
            {   int Size = BR.ReadInt32();
                MemoryStream MS = new MemoryStream(BR.ReadBytes(Size));
                IMG = System.Drawing.Image.FromStream(MS); }

            Rect = new Rectangle(BR.ReadInt32(), BR.ReadInt32(), BR.ReadInt32(), BR.ReadInt32());
        }
    }
}
