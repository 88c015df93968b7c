// Stand-in for the UnitsNet.Serialization.JsonNet package (UnitsNetJsonConverter), which NuGet does not serve here.
// A quantity is written as {"Unit":"LengthUnit.Meter","Value":1.5} and read back from the same form.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnitsNet.Serialization.JsonNet
{
    public class UnitsNetJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            Type type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return typeof(IQuantity).IsAssignableFrom(type);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            var quantity = (IQuantity)value;
            writer.WriteStartObject();
            writer.WritePropertyName("Unit");
            writer.WriteValue(quantity.Unit.GetType().Name + "." + quantity.Unit);
            writer.WritePropertyName("Value");
            writer.WriteValue((double)quantity.Value);
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JObject data = JObject.Load(reader);
            string[] unit = ((string)data["Unit"]).Split('.');
            Type unitType = typeof(IQuantity).Assembly.GetType("UnitsNet.Units." + unit[0], true);
            return Quantity.From((double)data["Value"], (Enum)Enum.Parse(unitType, unit[1]));
        }
    }
}
