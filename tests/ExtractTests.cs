/*
 * Unpacks StandIns.ProductPackage into a temporary install folder and checks what builds on it:
 * config placeholder replacement, starting a program and writing a URL shortcut to one.
 * ExtractProduct is the shared first step of every test. It passes the package's folder both as
 * the source and as the last argument of Extractor.ExtractFile, and it returns the install path
 * with forward slashes.
 */
using System;
using System.IO;
using valreza.Installer.Helper;
using valreza.Installer.Helper.ConfigReplace;
using Xunit;

namespace valreza.Installer.Tests
{
    public class ExtractTests
    {
        private static string ExtractProduct(string installPath)
        {
            Extractor.ExtractFile(Path.GetDirectoryName(StandIns.ProductPackage), Path.GetFileName(StandIns.ProductPackage),
                installPath, EnumExtension.Rar, Path.GetDirectoryName(StandIns.ProductPackage));
            // Later checks join this returned path with Path.Combine and compare it with text
            // written by the code under test.
            return installPath.Replace('\\', '/');
        }

        [Fact]
        public void ProductPackageUnpacksAndADamagedArchiveThrows()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var install = ExtractProduct(dir.Path + "\\valreza");
                Assert.True(File.Exists(Path.Combine(install, "Server", "CaptureThis.Updater.exe")));
                Assert.True(File.Exists(Path.Combine(install, "Client", "LearningTool.exe")));

                // A text file under a .zip name is no archive; extraction must throw in both the
                // Rar and the Zip mode, the latter with a null last argument.
                File.WriteAllText(Path.Combine(dir.Path, "kaputt.zip"), "kein Archiv");
                Assert.ThrowsAny<Exception>(() => Extractor.ExtractFile(dir.Path, "kaputt.zip", dir.Path + "/x", EnumExtension.Rar, dir.Path));
                Assert.ThrowsAny<Exception>(() => Extractor.ExtractFile(dir.Path, "kaputt.zip", dir.Path + "/y", EnumExtension.Zip, null));
            }
        }

        [Fact]
        public void ConfigPlaceholdersAreFilledAndCounted()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var install = ExtractProduct(Path.Combine(dir.Path, "valreza"));
                // The first run fills the placeholders: the catalog name is the database prefix
                // plus Demo1, and the password Ct&1 must appear XML-escaped as Ct&amp;1 in the
                // server config.
                var replace = new ConfigReplace(install, "Demo1", "(local)", "valreza_ct", "Ct&1", "vm", 9);
                Assert.True(replace.Run());
                var server = File.ReadAllText(Path.Combine(install, "Server", "valreza.Workflow.config"));
                Assert.DoesNotContain("{{", server);
                Assert.Contains("Initial Catalog=VALREZA_Demo1;User Id=valreza_ct;Password=Ct&amp;1", server);

                // A second run over the already filled files finds nothing left to replace, so it
                // returns false and ErrorInfo must contain 0.
                var again = new ConfigReplace(install, "Demo1", "(local)", "valreza_ct", "Ct1", "vm", 9);
                Assert.False(again.Run());
                Assert.Contains("0", again.ErrorInfo);
            }
        }

        [Fact]
        public void ProgramsAreStartedAndLinked()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var install = ExtractProduct(Path.Combine(dir.Path, "valreza"));
                var runs = Path.Combine(dir.Path, "runs.log");
                // The asserts expect the file named by VALREZA_PRODUCT_LOG to hold the exe name,
                // its folder and its arguments separated by tabs; the finally block clears the
                // variable again for later tests.
                Environment.SetEnvironmentVariable("VALREZA_PRODUCT_LOG", runs);
                try
                {
                    var updater = new ClsExe(install + "\\Server", "CaptureThis.Updater.exe", "/autoRun /close");
                    updater.StartExe();
                    // Waits up to 30 seconds for the started process to exit before the log is
                    // read.
                    Assert.True(updater.CurrentProcess.WaitForExit(30000));
                    Assert.Contains("CaptureThis.Updater.exe\t" + Path.Combine(install, "Server") + "\t/autoRun /close", File.ReadAllText(runs));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VALREZA_PRODUCT_LOG", null);
                }

                var client = new ClsExe(install + "\\Client", "LearningTool.exe");
                // The shortcut is a .url file named after the first argument, inside a Desktop
                // folder under the temp directory.
                client.CreateUrlShortcut("VALREZA Demo1", dir.Path + "\\Desktop", client.GetFullExePath());
                var link = File.ReadAllText(Path.Combine(dir.Path, "Desktop", "VALREZA Demo1.url"));
                Assert.Contains("URL=file:///" + Path.Combine(install, "Client", "LearningTool.exe").TrimStart('/'), link);
            }
        }
    }
}
