using valreza.Installer.Interfaces.Enums;

namespace valreza.Installer.Helper.Enums
{
    /// <summary>
    /// The wizard's position: ToStep is the step the next forward call acts on, FromStep is set
    /// when a step has to be repeated from elsewhere.
    /// </summary>
    public class TabStatus
    {
        public EnumStep ToStep { get; set; }
        public EnumStep? FromStep { get; set; }
    }
}
