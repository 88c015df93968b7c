/*
 * Change event shared by attribute data sources, plus the flags marking an attribute visible,
 * read-only or both (value 3).
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs args);

  [Flags]
  public enum EAttribVisualStyle
  {
    Visible = 1,
    ReadOnly = 2
  }

  public interface IAttributesDataSource
  {
    event AttributeChangedEventHandler DataSourceChanged;
  }
}
