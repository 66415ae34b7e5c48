/*
 * Walks every *.config file below the install path and replaces each placeholder key in the
 * dictionary with its XML-escaped value. Only files whose text changed are rewritten. One
 * occurrence count is kept across all files and keys and compared with the expected count at the
 * end. Files are already written when a mismatch is found; Run then sets ErrorInfo and returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using valreza.Installer.Logging;
using log4net;

namespace valreza.Installer.Helper.ConfigReplace
{
    /// <summary>
    /// Fills the placeholders {{ProfilName}}, {{SqlServerInstance}}, {{CtLogin}}, {{CtPassword}}
    /// and {{MachineName}} in the product's *.config files under the install path. Run is false
    /// when the number of replacements differs from the expected count.
    /// </summary>
    public class ConfigReplace
    {
        private static readonly ILog Log = LogManager.GetLogger("ConfigReplace");
        private readonly string _installPath;
        private readonly int _expectedReplaceCount;
        private readonly Dictionary<string, string> _values;

        public ConfigReplace(string installPath, string profilName, string serverInstanceName, string ctLoginName,
            string ctLoginPassword, string machineName, int expectedReplaceCount)
        {
            _installPath = ClsExe.ToLocalPath(installPath);
            _expectedReplaceCount = expectedReplaceCount;
            _values = new Dictionary<string, string>
            {
                ["{{ProfilName}}"] = profilName,
                ["{{SqlServerInstance}}"] = serverInstanceName,
                ["{{CtLogin}}"] = ctLoginName,
                ["{{CtPassword}}"] = ctLoginPassword,
                ["{{MachineName}}"] = machineName
            };
        }

        public string ErrorInfo { get; private set; } = "";

        public bool Run()
        {
            var count = 0;
            foreach (var file in Directory.GetFiles(_installPath, "*.config", SearchOption.AllDirectories))
            {
                var text = File.ReadAllText(file);
                var replaced = text;
                foreach (var value in _values)
                {
                    // Splitting on the key counts its occurrences. For example,
                    // "a{{CtLogin}}b{{CtLogin}}" splits into 3 parts, which adds 2 to the count,
                    // and joining the parts with the value performs the substitution.
                    var parts = replaced.Split(new[] { value.Key }, StringSplitOptions.None);
                    count += parts.Length - 1;
                    // SecurityElement.Escape turns characters such as &, < and quotes into XML
                    // entities, so a password containing them keeps the config valid XML; a null
                    // value is written as an empty string.
                    replaced = string.Join(SecurityElement.Escape(value.Value ?? ""), parts);
                }
                // Keys are applied in sequence on the already replaced text, so a value that
                // itself contains another placeholder's text is counted and replaced again by a
                // later key.
                if (replaced == text) continue;
                File.WriteAllText(file, replaced);
                LoggingInstaller.LogInfo("Config-Parameter ersetzt in " + file, Log);
            }

            // The count spans all files. If a placeholder appears in two config files, both
            // occurrences count toward the expected number.
            if (count == _expectedReplaceCount) return true;
            ErrorInfo = $"Es wurden {count} Config-Parameter ersetzt, erwartet waren {_expectedReplaceCount}.";
            LoggingInstaller.LogError(ErrorInfo, Log);
            return false;
        }
    }
}
