/*
 * Describes one stirrup: angle, branch distances, cuts type, diameter, spacing, mandrel, open
 * form, uniform spacing and branch orientation. It carries an ID and a name, reads and writes XML,
 * and can be cloned.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.SharedInterface;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Infrastructure;

    // Item of the dictionary = IXEP_StirrupsData
    public interface IXEP_StirrupData : IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_IHaveID, IXEP_IHaveName, ICloneable
    {
        double Angle { get; set; }
        double MaxBranchDistanceWidth { get; set; }
        double BranchDistance { get; set; }
        XEP_eNumberOfCutsType CutsType { get; set; }
        double StirrupsDiameter { get; set; }
        double Spacing { get; set; }
        bool Detailing { get; set; }
        string Material { get; set; }
        double Mandrel { get; set; }
        Boolean IsOpenStirrup { get; set; }
        /// <summary>
        /// On a single stirrup, uniform spacing is a settable property. The stirrups collection
        /// instead exposes a query method of the same name and a separate method that switches it
        /// on.
        /// </summary>
        Boolean IsUniformSpacing { get; set; }
        XEP_eBranchOrientation BranchOrientation { get; set; }
    }
}
