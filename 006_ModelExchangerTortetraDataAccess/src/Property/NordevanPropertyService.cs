/*
 * Moves properties marked as not exported to Nordevan between a NordevanModel and an
 * UnsupportedPropertyModelJson, turning each value into a string on the way out and parsing it
 * back into its property type on the way in. The constructor fills two converter tables keyed by
 * property type and maps the configured model and project information types to a Nordevan class id
 * in both directions. ReadNotSupportedJson walks the dependency tree and collects every non-empty
 * non-exported property of every element; the Id of a mapped type is stored under the class id
 * with the name "Id@". WriteNotSupportedJson applies those "Id@" entries first, reassigning
 * element ids and rebuilding the model's guid lookup, and only then sets the other properties by
 * reflection on the element found by guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using GarveNor.FluentConfiguration;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Property;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
	internal sealed class NordevanPropertyService : INordevanPropertyService
	{
		public NordevanPropertyService(INordevanObjectConfigurator configurator)
		{
			this.configurator = configurator.IsNotNull("configurator");

			// Each supported property type gets a parser for writing into the model and a
			// to-string function for reading out; a type missing here makes Read or Write throw
			// NotImplementedException. For Guid a null parse result becomes Guid.Empty, while
			// Guid? keeps the null.
			AddPropertyType(typeof(string),  data => data, ConvertToString);
			AddPropertyType(typeof(Guid), data => data.ParseGuidAsInvariant() ?? Guid.Empty, ConvertToString);
			AddPropertyType(typeof(Guid?), data => data.ParseGuidAsInvariant(), ConvertToString);
			AddPropertyType(typeof(LocalCoordinateSystem?), data => data.ToEnum<LocalCoordinateSystem>(LocalCoordinateSystem.Isl), ConvertToString);
			AddPropertyType(typeof(LocalCoordinateSystem), data => data.ToEnum<LocalCoordinateSystem>(LocalCoordinateSystem.Isl), ConvertToString);

			// Only these two types get the class id mapping; an Id of any other type keeps the
			// name "Id" and is restored like an ordinary property.
			AddOneConfigurationForType(typeof(NordevanModelInformation));
			AddOneConfigurationForType(typeof(NordevanProjectInformation));
		}

		private void AddOneConfigurationForType(Type typeForJob)
		{
			// A type without configuration gets no mapping, so its Id entries are never renamed to
			// "Id@".
			if (typeForJob == null || !configurator.HasConfigurationFor(typeForJob))
			{
				return; //no configuration available
			}

			INordevanObjectConfiguration config = configurator.GetConfiguration(typeForJob);

			// Dictionary.Add throws on a duplicate key, so two types configured with the same
			// class id would make construction fail.
			typeToGuid.Add(config.ConfiguredType, config.NordevanClassId);
			guiToType.Add(config.NordevanClassId, config.ConfiguredType);

			// The set holds a single entry however many types reach this line;
			// WriteNotSupportedJson uses it to split id entries from the rest.
			validIdPropNames.Add("Id@");
		}

		#region Implementation of INordevanPropertyService

		public UnsupportedPropertyModelJson ReadNotSupportedJson(NordevanModel model)
		{
			model.IsNotNull("model");

			// Entries come out grouped by type, in the order of the dependency tree.
			var queue = new Queue<Type>(model.DependencyModel.DependencyTree);

			var re = new UnsupportedPropertyModelJson();

			while (queue.Count > 0)
			{
				Type type = queue.Dequeue();

				if (!configurator.HasConfigurationFor(type))
				{
					continue;
				}

				INordevanObjectConfiguration conf = configurator.GetConfiguration(type);

				// Only properties flagged as not exported are collected.
				List<INordevanObjectPropertyConfiguration> wantedProps = conf.Properties.Where(x => !x.ExportToNordevan).ToList();
				IList<INordevanObject> items = model.DependencyModel.GetElements(type);

				if (!wantedProps.Any() || !items.Any())
				{
					continue;
				}

				foreach (INordevanObject iso in items)
				{
					foreach (INordevanObjectPropertyConfiguration prop in wantedProps)
					{
						UnsupportedPropertyItemJson propertyJson = Read(iso, prop);

						// Null and whitespace values are skipped, which includes the empty string
						// ConvertToString returns for null, so a null property is never written
						// back.
						if (string.IsNullOrWhiteSpace(propertyJson?.PropertyValue))
						{
							continue;
						}

						// Example: for a NordevanModelInformation element, the entry's Id becomes
						// the class id, its value stays the element's own guid as text, and its
						// name becomes "Id@".
						if (propertyJson.PropertyName == "Id" && typeToGuid.ContainsKey(iso.GetType()))
						{
							propertyJson.Id = typeToGuid[iso.GetType()];
							propertyJson.PropertyName = "Id@";
						}
                        
                        re.Properties.Add(propertyJson);
					}
				}
			}

			return re;
		}

		public void WriteNotSupportedJson(NordevanModel model, UnsupportedPropertyModelJson data)
		{
			model.IsNotNull("model");
			data.IsNotNull("data");

			// Ids go first because RunNutSupportedElements finds elements by the guids stored at
			// export time, which only match once the ids are restored.
			RunNotSupportedIds(model, data.Properties.Where(item => validIdPropNames.Contains(item.PropertyName))
			                              .ToList());

			RunNutSupportedElements(model, data.Properties.Where(item => validIdPropNames.Contains(item.PropertyName) == false)
			                                   .ToList());
		}

		private void RunNotSupportedIds(NordevanModel model, List<UnsupportedPropertyItemJson> idProps)
		{
			foreach (UnsupportedPropertyItemJson item in idProps)
			{
				// Here the entry's Id is a class id; unknown class ids are skipped.
				if (!guiToType.ContainsKey(item.Id))
				{
					continue;
				}

				var items = model.DependencyModel.GetElements(guiToType[item.Id]);

				if (items == null)
				{
					continue;
				}

				Guid id = item.PropertyValue.ParseGuidAsInvariant() ?? Guid.Empty;

				// An unparsable value leaves the elements' ids unchanged.
				if (id == Guid.Empty)
				{
					continue;
				}

				// Every element of the type gets the same id, since the entry names a type and not
				// a single element.
				foreach (INordevanObject iso in items)
				{
					iso.Id = id;
				}
			}

			// The guid lookup is rebuilt whenever any id entry was passed in, even if none was
			// applied.
			if (idProps.Any())
			{
				model.UpdateItemForGuid();
			}
		}

		private void RunNutSupportedElements(NordevanModel model, IList<UnsupportedPropertyItemJson> idProp)
		{
			if (idProp == null || !idProp.Any())
			{
				return;
			}

			foreach (UnsupportedPropertyItemJson unsupportedPropertyItemJson in idProp)
			{
				// Entries whose guid matches no element are ignored.
				INordevanObject item = model.GetItemForGuid(unsupportedPropertyItemJson.Id);

				if (item == null)
				{
					continue;
				}

				Type type = item.GetType();

				// The match is on the exact public property name; when none matches, Write returns
				// without a change.
				PropertyInfo propertyInfo = type.GetProperties().FirstOrDefault(property => property.Name == unsupportedPropertyItemJson.PropertyName);
				Write(item, propertyInfo, unsupportedPropertyItemJson);
			}
		}

		#endregion

		private readonly INordevanObjectConfigurator configurator;
		private readonly IDictionary<Type, Func<string, object>> propertyTypeToConverter = new Dictionary<Type, Func<string, object>>();
		private readonly IDictionary<Type, Func<object, string>> propertyConverterToType = new Dictionary<Type, Func<object, string>>();

		private readonly IDictionary<Type, Guid> typeToGuid = new Dictionary<Type, Guid>();
		private readonly IDictionary<Guid, Type> guiToType = new Dictionary<Guid, Type>();
		private readonly ISet<string> validIdPropNames = new HashSet<string>();

		private UnsupportedPropertyItemJson Read(INordevanObject item, INordevanObjectPropertyConfiguration property)
		{
			var json = new UnsupportedPropertyItemJson
				{
					Id = item.Id,
					PropertyName = property.PropertyName
				};

			Type type = property.PropertyType;

			if (!(propertyConverterToType.ContainsKey(type)))
			{
				throw new NotImplementedException("Is not implemented");
			}

			// The value goes through the to-string converter of the configured property type; for
			// example, a Guid? holding null becomes "".
			json.PropertyValue = propertyConverterToType[type](property.GetPropertyValue(item));

			return json;
		}

		private void Write(INordevanObject item, PropertyInfo property, UnsupportedPropertyItemJson unsupportedPropertyItemJson)
		{
			if (property == null || string.IsNullOrWhiteSpace(unsupportedPropertyItemJson?.PropertyValue))
			{
				return;
			}

			Type type = property.PropertyType;

			// The table is keyed by the declared type of the reflected property, so a nullable
			// enum uses the LocalCoordinateSystem? entry.
			if (!(propertyTypeToConverter.ContainsKey(type)))
			{
				throw new NotImplementedException("Is not implemented");
			}

			property.SetValue(item, propertyTypeToConverter[type](unsupportedPropertyItemJson.PropertyValue));
		}

		public string ConvertToString(object data)
		{
			if (data == null)
			{
				return "";
			}

			return data.ToString();
		}

		private void AddPropertyType(Type type, Func<string, object> convertor, Func<object, string> convertorString)
		{
			// Both tables are filled together, so a type converts in both directions or in
			// neither; adding the same type twice throws.
			propertyTypeToConverter.Add(type, convertor);
			propertyConverterToType.Add(type, convertorString);
		}
	}
}
