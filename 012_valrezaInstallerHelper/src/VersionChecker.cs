namespace valreza.Installer.Helper.VersionChecker
{
    // The product page imports this namespace; it holds no type of its own yet.
    internal static class NamespaceAnchor
    {
    }
}
