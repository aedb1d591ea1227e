/*
 * Exercises the save and load paths of Messages: a stream, an indented string, a file path whose
 * folders do not exist yet, and an embedded resource. Each loaded copy goes through one shared
 * helper that checks the version and the text and category of one message.
 */
using Talletro.Shared.Models;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class JsonSerializeObjectTests
    {
        private static Messages CreateMessages()
        {
            var messages = new Messages { Version = 2 };
            messages.AddOrUpdate("SAVED", "{0} was saved.", MessageCategory.Information);
            return messages;
        }

        private static void AssertLoaded(Messages messages, int version)
        {
            Assert.Equal(version, messages.Version);
            Assert.Equal("{0} was saved.", messages["SAVED"].Text);
            Assert.Equal(MessageCategory.Information, messages["SAVED"].Category);
        }

        [Fact]
        public void SavesAndLoadsThroughStreamAndIndentedString()
        {
            var stream = new MemoryStream();
            CreateMessages().Save(stream);
            var json = CreateMessages().ToJsonString();

            AssertLoaded(Messages.Load(new MemoryStream(stream.ToArray())), 2);
            AssertLoaded(Messages.LoadFromJsonString(json), 2);
            // A newline followed by two spaces before "Version" shows that the string is indented
            // two spaces per level.
            Assert.Contains(Environment.NewLine + "  \"Version\": 2", json);
        }

        [Fact]
        public void SaveToFilePath_CreatesFolder()
        {
            // A random folder name keeps test runs apart; the finally block deletes it recursively
            // even when the assertion fails.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var filePath = Path.Combine(folder, "settings", "messages.json");
            try
            {
                CreateMessages().Save(filePath);

                AssertLoaded(Messages.Load(filePath), 2);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LoadsFromManifestResource()
        {
            // Version 3 rather than 2 shows the data comes from the messages.json embedded in the
            // test assembly, not from CreateMessages.
            AssertLoaded(Messages.LoadFromManifestResource(typeof(JsonSerializeObjectTests).Assembly, "messages.json"), 3);
        }
    }
}
