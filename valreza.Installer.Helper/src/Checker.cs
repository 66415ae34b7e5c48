using System;

namespace valreza.Installer.Helper
{
    /// <summary>
    /// Argument checks that stop a step before it acts on missing data.
    /// </summary>
    public static class Checker
    {
        public static void StringParameter(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("Der Parameter darf nicht leer sein.", nameof(value));
        }
    }
}
