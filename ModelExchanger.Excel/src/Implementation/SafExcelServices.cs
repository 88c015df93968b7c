/*
 * Writes an analysis model as an .xlsx workbook and reads one back, with both directions sharing
 * the layout rules in SafLayout and the name-based references of NameReferenceConverter. The
 * writer puts the version on the "Info" sheet, groups the model's objects by sheet name and writes
 * one header row plus one row per object, turning each value into a cell through ToCell. The
 * reader checks the version, then makes two passes. The first creates an empty object per row and
 * keeps its raw cell texts. The second parses those texts, so a reference can point to any row of
 * any sheet. Parse failures become messages and unresolved names become errors, then the objects
 * are added to a new model, which is validated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GarveNor;
using GarveNor.CodeContracts;
using GarveNor.FluentValidation;
using GarveNor.Validation.Messages;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Excel.Conversion.Contracts;
using ModelExchanger.Json.Conversion.Implementation;
using ModelExchanger.Tools.Excel;
using Newtonsoft.Json;
using UnitsNet;

namespace ModelExchanger.Excel.Conversion.Implementation
{
    /// <summary>
    /// The SAF versions known here, oldest first.
    /// </summary>
    public sealed class ExcelVersionsService : IExcelVersionsService
    {
        /// <summary>
        /// Kept oldest first: Last() is the newest, which the writer uses by default and the reader
        /// falls back to.
        /// </summary>
        internal static readonly IReadOnlyList<Version> Versions = new[] { new Version(1, 0, 0), new Version(1, 0, 5), new Version(2, 0, 0), new Version(2, 1, 0), new Version(2, 2, 0) };

        public IReadOnlyList<Version> GetSupportedVersions() => Versions;
    }

    /// <summary>
    /// The layout of a SAF file: the worksheet "Info" holds the version; every kind of object of the model has
    /// its worksheet, named after its type, with a header row ("Id", "Name", for a generic kind "ReferenceType"
    /// with its type arguments, then the properties) and a row per object. Quantities stand in their base unit, enums by name, a referenced object by its Name, anything
    /// else (lists, curves, results...) as JSON in which objects are named the same way.
    /// </summary>
    internal static class SafLayout
    {
        public const string InfoSheet = "Info";
        public const string VersionKey = "SAF version";
        public const string ReferenceType = "ReferenceType";

        /// <summary>
        /// Id and Name are left out because they always occupy the fixed columns 1 and 2; only
        /// settable, non-indexed properties become columns.
        /// </summary>
        public static IEnumerable<PropertyInfo> Columns(Type type) =>
            type.GetProperties().Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && p.Name != nameof(IAnalysisObject.Id) && p.Name != nameof(IAnalysisObject.Name));

        public static string SheetName(Type type)
        {
            // A generic type loses its arity suffix, so "Foo`1" becomes "Foo"; Excel allows at
            // most 31 characters in a sheet name, so longer names are cut, and types sharing the
            // same 31-character prefix share one name.
            var name = type.IsGenericType ? type.Name.Substring(0, type.Name.IndexOf('`')) : type.Name;
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }

        public static bool IsCellValue(Type type)
        {
            // Unwrapping Nullable lets int? be treated like int.
            var plain = Nullable.GetUnderlyingType(type) ?? type;
            // These types go into one cell as a plain value; every other type is stored as JSON
            // text.
            return plain.IsPrimitive || plain.IsEnum || plain == typeof(string) || plain == typeof(decimal) || plain == typeof(Guid) || plain == typeof(DateTime) ||
                   AdmJsonSerializer.IsQuantity(plain) || AdmJsonSerializer.IsFlexibleEnum(plain) || typeof(IAnalysisObject).IsAssignableFrom(plain);
        }
    }

    /// <summary>
    /// Writes an object that another one refers to as its name, and reads it back through the names known.
    /// </summary>
    internal sealed class NameReferenceConverter : JsonConverter
    {
        /// <summary>
        /// Given the requested type and a name, returns the matching object or null.
        /// </summary>
        private readonly Func<Type, string, IAnalysisObject> find;

        public NameReferenceConverter(Func<Type, string, IAnalysisObject> find)
        {
            this.find = find;
        }

        public override bool CanConvert(Type objectType) => typeof(IAnalysisObject).IsAssignableFrom(objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(((IAnalysisObject)value).Name);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var name = (string)reader.Value;
            // A JSON null stays null; a name with no match throws KeyNotFoundException, which the
            // reader reports as a reference error rather than a format message.
            return name == null ? null : find(objectType, name) ?? throw new KeyNotFoundException(name);
        }
    }

    public sealed class ExcelWriter : IExcelWriter
    {
        public void Write(Stream stream, AnalysisModel model) => Write(stream, model, ExcelVersionsService.Versions.Last());

        public void Write(Stream stream, AnalysisModel model, Version version)
        {
            Guard.IsNotNull(stream, nameof(stream));
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(version, nameof(version));
            // Version equality compares every component, so new Version(2, 1) is rejected even
            // though 2.1.0 is listed; ToString(3) below writes "2.1.0".
            if (!ExcelVersionsService.Versions.Contains(version)) throw new ArgumentOutOfRangeException(nameof(version), version, "The SAF version is not supported.");
            var excel = new ExcelWrapper();
            excel.Open(stream);
            excel.CreateWorksheet(SafLayout.InfoSheet);
            excel.SetValue(1, 1, SafLayout.VersionKey);
            excel.SetValue(1, 2, version.ToString(3));
            // The finder always returns null because writing only calls WriteJson, which needs
            // just the name.
            var serializer = JsonSerializer.Create(AdmJsonSerializer.CreateSettings(new NameReferenceConverter((type, name) => null)));
            serializer.Formatting = Formatting.None;
            // Closed generic types with different arguments share one sheet name, which is why
            // each of their rows records its type arguments in the ReferenceType column.
            foreach (var group in model.GroupBy(item => SafLayout.SheetName(item.GetType())))
            {
                var generic = group.First().GetType().IsGenericType;
                // Property columns start at 3, or at 4 when column 3 holds ReferenceType.
                var first = generic ? 4 : 3;
                // The header comes from the group's first object, and every row is then filled in
                // that column order.
                var columns = SafLayout.Columns(group.First().GetType()).Select(property => property.Name).ToList();
                excel.CreateWorksheet(group.Key);
                excel.SetValue(1, 1, nameof(IAnalysisObject.Id));
                excel.SetValue(1, 2, nameof(IAnalysisObject.Name));
                if (generic) excel.SetValue(1, 3, SafLayout.ReferenceType);
                for (var column = 0; column < columns.Count; column++) excel.SetValue(1, column + first, columns[column]);
                var row = 2;
                foreach (var item in group)
                {
                    excel.SetValue(row, 1, item.Id.ToString());
                    excel.SetValue(row, 2, item.Name);
                    // Type arguments are written by simple name, for example "Foo,Bar"; the reader
                    // looks these names up among the model assembly's exported types.
                    if (generic) excel.SetValue(row, 3, string.Join(",", item.GetType().GetGenericArguments().Select(argument => argument.Name)));
                    // Each property is looked up by name on the row's own type, not on the first
                    // object's type.
                    for (var column = 0; column < columns.Count; column++) excel.SetValue(row, column + first, ToCell(item.GetType().GetProperty(columns[column]).GetValue(item), serializer));
                    row++;
                }
            }

            excel.Save();
        }

        private static object ToCell(object value, JsonSerializer serializer)
        {
            switch (value)
            {
                case null: return null;
                case IAnalysisObject reference: return reference.Name;
                // Quantities are stored in their base unit: a length of 2500 mm becomes 2.5, since
                // the base unit of length is the metre.
                case IQuantity quantity: return (double)quantity.ToUnit(quantity.QuantityInfo.BaseUnitInfo.Value).Value;
                case Enum _: return value.ToString();
                case DateTime date: return date.ToString("o", CultureInfo.InvariantCulture);
                // Booleans are written as text, which Convert.ChangeType parses back on reading.
                case bool flag: return flag ? "True" : "False";
            }

            // Guids and flexible enums become text; primitives, strings and decimals keep their
            // own value.
            if (SafLayout.IsCellValue(value.GetType())) return value is Guid || AdmJsonSerializer.IsFlexibleEnum(value.GetType()) ? value.ToString() : value;
            // Serialized with the invariant culture, and objects inside the JSON are written by
            // name through the converter.
            var text = new StringWriter(CultureInfo.InvariantCulture);
            serializer.Serialize(text, value);
            return text.ToString();
        }
    }

    public sealed class ExcelReader : IExcelReader
    {
        private static readonly IReadOnlyList<Type> ModelTypes = typeof(AnalysisModel).Assembly.GetExportedTypes();

        /// <summary>
        /// Generic classes appear here as open definitions and are closed per row from the
        /// ReferenceType column; when two types map to the same sheet name, the first one is kept.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, Type> ObjectTypes = ModelTypes
            .Where(type => typeof(IAnalysisObject).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            .GroupBy(SafLayout.SheetName).ToDictionary(group => group.Key, group => group.First());

        private readonly IAnalysisModelService modelService;

        public ExcelReader(IAnalysisModelService modelService)
        {
            this.modelService = Guard.IsNotNull(modelService, nameof(modelService));
        }

        public ImportResult Read(Stream stream, ExcelImportControl importControl)
        {
            Guard.IsNotNull(stream, nameof(stream));
            // A null control means the defaults, where edge indexes count from 1.
            var control = importControl ?? new ExcelImportControl();
            var excel = new ExcelWrapper();
            excel.Open(stream);
            var messages = new List<ValidationResult>();
            // A bad or missing version only adds a message; reading goes on with the newest
            // layout.
            CheckVersion(excel, messages);
            var rows = new List<(IAnalysisObject Item, string Sheet, int Row, Dictionary<PropertyInfo, string> Cells)>();
            // Sheets whose name matches no type, including "Info", are skipped.
            foreach (var sheet in excel.GetWorksheetNames().Where(ObjectTypes.ContainsKey))
            {
                excel.SetCurrentWorksheet(sheet);
                var dimension = excel.GetDimensionOfCurrentWorksheet();
                // Maps each column number to its header text; columns with an empty header are
                // ignored later.
                var columns = Enumerable.Range(1, dimension.EndColumn).ToDictionary(column => column, column => excel.GetStringValue(1, column));
                var referenceColumn = columns.FirstOrDefault(column => column.Value == SafLayout.ReferenceType).Key;
                for (var row = 2; row <= dimension.EndRow; row++)
                {
                    var type = ObjectTypes[sheet];
                    if (type.IsGenericTypeDefinition)
                    {
                        // An empty cell splits into one empty name, which matches no type, so the
                        // row is rejected below.
                        var arguments = (excel.GetStringValue(row, referenceColumn) ?? string.Empty).Split(',').Select(name => ModelTypes.FirstOrDefault(candidate => candidate.Name == name)).ToArray();
                        if (arguments.Length != type.GetGenericArguments().Length || arguments.Contains(null))
                        {
                            // A row whose type arguments don't resolve is reported as a format
                            // message and skipped, so no object is created for it.
                            messages.Add(new ValidationResult(new ValidationIdentifier(sheet, excel.GetStringValue(row, 2), row.ToString(CultureInfo.InvariantCulture)),
                                new[] { new InvalidFormatErrorMessage(SafLayout.ReferenceType, excel.GetStringValue(row, referenceColumn), type.Name) }));
                            continue;
                        }

                        type = type.MakeGenericType(arguments);
                    }

                    var properties = SafLayout.Columns(type).ToDictionary(property => property.Name);
                    var item = (IAnalysisObject)Activator.CreateInstance(type);
                    var cells = new Dictionary<PropertyInfo, string>();
                    foreach (var column in columns.Where(column => column.Value != null))
                    {
                        var text = excel.GetStringValue(row, column.Key);
                        // Name is set even when empty; Id is set only when it parses as a Guid,
                        // otherwise the constructor's Id stays. Unknown headers and empty cells
                        // are skipped.
                        if (column.Value == nameof(IAnalysisObject.Name)) type.GetProperty(column.Value).SetValue(item, text);
                        else if (column.Value == nameof(IAnalysisObject.Id) && Guid.TryParse(text, out var id)) type.GetProperty(column.Value).SetValue(item, id);
                        else if (properties.TryGetValue(column.Value, out var property) && text != null) cells[property] = text;
                    }

                    // Every object exists before any cell is parsed, so a reference can point to a
                    // later row or another sheet.
                    rows.Add((item, sheet, row, cells));
                }
            }

            var items = rows.Select(row => row.Item).ToList();
            // Matches on both type and name; with duplicate names, the first object read wins.
            Func<Type, string, IAnalysisObject> find = (type, name) => items.FirstOrDefault(item => type.IsInstanceOfType(item) && item.Name == name);
            var serializer = JsonSerializer.Create(AdmJsonSerializer.CreateSettings(new NameReferenceConverter(find)));
            var errors = new List<ValidationResult>();
            foreach (var row in rows)
            {
                var rowMessages = new List<IValidationMessage>();
                var rowErrors = new List<IValidationMessage>();
                foreach (var cell in row.Cells)
                {
                    try
                    {
                        var value = FromCell(cell.Key.PropertyType, cell.Value, find, serializer);
                        // One-based edge indexes are shifted down: a cell value of 3 on an edge
                        // connection is stored as 2, unless the control says the file already
                        // counts from 0.
                        if (!control.AreRelConnectsSurfaceEdgeEdgeIndexesZeroBased && value is int edge && cell.Key.Name == "Edge" && (row.Item is IHasEdgeIndex || row.Item is IHasEdgeIndexOfStructuralSurfaceMember)) value = edge - 1;
                        cell.Key.SetValue(row.Item, value);
                    }
                    catch (KeyNotFoundException)
                    {
                        // An unresolved name goes to the error list; any other failure goes to the
                        // messages, and the property keeps its default value.
                        rowErrors.Add(new ReferenceErrorMessage(cell.Key.Name, cell.Value, SafLayout.SheetName(cell.Key.PropertyType), null));
                    }
                    catch (Exception)
                    {
                        rowMessages.Add(new InvalidFormatErrorMessage(cell.Key.Name, cell.Value, cell.Key.PropertyType.Name));
                    }
                }

                var identifier = new ValidationIdentifier(row.Sheet, row.Item.Name, row.Row.ToString(CultureInfo.InvariantCulture));
                if (rowMessages.Count > 0) messages.Add(new ValidationResult(identifier, rowMessages));
                if (rowErrors.Count > 0) errors.Add(new ValidationResult(identifier, rowErrors));
            }

            var model = new AnalysisModel();
            // Only objects created in the first pass are added, and validation runs on the
            // finished model before it is returned with both lists.
            modelService.AddItemsToModel(model, items);
            modelService.ValidateModel(model);
            return new ImportResult(model, messages, errors);
        }

        private static void CheckVersion(ExcelWrapper excel, List<ValidationResult> messages)
        {
            // The version is read only when the "Info" sheet exists and its A1 cell holds the key;
            // the value is then taken from B1.
            var text = excel.SetCurrentWorksheet(SafLayout.InfoSheet) && excel.GetStringValue(1, 1) == SafLayout.VersionKey ? excel.GetStringValue(1, 2) : null;
            // "2.1.0" passes, whereas "2.1" parses to a Version that differs from 2.1.0 and so
            // produces the message.
            if (Version.TryParse(text ?? string.Empty, out var version) && ExcelVersionsService.Versions.Contains(version)) return;
            var read = ExcelVersionsService.Versions.Last().ToString(3);
            var message = new ValidationMessageBase(SafLayout.VersionKey, $"The SAF version '{text}' of the file is not supported; the file is read as version {read}.", "ERR_VERSION", new Dictionary<string, object> { { "version", text } });
            messages.Add(new ValidationResult(new ValidationIdentifier(SafLayout.InfoSheet, SafLayout.VersionKey, "1"), new[] { message }));
        }

        private static object FromCell(Type type, string text, Func<Type, string, IAnalysisObject> find, JsonSerializer serializer)
        {
            var plain = Nullable.GetUnderlyingType(type) ?? type;
            // An unknown name throws, which the caller turns into a reference error.
            if (typeof(IAnalysisObject).IsAssignableFrom(plain)) return find(plain, text) ?? throw new KeyNotFoundException(text);
            if (plain == typeof(string)) return text;
            // Enum.Parse is case-sensitive here, matching the names that ToString writes.
            if (plain.IsEnum) return Enum.Parse(plain, text);
            if (plain == typeof(Guid)) return Guid.Parse(text);
            // RoundtripKind keeps the DateTimeKind of the round-trip ("o") text that the writer
            // produces.
            if (plain == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (AdmJsonSerializer.IsFlexibleEnum(plain)) return Activator.CreateInstance(plain, text);
            if (AdmJsonSerializer.IsQuantity(plain))
            {
                var quantityInfo = ((IQuantity)Activator.CreateInstance(plain)).QuantityInfo;
                // The number is taken in the base unit, mirroring the writer: 2.5 for a length
                // means 2.5 m.
                return Quantity.From(double.Parse(text, CultureInfo.InvariantCulture), quantityInfo.BaseUnitInfo.Value);
            }

            if (plain.IsPrimitive || plain == typeof(decimal)) return Convert.ChangeType(text, plain, CultureInfo.InvariantCulture);
            // The original type is passed, not the unwrapped one, so nullable values deserialize
            // too, and nested objects are found by name through the converter.
            return serializer.Deserialize(new StringReader(text), type);
        }
    }
}
