/*
 * Turns JSON into PaginationModelCollection<T> from either of two shapes: a plain array of items,
 * or a connection object read through PaginationConnection<T>'s Nodes, Edges, PageInfo and
 * TotalCount. Writing goes the other way and emits the collection's items as a bare JSON array.
 * CanConvert accepts every type, so adding this converter to a serializer's Converters list would
 * route every type through it.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Talletro.Shared.Models;
using Talletro.Shared.Graphql;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json
{
    public class PaginationConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.ReadFrom(reader);
            
            // objectType must be generic, with the element type as its first argument. Otherwise
            // itemType is null and MakeGenericType throws.
            Type itemType = objectType.GetGenericArguments()?.FirstOrDefault();
            if (token is JArray)
            {
                Type type = typeof(ModelCollection<>).MakeGenericType(itemType);
                object value = token.ToObject(type, serializer);

                // The deserialized ModelCollection<T> is passed to the one-argument
                // PaginationModelCollection<T> constructor.
                return Activator.CreateInstance(typeof(PaginationModelCollection<>).MakeGenericType(itemType), value);
            }
            else if (token is JObject)
            {
                Type type = typeof(PaginationConnection<>).MakeGenericType(itemType);
                object pagination = token.ToObject(type, serializer);
                var nodes = type.GetProperty("Nodes");
                var edges = type.GetProperty("Edges");
                var pageInfo = type.GetProperty("PageInfo");
                var totalCount = type.GetProperty("TotalCount");

                // Reflection is needed because T is known only at run time. The four values are
                // handed to the four-argument constructor in this order.
                return Activator.CreateInstance(typeof(PaginationModelCollection<>).MakeGenericType(itemType), nodes.GetValue(pagination), edges.GetValue(pagination), pageInfo.GetValue(pagination), totalCount.GetValue(pagination));
            }
            // A JSON null or a scalar value yields null.
            return null;
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            Type? itemType = value?.GetType()?.GenericTypeArguments?.FirstOrDefault();
            if (itemType != null)
            {
                // Enumerable.ToArray<T> is invoked for the runtime element type. The cast to
                // object[] succeeds only for reference-type elements, so nothing is written for
                // value-type elements, a null value or a non-generic value.
                object[]? items = typeof(System.Linq.Enumerable).GetMethod("ToArray")?.MakeGenericMethod(itemType)?.Invoke(null, new object[] { value }) as object[];
                if (items != null)
                    serializer.Serialize(writer, items);
            }
        }
    }
}
