/*
 * Wraps a single Nuance object as the root that ConvertJson converts.
 */
using valreza.Installer.Api.Stammdaten.Nuance;

namespace valreza.Installer.Api.DataContainer.Container.Nuance
{
    public class NuanceContainer
    {
        public valreza.Installer.Api.Stammdaten.Nuance.Nuance NuancePackages { get; set; }
    }
}
