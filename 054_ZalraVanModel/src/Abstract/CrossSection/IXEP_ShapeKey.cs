using System;
using PrideLor.SharedInterface;

namespace ZalraVan.Model.Abstract.CrossSection
{
    /// <summary>
    /// Identifies a shape of the section; a clone keeps the ID.
    /// </summary>
    public interface IXEP_ShapeKey : IXEP_IHaveID, ICloneable
    {
    }
}
