/*
 * Links a generated surface load to its load case during conversion toward Nordevan, using the
 * cache of objects that were already processed. The plain element pass does nothing.
 */
using DataModelConversion;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.Common;
using System.Collections.Generic;
using UnitsNet;

internal partial class GeneratedLoadSurfaceFixerToNordevan : CFixerToNordevan
{
    /// <summary>
    /// The cache must already hold an entry for NordevanStructuralLoadCase, so load cases have to
    /// be processed before this fixer runs.
    /// </summary>
    public unsafe override void FixWithProcessedCache(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target, NordevanProcessedCache processed)
    {
        NordevanStructuralGeneratedSurfaceAction nordevanSurfaceLoad = null;
        Dictionary<int, INordevanObject> nordevanSurface = null;
        nordevanSurfaceLoad = null;

        // Despite its name, this map holds the processed load cases, keyed by int.
        nordevanSurface = processed.NordevanProcessedTypes[typeof(NordevanStructuralLoadCase)];

        nordevanSurfaceLoad = target.GetItem<NordevanStructuralGeneratedSurfaceAction>();
        // The fetched load is not null-checked before SetLoadCase receives it together with the
        // raw source element and the load-case map.
        SetLoadCase(pSource, nordevanSurface, nordevanSurfaceLoad);
    }

    public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
    {
        // Nothing to do: the object is made from the element's properties.
    }
}
