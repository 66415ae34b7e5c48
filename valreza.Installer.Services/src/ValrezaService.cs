/*
 * IService implementation holding a service name and an executable file name that StartService
 * combines with the install path.
 */
using valreza.Installer.Services.Interfaces;

namespace valreza.Installer.Services
{
    public class ValrezaService : IService
    {
        public string Name { get; set; }

        public string Path { get; set; }
    }
}
