// Stand-in for MabelMedia.SharpPlus.Serialization (outside library, can't be had): JSON through Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace MabelMedia.SharpPlus.Serialization {
    public static class JSONSerializer {
        static readonly JsonConverter[] Converters = { new VersionConverter() };

        public static string Serialize(object Obj, bool Indented) {
            return JsonConvert.SerializeObject(Obj, Indented ? Formatting.Indented : Formatting.None, Converters);
        }
        public static T Deserialize<T>(string Json) {
            return JsonConvert.DeserializeObject<T>(Json, Converters);
        }
    }
    public static class Config {
        public static T Load<T>(string Path) where T : new() {
            return File.Exists(Path) ? JSONSerializer.Deserialize<T>(File.ReadAllText(Path)) : new T();
        }
        public static void Save(object Obj, string Path) {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            File.WriteAllText(Path, JSONSerializer.Serialize(Obj, true));
        }
    }
}
