/*
 * Holds the outcome of an update from the Nordevan model into Tortetra and renders its change data
 * as text. It carries the status, any exception, the prepared change data, and the create, update
 * and delete results. GetInfo and GetDetailedInfo both write created, updated and ignored sections
 * through WriteInfo or WriteInfoDetailed, then deleted and excluded sections. Each section is
 * written only when it has elements. The two methods differ in the model info call they use and in
 * how deleted elements are listed.
 */
using System;
using System.Linq;
using System.Text;
using DataModelConversion.ConversionUtils.Extensions;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class AdmUpdateResultNordevanToTortetra
    {
        /// <summary>
        /// Starts as Error, so a result that is never completed reads as failed.
        /// </summary>
        public AdmChangeStatus Status { get; set; } = AdmChangeStatus.Error;
        public Exception Exception { get; set; }
        public AdmModelChangePreparation ChangeData { get; set; } = new AdmModelChangePreparation();
        public AdmModelCreateResult CreateResult { get; set; } = new AdmModelCreateResult();
        public AdmModelUpdateResult UpdateResult { get; set; } = new AdmModelUpdateResult();
        public AdmDeleteModelResult DeleteResult { get; set; } = new AdmDeleteModelResult();

        /// <summary>
        /// The detailed form uses GetNordevanModelDetailedInfo. It lists deleted elements per
        /// container, giving DsType, NordevanType and count, then one line per element with Name,
        /// UniqueId and DsId.
        /// </summary>
        public string GetDetailedInfo()
        {
            StringBuilder infoMaker = new StringBuilder();
            infoMaker.AppendLine("TORTETRA UPDATE OPERATION INFO");
            WriteInfoDetailed(infoMaker, ChangeData?.CreateModel, "***** CREATED *****");
            WriteInfoDetailed(infoMaker, ChangeData?.UpdateModel, "***** UPDATED *****");
            WriteInfoDetailed(infoMaker, ChangeData?.IgnoredModel, "***** IGNORED *****");
            // A lifted comparison of a null int? with 0 is false, so missing change data or a
            // missing delete model skips this section.
            if (ChangeData?.DeleteModel?.CountElements() > 0 && ChangeData?.DeleteModel != null)
            {
                infoMaker.AppendLine("***** DELETED *****");
                foreach (var container in ChangeData.DeleteModel.GetContainers())
                {
                   infoMaker.AppendLine($"Container: {container.DsType} | NordevanType: {container.NordevanType} | Count: {container.CountElements()}");
                   foreach (var nordevanItem in container.GetAll())
                     {
                            infoMaker.AppendLine($"Name: {nordevanItem.Name} | UniqueId: {nordevanItem.UniqueId} | DsId: {nordevanItem.DsId}");
                     }
                }
                
            }

            // Names are joined as "name | " each, leaving a trailing separator, for example
            // "Names: A | B | ".
            if (ChangeData?.ExcludedModel?.CountElements() > 0)
            {
                var exludedList = ChangeData?.ExcludedModel?.GetAllItems();
                if (exludedList != null)
                {
                    infoMaker.AppendLine("***** EXCLUDED *****");
                    infoMaker.AppendLine("Elements count: " + ChangeData.ExcludedModel.CountElements());
                    string excludedNames = string.Empty;
                    foreach (var name in exludedList.Select(x => x.Name))
                    {
                        excludedNames += name + " | ";
                    }
                    infoMaker.AppendLine("Names: " + excludedNames);
                }
            }

            string info = infoMaker.ToString();
            return info;
        }
        /// <summary>
        /// The short form writes model summaries, then deleted and excluded elements only as a
        /// count and a name list.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder infoMaker = new StringBuilder();
            infoMaker.AppendLine("TORTETRA UPDATE OPERATION INFO");
            WriteInfo(infoMaker, ChangeData?.CreateModel, "***** CREATED *****");
            WriteInfo(infoMaker, ChangeData?.UpdateModel, "***** UPDATED *****");
            WriteInfo(infoMaker, ChangeData?.IgnoredModel, "***** IGNORED *****");
            if (ChangeData?.DeleteModel?.CountElements() > 0)
            {
                infoMaker.AppendLine("***** DELETED *****");
                infoMaker.AppendLine("Elements count: " + ChangeData?.DeleteModel?.CountElements());
                string deleteNames = string.Empty;
                // DeleteModel is known to be non-null here because the count test above succeeded.
                foreach (var name in ChangeData?.DeleteModel?.GetAllItems().Select(x => x.Name))
                {
                    deleteNames += name + " | ";
                }
                infoMaker.AppendLine("Names: " + deleteNames);
            }

            if (ChangeData?.ExcludedModel?.CountElements() > 0)
            {
                infoMaker.AppendLine("***** EXCLUDED *****");
                infoMaker.AppendLine("Elements count: " + ChangeData?.ExcludedModel?.CountElements());
                string excludedNames = string.Empty;
                foreach (var name in ChangeData?.ExcludedModel?.GetAllItems().Select(x=>x.Name))
                {
                    excludedNames += name + " | ";
                }
                infoMaker.AppendLine("Names: " + excludedNames);
            }

            string info = infoMaker.ToString();
            return info;
        }

        /// <summary>
        /// Writes the heading and summary only when the model has at least one object; a null
        /// model, builder or heading writes nothing.
        /// </summary>
        private void WriteInfo(StringBuilder infoMaker, NordevanModel model, string modelName)
        {
            if (model?.AllObjects?.Count > 0 && infoMaker !=null && modelName != null)
            {
                infoMaker.AppendLine(modelName);
                infoMaker.AppendLine(model.GetNordevanModelInfo());
            }
        }
        /// <summary>
        /// Same guard as WriteInfo, but with the detailed model text.
        /// </summary>
        private void WriteInfoDetailed(StringBuilder infoMaker, NordevanModel model, string modelName)
        {
            if (model?.AllObjects?.Count > 0 && infoMaker !=null && modelName != null)
            {
                infoMaker.AppendLine(modelName);
                infoMaker.AppendLine(model.GetNordevanModelDetailedInfo());
            }
        }
    }
}
