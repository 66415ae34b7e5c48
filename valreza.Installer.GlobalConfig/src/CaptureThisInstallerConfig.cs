/*
 * Reads CaptureThisConfig.json, resolved against the process's current working directory, and
 * deserializes its contents with Json.NET into an InstallerConfig object graph.
 */
using System.IO;
using Newtonsoft.Json;
using valreza.Installer.GlobalConfig.ConfigObject;

namespace valreza.Installer.GlobalConfig
{
    public class CaptureThisInstallerConfig {
        public InstallerConfig GetInstallerConfig() {
            if (File.Exists("CaptureThisConfig.json")) {
                using (StreamReader s = new StreamReader("CaptureThisConfig.json"))
                {
                    return JsonConvert.DeserializeObject<InstallerConfig>(s.ReadToEnd());
                }
            } else {
                // Callers must handle null when the file is absent.
                return null;
            }
        }

     }

}
