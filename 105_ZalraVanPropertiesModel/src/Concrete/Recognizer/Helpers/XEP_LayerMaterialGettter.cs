/*
 * Chooses the reinforcement material name for one layer: among the layers placed at the requested
 * layer position, the zero-based index picks one, and its material ID or name is resolved through
 * the materials file. The default name is returned for missing or empty layers, a negative index,
 * no matching layers or an index past the matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_DrawFramework.Shared.Infrastructure;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using PrideLor.Exceptions;
using JalteRex.EmdFiles.Interface;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Helpers
{
    /// <summary>
    /// Класс получения наименования материала слоя арматурного каркаса
    /// </summary>
    public class XEP_LayerMaterialGettter : IXEP_LayerMaterialGetter
    {
        #region IXEP_LayerMaterialGetter

        /// <summary>
        /// Метод определения наименования материала слоя арматурного каркаса
        /// </summary>
        /// <param name="position">Позиция слоя</param>
        /// <param name="layerPos">Расположение слоя</param>
        /// <param name="layers">Арматурные слои</param>
        /// <param name="materialFileEmd"></param>
        /// <param name="defaultMaterialName">Наименование материала по умолчанию</param>
        /// <returns>Наименование материала слоя арматурного каркаса</returns>
        public string Run(int position, XEP_eLayerPosition layerPos, IXEP_LayersData layers, IXEP_MaterialsEmdFile materialFileEmd, string defaultMaterialName)
        {
            // A null materials file throws before any other check, even when the default name
            // would otherwise be returned.
            XEP_Exceptions.CheckNull<ArgumentNullException>(materialFileEmd);

            if (layers == null || layers.Items.Count == 0 || position < 0)
            {
                return defaultMaterialName;
            }

            var layersWithSamePosition =
               layers.Items.Where(layer => layer.Value.Position == layerPos).ToList();

            if (layersWithSamePosition.Count == 0)
            {
                return defaultMaterialName;
            }

            // A single match is returned for every non-negative index, not only for index 0.
            if (layersWithSamePosition.Count == 1)
            {
                return materialFileEmd.GetMaterialName4MaterialIDOrName(layersWithSamePosition.First().Value.Material);
            }

            if (layersWithSamePosition.Count > position)
            {
                //fix fo position > 0
                int counter = 0;
                // counter numbers the matches in enumeration order, and ToList runs the Select
                // once, so keys are 0, 1, 2 and so on. Example: three matches and index 1 select
                // the second one; index 3 falls through to the default.
                var layerValues =
                    layersWithSamePosition.Select(layer => new KeyValuePair<int, IXEP_LayerData>(counter++, layer.Value)).ToList();
                if (layerValues == null)
                {
                    return defaultMaterialName;
                }
                var layerKV =
                    layerValues.Where(layer => layer.Key == position).ToList().FirstOrDefault();

                if (layerKV.Value != null)
                {
                    return materialFileEmd.GetMaterialName4MaterialIDOrName(layerKV.Value.Material);
                }
            }

            return defaultMaterialName;
        }

        #endregion IXEP_LayerMaterialGetter
}
}
