/*
 * Holds the target folder, file name and expected byte size for the download check in
 * GuardStringLongRules.
 */
namespace valreza.Installer.ProgressGuard.GuardHelperObject
{
  public class DictionaryStringLong
  { 
    public string DestinationPath { get; set; }
    public string FileName { get; set; }
    public long Size { get; set; }
  }
}
