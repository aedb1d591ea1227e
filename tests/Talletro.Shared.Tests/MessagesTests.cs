/*
 * Checks how Messages stores, replaces and removes keyed messages and composes several of them
 * into one. GetMessage takes keys joined by |, joins their texts with the given separator,
 * renumbers the placeholders and returns the category of the first message.
 */
using Talletro.Shared.Models;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class MessagesTests
    {
        [Fact]
        public void ComposesMessages_PlaceholdersNumberedOn_CategoryOfFirst()
        {
            var messages = new Messages();
            messages.AddOrUpdate("A", "{0} and {1}", MessageCategory.Warning);
            messages.AddOrUpdate("B", "{1} or {0}", MessageCategory.Error);
            messages.AddOrUpdate("C", "old", MessageCategory.None);
            messages.AddOrUpdate("C", "new", MessageCategory.Question);

            // "A| B" still finds B, so keys are trimmed. A uses {0} and {1}, so B's {1} or {0} is
            // shifted by 2 and becomes {3} or {2}.
            Assert.Equal("{0} and {1}|{3} or {2}", messages.GetMessage("A| B", out var category, "|"));
            Assert.Equal(MessageCategory.Warning, category);
            Assert.Equal("new", messages["C"].Text);

            messages.Remove("C");
            Assert.Null(messages["C"]);
            messages.Remove(new[] { "A" });
            Assert.Equal(new[] { "B" }, messages.GetAll().Select(pair => pair.Key));
            messages.Clear();
            Assert.Empty(messages.GetAll());
        }

        [Fact]
        public void UnknownKeyGivesNull_BlankQueryGivesEmptyAndNone()
        {
            var messages = new Messages();
            messages.AddOrUpdate("A", "text", MessageCategory.Warning);

            Assert.Null(messages.GetMessage("UNKNOWN"));
            // A blank query yields an empty string and None, whereas an unknown key yields null.
            Assert.Equal(string.Empty, messages.GetMessage(" ", out var category));
            Assert.Equal(MessageCategory.None, category);
        }
    }
}
