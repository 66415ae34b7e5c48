/*
 * Name and executable path pair describing one service to install.
 */
namespace valreza.Installer.Services.Interfaces
{
    public interface IService
    {
        string Name { get; set; }
        string Path { get; set; }
    }
}
