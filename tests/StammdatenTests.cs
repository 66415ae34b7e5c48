/*
 * Tests how FTP listing lines become product packages and prepared databases, the JSON conversion
 * of version lists, sorting by creation date, and reading the installer config from the working
 * directory. Most names are given with the same listing prefix in front, so the parsers must cut
 * it off before reading the file name. The config test depends on TempWorkingDirectory, because
 * the loader looks only in the current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using valreza.Installer.Api.DataContainer;
using valreza.Installer.Api.DataContainer.Container.CaptureThis;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using valreza.Installer.GlobalConfig;
using Xunit;

namespace valreza.Installer.Tests
{
    public class StammdatenTests
    {
        /// <summary>
        /// One line of a Unix-style directory listing up to the file name; the tests append a file
        /// name to it, the way an FTP LIST reply shows a file.
        /// </summary>
        private const string ListingLine = "-rw-r--r--    1 0        0           12345 Dec 13 15:00 ";

        [Fact]
        public void ProductPackageNamesAreParsed()
        {
            // The name is split at the '_' passed as separator into product, version, date and
            // time (combined into CreationDateTime), SVN revision, and Full or Update with
            // extension. The listing prefix must not end up in ProductName or FileName.
            var full = new CaptureThisVersion(ListingLine + "CaptureThis!_3.2.0_20240115_143000_R4711_Full.zip", "/Versionen", '_', 12345);
            Assert.Equal("CaptureThis!", full.ProductName);
            Assert.Equal("CaptureThis!_3.2.0_20240115_143000_R4711_Full.zip", full.FileName);
            Assert.Equal("3.2.0", full.FileVersionNumber);
            Assert.Equal(new DateTime(2024, 1, 15, 14, 30, 0), full.CreationDateTime);
            Assert.Equal("R4711", full.RevisionSvn);
            Assert.Equal("zip", full.Extentsion);
            Assert.Equal(12345, full.Size);
            Assert.True(full.IsFull);
            Assert.Same(full, full.GetFileItem());

            // A name without the listing prefix parses the same way. For an Update package IsFull
            // is false and GetFileItem returns null, whereas a Full package returns itself.
            var update = new CaptureThisVersion("CaptureThis!_3.2.1_20240201_080000_R4800_Update.zip", "/Versionen", '_', 1);
            Assert.False(update.IsFull);
            Assert.Null(update.GetFileItem());
        }

        [Fact]
        public void FtpListingLineIsCutToTheFileName()
        {
            var cleaner = new FileNameFromFTPCleaner();
            Assert.Equal("VALREZA_Buchhalter_3.0.0.zip", cleaner.CutInformationen(ListingLine + "VALREZA_Buchhalter_3.0.0.zip"));
            // The prefix need not look like a real listing line: a run of 49 hyphens in front of
            // x.zip is cut off as well.
            Assert.Equal("x.zip", cleaner.CutInformationen(new string('-', 49) + "x.zip"));
        }

        [Fact]
        public void DatabaseNamesGiveProductAndVersion()
        {
            // VALREZA_Buchhalter_3.0.0.zip yields Buchhalter as product and 3.0.0 as version,
            // while FilePath keeps the folder argument as given.
            var database = new PreparedProductDatabase(ListingLine + "VALREZA_Buchhalter_3.0.0.zip", "/Datenbanken");
            Assert.Equal("Buchhalter", database.ProductName);
            Assert.Equal("3.0.0", database.FileVersionNumber);
            Assert.Equal("VALREZA_Buchhalter_3.0.0.zip", database.FileName);
            Assert.Equal("/Datenbanken", database.FilePath);
        }

        [Fact]
        public void ConvertJsonRoundTripsAndRejectsMalformedText()
        {
            var container = new CaptureThisVersionContainer
            {
                Versionen = new List<CaptureThisVersion> { new CaptureThisVersion("CaptureThis!_1.0.0_20240101_120000_R1_Full.zip", "/V", '_', 7) }
            };
            // Serialising and parsing back must keep version and size. Truncated or non-JSON text
            // yields null instead of an exception, for both the version converter and the
            // partner-database converter.
            var text = ConvertJson.ConvertCaptureThisVersionObjectToString(container);
            var back = ConvertJson.ConvertCaptureThisVersionStringToObject(text);
            Assert.Equal("1.0.0", back.Versionen[0].FileVersionNumber);
            Assert.Equal(7, back.Versionen[0].Size);
            Assert.Null(ConvertJson.ConvertCaptureThisVersionStringToObject("{\"Versionen\": [ {"));
            Assert.Null(ConvertJson.ConvertPartnerDatenbankStringToObject("not json"));
        }

        [Fact]
        public void SortbyDatePutsTheNewestFirst()
        {
            // The entries are listed out of order, so neither keeping the input order nor
            // reversing it would pass; SortbyDate must order by CreationDateTime, newest first.
            var container = new CaptureThisVersionContainer
            {
                Versionen = new List<CaptureThisVersion>
                {
                    new CaptureThisVersion("CaptureThis!_1.0.0_20230101_120000_R1_Full.zip", "/V", '_', 1),
                    new CaptureThisVersion("CaptureThis!_3.0.0_20250101_120000_R3_Full.zip", "/V", '_', 1),
                    new CaptureThisVersion("CaptureThis!_2.0.0_20240101_120000_R2_Full.zip", "/V", '_', 1)
                }
            };
            var sorted = container.SortbyDate();
            Assert.Equal(new[] { "3.0.0", "2.0.0", "1.0.0" }, sorted.ConvertAll(v => v.FileVersionNumber));
        }

        [Fact]
        public void InstallerConfigIsReadFromTheWorkingDirectory()
        {
            using (var dir = new TempWorkingDirectory())
            {
                // In a fresh, empty working directory there is no CaptureThisConfig.json, so
                // GetInstallerConfig returns null instead of throwing. Once the file is written, a
                // new instance reads prefix, FTP path and replace count from it.
                Assert.Null(new CaptureThisInstallerConfig().GetInstallerConfig());
                File.WriteAllText("CaptureThisConfig.json",
                    "{\"DatenBank\":{\"DatabasePrefix\":\"VALREZA_\"},\"FtpPath\":{\"CaptureThisPath\":[{\"Path\":\"/Versionen\"}]},\"ExpectedReplaceCount\":5}");
                var config = new CaptureThisInstallerConfig().GetInstallerConfig();
                Assert.Equal("VALREZA_", config.DatenBank.DatabasePrefix);
                Assert.Equal("/Versionen", config.FtpPath.CaptureThisPath[0].Path);
                Assert.Equal(5, config.ExpectedReplaceCount);
            }
        }
    }
}
