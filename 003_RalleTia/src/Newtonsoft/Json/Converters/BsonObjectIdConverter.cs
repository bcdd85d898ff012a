using System;
using Newtonsoft.Json;
using System.Globalization;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Converts a <see cref="BsonObjectId"/> to and from JSON.
    /// </summary>
    public class BsonObjectIdConverter : JsonConverter
    {
        /// <summary>
        /// Writes the JSON representation of the Json.NET value as an <see cref="BsonObjectId"/>.
        /// </summary>
        /// <param name="writer">The <see cref="T:Newtonsoft.Json.JsonWriter"></see> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast throws InvalidCastException for anything other than a BsonObjectId.
            // CanConvert limits this converter to that one type.
            BsonObjectId objectId = (BsonObjectId) value;

            // A BsonWriter gets a native ObjectId element, and any other writer gets the raw
            // bytes. Either way ReadJson can read the value back only when the reader yields a
            // Bytes token.
            BsonWriter bsonWriter = writer as BsonWriter;
            if (bsonWriter != null)
                bsonWriter.WriteObjectId(objectId.Value);
            else
                writer.WriteValue(objectId.Value);
        }

        /// <summary>
        /// Reads the JSON representation of the <see cref="BsonObjectId"/>.
        /// </summary>
        /// <param name="reader">The <see cref="JsonReader"/> to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>The object value.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Only a Bytes token is accepted. A string or null token raises
            // JsonSerializationException naming the token type found.
            if (reader.TokenType != JsonToken.Bytes)
                throw new JsonSerializationException("Expected Bytes but got {0}.".FormatWith(CultureInfo.InvariantCulture, reader.TokenType));

            byte[] value = (byte[])reader.Value;
            return new BsonObjectId(value);
        }

        /// <summary>
        /// Determines whether this instance can convert the specified value type.
        /// </summary>
        /// <param name="valueType">Type of the value.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can convert the specified value type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(BsonObjectId));
        }
    }
}
