using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Spine.Custom
{
    /// <summary>
    /// A curve key is a word ("stepped"), a number or an array of numbers. It is read into a string, the
    /// numbers joined by commas, and written as that string.
    /// </summary>
    public class CurveCustomConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
                return null;
            IEnumerable<JToken> values = token.Type == JTokenType.Array ? token : new[] { token };
            return string.Join(",", values.Select(v => Convert.ToString(((JValue)v).Value, CultureInfo.InvariantCulture)));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((string)value);
        }
    }
}
