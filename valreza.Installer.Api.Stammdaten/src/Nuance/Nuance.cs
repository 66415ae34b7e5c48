/*
 * Bundles the Lizenz, Installer and CRedistributable entries, each created empty by the
 * constructor so that none starts out null.
 */
namespace valreza.Installer.Api.Stammdaten.Nuance
{
    public class Nuance
    {
        public NuanceLizenz Lizenz { get; set; }
        public NuanceInstaller Installer { get; set; }
        public CRedistributable CRedistributable { get; set; }

        public Nuance()
        {
            Lizenz = new NuanceLizenz();
            Installer = new NuanceInstaller();
            CRedistributable = new CRedistributable();
        }
    }
}
