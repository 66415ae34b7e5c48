using System.IO;
using Newtonsoft.Json;

namespace valreza.Installer.Helper.Manifest
{
    /// <summary>
    /// Writes and reads CaptureThisManifest.json in the working directory, the hand-over to an
    /// installation on another computer. The file holds the passwords in plain text.
    /// </summary>
    public static class ConvertManifest
    {
        public const string FileName = "CaptureThisManifest.json";

        public static void ExportManifest(Manifest manifest)
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(manifest, Formatting.Indented));
        }

        public static Manifest GetManifest()
        {
            return JsonConvert.DeserializeObject<Manifest>(File.ReadAllText(FileName));
        }
    }
}
