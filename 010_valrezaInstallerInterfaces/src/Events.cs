namespace valreza.Installer.Interfaces.Events
{
    // The pages import this namespace; it holds no shared event type yet.
    internal static class NamespaceAnchor
    {
    }
}
