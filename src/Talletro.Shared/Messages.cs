/*
 * Holds a keyed table of message texts, each with a category, and builds display text from one or
 * more keys. A query is a '|'-separated key list. Keys are trimmed, missing keys are skipped, and
 * the found texts are joined with a delimiter. Their numbered placeholders are renumbered so that
 * one argument list can format the combined text. The table is persisted as JSON through the base
 * class, with the private dictionary written under the name Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Talletro.Shared.Models;
using Newtonsoft.Json;

namespace Talletro.Shared
{
    public class MessageInfo
    {
        /// <summary>
        /// Json.NET builds instances through this constructor, matching the JSON Text and Category
        /// values to its parameters, because the setters are internal.
        /// </summary>
        [JsonConstructor]
        public MessageInfo(string text, MessageCategory category)
        {
            this.Text = text;
            this.Category = category;
        }

        public string Text { get; internal set; }

        public MessageCategory Category { get; internal set; }
    }

    public class Messages : JsonSerializeObject<Messages>
    {
        public Messages()
        {
            this._Dictionary = new Dictionary<string, MessageInfo>();
        }

        /// <summary>
        /// Has no initializer here, so it stays null until something assigns it.
        /// </summary>
        public static Messages Default { get; set; }

        [JsonProperty("Dictionary")]
        private Dictionary<string, MessageInfo> _Dictionary;
        public int Version { get; set; }
        /// <summary>
        /// Returns null, rather than throwing, for an unknown key.
        /// </summary>
        public MessageInfo this[string key] => _Dictionary.TryGetValue(key, out var value) ? value : null;

        public IEnumerable<MessageInfo> GetMessages(string query)
        {
            // A null, empty or whitespace query yields nothing.
            if (string.IsNullOrWhiteSpace(query)) yield break;
            foreach (var item in GetMessages(query.Split('|')))
            {
                yield return item;
            }
        }
        public IEnumerable<MessageInfo> GetMessages(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                var messageInfo = this[key.Trim()];
                if (messageInfo != null)
                    yield return messageInfo;
            }
        }

        public string GetMessage(string query, string delimiter = "\r\n\r\n") => GetMessage(query, out _, delimiter);
        public string GetMessage(IEnumerable<string> keys, string delimiter = "\r\n\r\n") => GetMessage(keys, out _, delimiter);

        public string GetMessage(string query, out MessageCategory category, string delimiter = "\r\n\r\n")
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                category = MessageCategory.None;
                return string.Empty;
            }

            // A blank query gives string.Empty, while keys that match nothing give null from the
            // overload below.
            return GetMessage(query.Split('|'), out category, delimiter);
        }

        public string GetMessage(IEnumerable<string> keys, out MessageCategory category, string delimiter = "\r\n\r\n")
        {
            // The pattern matches only bare placeholders such as {3}. Forms like {0:N2} or {0,5}
            // are left as they are and are not renumbered.
            var regex = new Regex(@"\{[0-9]+\}");

            var builder = new StringBuilder();
            category = MessageCategory.None;
            var totalIndex = 0;
            var hasPrevious = false;
            foreach (var messageInfo in GetMessages(keys))
            {
                if (!hasPrevious)
                {
                    // The category comes from the first message found; later messages don't change
                    // it.
                    category = messageInfo.Category;
                }
                else if (!string.IsNullOrEmpty(delimiter))
                {
                    builder.Append(delimiter);
                }

                var maxIndex = -1;
                var text = regex.Replace(messageInfo.Text, m =>
                {
                    // Strips the braces and parses the digits. A number beyond int range throws
                    // OverflowException.
                    var index = int.Parse(m.Value.Substring(1, m.Length - 2));
                    if (maxIndex < index)
                        maxIndex = index;

                    return $"{{{totalIndex + index}}}";
                });
                // Each message reserves argument slots up to its highest index. Example: with A =
                // "File {0} of {1}" and B = "Size {0}", A stays as is and totalIndex becomes 2. B
                // becomes "Size {2}", so the joined text formats with three arguments.
                totalIndex += (maxIndex + 1);
                builder.Append(text);
                hasPrevious = true;
            }
            var result = builder.ToString();
            // Returns null when no key matched any message.
            return string.IsNullOrEmpty(result) ? null : result;
        }

        public void AddOrUpdate(string key, string text, MessageCategory category)
        {
            // Replaces any existing entry for the key.
            _Dictionary[key] = new MessageInfo(text, category);
        }

        public void Remove(string key)
        {
            _Dictionary.Remove(key);
        }

        public void Remove(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                Remove(key);
            }
        }

        public void Clear()
        {
            _Dictionary.Clear();
        }

        /// <summary>
        /// Exposes the live dictionary, so changing the table while enumerating the result throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageInfo>> GetAll() => _Dictionary;
    }
}
