using System;
using System.IO;

namespace valreza.Installer.Tests
{
    /// <summary>
    /// Runs a test in a new, empty working directory and goes back afterwards.
    /// </summary>
    public sealed class TempWorkingDirectory : IDisposable
    {
        private readonly string _previous = Directory.GetCurrentDirectory();

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valreza-test-" + Guid.NewGuid().ToString("N"));

        public TempWorkingDirectory()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
