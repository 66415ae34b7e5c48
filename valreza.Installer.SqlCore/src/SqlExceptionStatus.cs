/*
 * Carries a classified SQL connection failure: display texts, error number, server-reachability
 * flags and an error marker.
 */
namespace valreza.Installer.SqlCore
{
  public class SqlExceptionStatus
  {
    public string Title;
    public string Header;
    public string Details;
    public string Short;
    public int Number;
    public bool IsServerPresent;
    public bool IsServerRunning;
    public bool Error = false;
  }
}
