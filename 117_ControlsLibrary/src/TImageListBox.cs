/*
 * Provides a list box that draws each ImageListBoxItem as an image, looked up by key in Images,
 * followed by its text. Add wraps a text and an image key into an item. Items compare equal and
 * hash alike when both strings match.
 */
using Equations4;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLibrary
{
  public class TImageListBox : ListBox
  {
    [Browsable(true)]
    [Category("Data")]
    [Description("Image list")]
    public ImageList Images { get; set; }    

    public TImageListBox() 
    {
      DrawMode = DrawMode.OwnerDrawFixed;
    }
    
    public void Add(string Text, string ImageName)
    {
      Items.Add(new ImageListBoxItem(Text, ImageName));
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      Rectangle R = e.Bounds;
      // Without an image list, a 16×16 slot is still reserved, so the text keeps the same indent.
      Size S = Images != null ? Images.ImageSize : new Size(16, 16);
      e.DrawBackground();
      e.DrawFocusRectangle();
      // Any exception while drawing one item is caught and ignored, for example when the index is
      // -1 or the item is not an ImageListBoxItem. The background and focus rectangle are already
      // drawn by then.
      try
      {
        ImageListBoxItem I = (ImageListBoxItem)Items[e.Index];
        if ((Images != null) && (Images.Images.ContainsKey(I.ImageName)))
          e.Graphics.DrawImage(Images.Images[I.ImageName], R.Location);
        // The text starts just right of the image width, at the vertical middle of the item.
        CF.DrawText(e.Graphics, e.Font, I.Text, R.Left + S.Width, (R.Top + R.Bottom) / 2, CF.BlackBrush.Value);
      }
      catch { }
      base.OnDrawItem(e);
    }
  }

  public class ImageListBoxItem : IEquatable<ImageListBoxItem>
  {
    public string Text { get; set; }
    public string ImageName { get; set; }

    public ImageListBoxItem(string _Text, string _ImageName)
    {
      Text = _Text;
      ImageName = _ImageName;
    }

    public bool Equals(ImageListBoxItem I)
    {
      return (I != null) && (Text == I.Text) && (ImageName == I.ImageName);
    }

    public override int GetHashCode()
    {
      return Text.GetHashCode() ^ ImageName.GetHashCode();
    }

    public override string ToString()
    {
      return Text;
    }
  }
}
