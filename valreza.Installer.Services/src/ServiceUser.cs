/*
 * Mutable holder for an account name and its password.
 */
namespace valreza.Installer.Services
{
    public class ServiceUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
