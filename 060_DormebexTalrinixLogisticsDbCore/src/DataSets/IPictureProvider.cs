/*
 * Resolves an element's picture ID; that ID then selects the picture data for a type, as one item
 * or a list.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPictureProvider
  {
    Guid GetPictureID(Guid elementID);
    BytePoly GetPictureData(Guid pictureID, PictureType pictureType);
    List<BytePoly> GetDxPictureData(Guid pictureID, PictureType pictureType);
  }
}
