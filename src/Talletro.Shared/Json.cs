/*
 * Gives a model class JSON load and save through Newtonsoft.Json, with indented output. The static
 * Load methods read from a stream, a manifest resource, a string or a file and deserialize into
 * TObject. The instance Save methods and ToJsonString serialize the object itself. Every call
 * creates a fresh JsonSerializer from one static settings object, which exists once per closed
 * generic type, so changing those settings affects all later calls for that TObject.
 */
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;

namespace Talletro.Shared
{
    public class JsonSerializeObject<TObject> : NotifyPropertyChangeObject
    {
        private static JsonSerializerSettings _JsonSerializerSettings;

        static JsonSerializeObject()
        {
            _JsonSerializerSettings = new JsonSerializerSettings();
            _JsonSerializerSettings.Formatting = Formatting.Indented;
        }

        public static TObject Load(Stream stream)
        {
            // Disposing the StreamReader also closes the caller's stream, so the stream can't be
            // reused after loading.
            using (var streamReader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(streamReader))
            {
                return JsonSerializer.Create(_JsonSerializerSettings).Deserialize<TObject>(jsonReader);
            }
        }

        public static TObject LoadFromManifestResource(Assembly assembly, string resourceFilePath)
        {
            // GetManifestResourceStream returns null for an unknown resource name, and the
            // StreamReader constructor then throws ArgumentNullException.
            using (var stream = assembly.GetManifestResourceStream(resourceFilePath))
            using (var streamReader = new StreamReader(stream))
            using (var jsonReader = new JsonTextReader(streamReader))
            {
                return JsonSerializer.Create(_JsonSerializerSettings).Deserialize<TObject>(jsonReader);
            }
        }

        public static TObject LoadFromJsonString(string jsonString)
        {
            using (var stringReader = new StringReader(jsonString))
            using (var jsonReader = new JsonTextReader(stringReader))
            {
                return JsonSerializer.Create(_JsonSerializerSettings).Deserialize<TObject>(jsonReader);
            }
        }

        public static TObject Load(string filePath)
        {
            using (var fileStream = File.OpenRead(filePath))
            using (var streamReader = new StreamReader(fileStream))
            using (var jsonReader = new JsonTextReader(streamReader))
            {
                return JsonSerializer.Create(_JsonSerializerSettings).Deserialize<TObject>(jsonReader);
            }
        }

        public void Save(Stream stream)
        {
            // Disposing the writers also closes the passed stream, so the caller can't write to it
            // afterwards.
            using (var streamWriter = new StreamWriter(stream))
            using (var jsonWriter = new JsonTextWriter(streamWriter))
            {
                // Serialize receives this, so the members of the runtime subclass are written, not
                // only those declared on TObject.
                JsonSerializer.Create(_JsonSerializerSettings).Serialize(jsonWriter, this);
                jsonWriter.Flush();
            }
        }

        public void Save(string filePath)
        {
            // A missing parent folder is created first. A bare file name has an empty directory
            // part, so the file is written to the current directory.
            var directoryName = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                Directory.CreateDirectory(directoryName);

            // FileMode.Create truncates an existing file, and FileShare.ReadWrite lets other
            // readers and writers open it while it is being written.
            using (var fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            using (var streamWriter = new StreamWriter(fileStream))
            using (var jsonWriter = new JsonTextWriter(streamWriter))
            {
                JsonSerializer.Create(_JsonSerializerSettings).Serialize(jsonWriter, this);
                jsonWriter.Flush();
            }
        }

        public string ToJsonString()
        {
            var builder = new StringBuilder();
            using (var stringWriter = new StringWriter(builder))
            using (var jsonWriter = new JsonTextWriter(stringWriter))
            {
                JsonSerializer.Create(_JsonSerializerSettings).Serialize(jsonWriter, this);
            }

            // The builder is read only after the using block ends, when disposing the JSON writer
            // has flushed everything into it.
            return builder.ToString();
        }
    }
}
