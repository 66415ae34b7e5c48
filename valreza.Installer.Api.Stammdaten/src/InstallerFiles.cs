/*
 * Groups the files an installation needs: the current CaptureThis package, the Nuance packages,
 * the portable 7-Zip tool and the prepared product database. The constructor fills every slot with
 * an empty, unparsed object, so no property starts out null, but their fields stay unset until
 * they are assigned or the objects are replaced.
 */
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Api.Stammdaten.Nuance;
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using valreza.Installer.Api.Stammdaten.ThirdPartyTools;

namespace valreza.Installer.Api.Stammdaten
{
    public class InstallerFiles
    {
        public CaptureThisVersion CurrentCaptureThisVersion { get; set; }
        public Nuance.Nuance NuancePackages { get; set; }
        public ThirdPartyTools.ThirdPartyTools PortableSevenZip { get; set; }
        public PreparedProductDatabase CurrentPreparedProductDatabase { get; set; }

        public InstallerFiles()
        {
            CurrentCaptureThisVersion = new CaptureThisVersion();
            NuancePackages = new Nuance.Nuance();
            PortableSevenZip = new ThirdPartyTools.ThirdPartyTools();
            CurrentPreparedProductDatabase = new PreparedProductDatabase();
        }
    }
}
