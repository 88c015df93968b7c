/*
 * Collection of stirrups with XML read and write. It adds three whole-collection operations:
 * IsFourLedge, a uniform-spacing query, and SetUniformSpacingOn.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Utility;
    using PrideLor.Xml;

    // IXEP_StirrupsData == IXEP_DictionaryManager<IXEP_StirrupData>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    public interface IXEP_StirrupsData : IXEP_DictionaryManager<IXEP_StirrupData>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        Boolean IsFourLedge();
        Boolean IsUniformSpacing();
        void SetUniformSpacingOn();
    }
}
