// Stand-in for 7za.exe, 7-Zip's command-line tool for Windows: hands its arguments on to
// Debian's p7zip "7za" and returns its exit code.
using System.Diagnostics;
using System.Linq;

namespace SevenZip
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = string.Join(" ", args.Select(a => a.Contains(" ") || a.Contains("\"") ? "\"" + a.Replace("\"", "\\\"") + "\"" : a));
            using (var process = Process.Start(new ProcessStartInfo("7za", arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
