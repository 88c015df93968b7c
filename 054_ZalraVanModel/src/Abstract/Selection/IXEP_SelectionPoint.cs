/*
 * A selectable, named and cloneable point with an ID, a diameter and a Y and Z position.
 */
using System;
using PrideLor.SharedInterface;

namespace ZalraVan.Model.Abstract.Selection {
    public interface IXEP_SelectionPoint : IXEP_IHaveName, IXEP_IHaveID, ICloneable {
        double Diameter { get; set; }
        double PositionY { get; set; }
        double PositionZ { get; set; }
    }
}
