/*
 * Writes a NordevanModel to a JSON file at the given path and reports the outcome as a
 * JsonWriteResults. A write first groups the model's objects into a dictionary keyed by type. It
 * then passes those type keys to the injected guid preparator and builds a converter from the
 * preparator's output. Last, it hands the dictionary and the converters to a ModelJsonSerializer.
 * The preparator is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using GarveNor.Json;
using DataModelDataAccess;
using Newtonsoft.Json;
using Tortetra.Conversion.Contracts.Attributes;
using UnitsNet.Serialization.JsonNet;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Json
{
  /// <summary>
  /// Writes a NordevanModel to JSON, with all objects grouped by type. The two Write methods differ only
  /// in the object converter they use.
  /// </summary>
  public class NordevanModelJsonService
  {
    private readonly INordevanClassGuidPreparator _guidPreparator;

    public NordevanModelJsonService(INordevanClassGuidPreparator guidPreparator)
    {
      // The preparator is checked once here, so neither Write method tests it for null before use.
      _guidPreparator = guidPreparator.IsNotNull(nameof(guidPreparator));
    }

    public JsonWriteResults Write(string path, NordevanModel nordevanModel)
    {
      // A null path or model returns this result with status NotSet, so a caller can tell bad
      // input apart from a failed conversion.
      JsonWriteResults results = new JsonWriteResults { Status = JsonWriteStatus.NotSet };

      if (path == null || nordevanModel == null)
      {
        return results;
      }

      Dictionary<Type, IEnumerable<object>> guidObjects = ModelJsonSerializer.PrepareModel(nordevanModel.AllObjects);

      // When the grouping is empty, the write stops here with ErrorWhileConversion, and the
      // serializer is never called.
      if (!guidObjects.Any())
      {
        results.Status = JsonWriteStatus.ErrorWhileConversion;
        return results;
      }

      // Only the type keys reach the preparator; the grouped objects themselves go to the
      // serializer below.
      NordevanObjectJsonConverter nordevanConverter = new NordevanObjectJsonConverter(_guidPreparator.PrepareGuids(guidObjects.Keys.ToList()));
      ModelJsonSerializer serializer = new ModelJsonSerializer(new GarveNor.Json.JsonSerializer(),
                                                               new JsonConverter[] { nordevanConverter, new UnitsNetJsonConverter() });

      JsonWriteResults result = serializer.Write(path, guidObjects);
        return result;
    }

    public JsonWriteResults WriteWithFlatConverter(string path, NordevanModel nordevanModel)
    {
        JsonWriteResults results = new JsonWriteResults { Status = JsonWriteStatus.NotSet };

        if (path == null || nordevanModel == null)
        {
            return results;
        }

        Dictionary<Type, IEnumerable<object>> guidObjects = ModelJsonSerializer.PrepareModel(nordevanModel.AllObjects);

        if (!guidObjects.Any())
        {
            results.Status = JsonWriteStatus.ErrorWhileConversion;
            return results;
        }

        NordevanObjectFlatJsonConverter nordevanConverter = new NordevanObjectFlatJsonConverter(_guidPreparator.PrepareGuids(guidObjects.Keys.ToList()));
        ModelJsonSerializer serializer = new ModelJsonSerializer(new GarveNor.Json.JsonSerializer(),
                                                                 new JsonConverter[] { nordevanConverter, new UnitsNetJsonConverter() });

        JsonWriteResults result = serializer.Write(path, guidObjects);
        return result;
    }
  }
}
