/*
 * Drives a whole-model conversion between two model representations. A queue of types from a
 * dependency tree is walked, and for each type the subclass supplies the source objects and
 * receives each mapped result. Subclasses set the direction by implementing the two callbacks and
 * may override type exclusion, type correspondence and error wrapping. Each object goes through
 * the shared object mapper to the target interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using GarveNor.Helpers;
using GarveNor.Mappers;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace Tortetra.Conversion.Implementation.ImportExportUtils {
  public abstract class NordevanExportImportBase<TFromInterface, TToInterface, TFromModel, TToModel>
    where TFromInterface: class, IHasName
    where TToInterface: class, IHasName
    where TFromModel: class, new()
    where TToModel: class, new() {

    #region Fields

    protected readonly IObjectMapper Mapper;
    /// <summary>
    /// Built in the constructor from the attribute helper; the queue from its MakeTree sets the
    /// order in which types are converted.
    /// </summary>
    protected readonly INordevanModelDependencyTreeService dependencyTreeMaker;

    #endregion

    #region Ctor

    protected NordevanExportImportBase(IObjectMapper mapper, IDependsOnAttributeHelper dependsOnAttributeHelper) {
      Mapper = mapper.IsNotNull(nameof(mapper));
      dependsOnAttributeHelper.IsNotNull(nameof(dependsOnAttributeHelper));
      dependencyTreeMaker =
        new NordevanModelDependencyTreeService(dependsOnAttributeHelper);
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// By default NordevanLayer and NordevanStructuralPointConnectionAsInternalNode are skipped,
    /// and no objects are fetched for them.
    /// </summary>
    protected virtual Boolean IsNordevanTypeExcluded(Type typeForJob) {
      return typeForJob == typeof(NordevanLayer) ||
             typeForJob == typeof(NordevanStructuralPointConnectionAsInternalNode);
    }

    /// <summary>
    /// The default maps each type to itself; a null return stops the conversion with an exception
    /// naming the type.
    /// </summary>
    protected virtual Type GetCorrespondingToType(Type nordevanTypeForJob) {
      return nordevanTypeForJob;
    }

    protected abstract IEnumerable<TFromInterface> ObjectsForTypeCallBack(TFromModel fromModel, Type analysisType);

    protected abstract void AddObjectCallBack(TToModel toModel, TToInterface data);

    protected virtual Exception PrepareErrorMessage(TFromInterface fromItem, TFromModel fromModel, TToModel toModel, Exception ex) {
      return new Exception("Exception during mapping " + fromItem?.Name + " " + Environment.NewLine + " " + ex.Message, ex);
    }


    #endregion

    #region Protected methods

    protected TToModel ConvertModel(TFromModel fromModel) {
      TToModel toModel = new TToModel();
      // A fresh queue is taken on each call, and types are handled strictly in dequeue order.
      Queue<Type> nordevanTypesForConversion = dependencyTreeMaker.MakeTree();

      while (nordevanTypesForConversion.Count > 0) {
        Type nordevanTypeForJob = nordevanTypesForConversion.Dequeue();
        if (IsNordevanTypeExcluded(nordevanTypeForJob)) {
          continue;
        }

        Type resultType = GetCorrespondingToType(nordevanTypeForJob);
        if (resultType == null) {
          throw new Exception("Unable to find matching type in core model for type " + nordevanTypeForJob.Name);
        }

        // The callback receives the corresponding type, not the queued Nordevan type; the items
        // are fetched outside the try, so a failure here is not wrapped.
        TFromInterface[] items = ObjectsForTypeCallBack(fromModel, resultType).ToArray();

        // Declared outside the try so the catch can pass the item that was being mapped when the
        // failure happened to the error wrapper.
        TFromInterface fromItem = null;
        try {
          for (Int32 i = 0; i < items.Count(); i++) {
            fromItem = items[i];
            TToInterface item = Mapper.Map<TToInterface>(fromItem);
            // A null mapping result becomes an exception naming both interfaces and the item's
            // runtime type, which the catch then wraps.
            if (item == null) {
              throw new Exception(
                $"Unable to map {typeof(TFromInterface)} ({fromItem.GetType().Name}) to {typeof(TToInterface)}");
            }

            AddObjectCallBack(toModel, item);
          }
        } catch (Exception ex) {
          // Any failure stops the whole conversion; with the default wrapper the message starts
          // with the failing item's name.
          throw PrepareErrorMessage(fromItem, fromModel, toModel, ex);
        }
      }

      return toModel;
    }

    #endregion
  }
}
