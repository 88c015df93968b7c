/*
 * Holds static checks used while exporting to Nordevan. IsTypeValidForExport decides from the
 * export options whether objects of a given type may be exported. CountResult totals the result
 * entries attached to curve members, ribs and point connections in a model's dependency model.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using GarveNor.Model;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Enums;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.Export
{
    public static class ExportHelpTortetraToNordevan
    {
        private static readonly Type LoadBaseType = typeof(INordevanStructuralLoadElement);

        public static bool IsTypeValidForExport(bool exportLoadObjects,bool exportZenneliaMasonryMode, Type type4Job)
        {
            // A null type, the internal-node point connection, model information and project
            // information are rejected whatever the options are.
            if (type4Job == null 
                     || type4Job == typeof(NordevanStructuralPointConnectionAsInternalNode)
                     || type4Job == typeof(NordevanModelInformation)
                     || type4Job == typeof(NordevanProjectInformation))
                return false;

            // Generated surface actions are only accepted in masonry mode.
            if (type4Job == typeof(NordevanStructuralGeneratedSurfaceAction) && !exportZenneliaMasonryMode)
                return false;
            
            // Masonry mode drops surface-edge connection relations.
            if(exportZenneliaMasonryMode)
                if (type4Job == typeof(NordevanRelConnectsSurfaceEdge))
                    return false;

            // With loads off, any type assignable to INordevanStructuralLoadElement is rejected,
            // including derived and implementing types. With loads on, every type that reached
            // this point passes.
            if (!exportLoadObjects)
            {
                var isLoadObject = LoadBaseType.IsAssignableFrom(type4Job);
                return !isLoadObject;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 for a null model or for a model without a dependency model.
        /// </summary>
        public static int CountResult(NordevanModel nordevanModel)
        {
            var dependency = nordevanModel?.DependencyModel;
            if (dependency == null)
            {
                return 0;
            }

            int cnt = 0;
            // Sum over nullable counts skips elements whose Results is null, so they add 0. A null
            // element list also adds 0 through ?? 0.
            cnt += ((DependencyModel<INordevanObject>)nordevanModel.DependencyModel)?.GetElements(typeof(NordevanStructuralCurveMember))
                      ?.Select(x => ((NordevanStructuralCurveMemberBase)x)?.Results?.Count)
                      ?.Sum() ?? 0;
            cnt += ((DependencyModel<INordevanObject>)nordevanModel.DependencyModel)?.GetElements(typeof(NordevanStructuralCurveMemberRib))
                      ?.Select(x => ((NordevanStructuralCurveMemberBase)x)?.Results?.Count)
                      ?.Sum() ?? 0;
            // The third query casts without a null-conditional on the model, so it relies on the
            // dependency model being a DependencyModel<INordevanObject>, as the first two queries do.
            cnt += ((DependencyModel<INordevanObject>)nordevanModel.DependencyModel).GetElements(typeof(NordevanStructuralPointConnection))
                    ?.Select(x => ((NordevanStructuralPointConnection)x)?.Results?.Count)
                    ?.Sum() ?? 0;

            return cnt;
        }


    }
}
