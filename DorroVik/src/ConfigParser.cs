using Newtonsoft.Json.Linq;
using System.IO;
using System.Reflection;

namespace DorroVik
{
    internal static class ConfigParser
    {
        internal static class StaticConfig
        {
            /// <summary>
            /// Reads the JSON file beside the setup executable, named like it with the extension
            /// .json; each key names a public static field or property of UserConfigurations and
            /// sets it. Without the file nothing changes.
            /// </summary>
            internal static void LoadStaticConfig(string configPath = null)
            {
                configPath = configPath ?? Path.ChangeExtension(Assembly.GetEntryAssembly().Location, ".json");
                if (!File.Exists(configPath))
                {
                    return;
                }
                foreach (var entry in JObject.Parse(File.ReadAllText(configPath)).Properties())
                {
                    FieldInfo field = typeof(UserConfigurations).GetField(entry.Name);
                    PropertyInfo property = typeof(UserConfigurations).GetProperty(entry.Name);
                    if (field != null)
                    {
                        field.SetValue(null, entry.Value.ToObject(field.FieldType));
                    }
                    else if (property != null && property.CanWrite)
                    {
                        property.SetValue(null, entry.Value.ToObject(property.PropertyType));
                    }
                    else
                    {
                        Logger.Log("Static config: unknown setting " + entry.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Derives what depends on the final choices: the {tag} in each download URL becomes the
        /// release channel, "stable" unless the command line named another.
        /// </summary>
        internal static void UpdateConfig()
        {
            foreach (Component component in Config.availableClientComponents)
            {
                component.UserDataDownloadUrl = component.UserDataDownloadUrl.Replace("{tag}", UserConfigurations.customContainerTag ?? "stable");
            }
        }
    }
}
