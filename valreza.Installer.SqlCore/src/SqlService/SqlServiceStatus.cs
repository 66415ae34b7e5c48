namespace valreza.Installer.SqlCore.SqlService
{
  /// <summary>
  /// Mirrors ServiceControllerStatus value for value so a cast converts directly, and adds
  /// UnInstalled for the case where no service is found.
  /// </summary>
  public enum ValrezaServiceControllerStatus
  {
    /// <summary>
    /// The service is not running.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 1 </para>
    /// </summary>
    Stopped = 1,
    /// <summary>
    /// The service is starting. This corresponds to the Win32 SERVICE_START_PENDING constant, which is defined as 0x00000002.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 2 </para>
    /// </summary>
    StartPending = 2,
    /// <summary>
    /// The service is stopping. This corresponds to the Win32 SERVICE_STOP_PENDING constant, which is defined as 0x00000003.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 3 </para>
    /// </summary>
    StopPending = 3,
    /// <summary>
    /// The service is running. This corresponds to the Win32 SERVICE_RUNNING constant, which is defined as 0x00000004.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 4 </para>
    /// </summary>
    Running = 4,
    /// <summary>
    /// The service continue is pending. This corresponds to the Win32 SERVICE_CONTINUE_PENDING constant, which is defined as 0x00000005.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 5 </para>
    /// </summary>
    ContinuePending = 5,
    /// <summary>
    /// The service pause is pending. This corresponds to the Win32 SERVICE_PAUSE_PENDING constant, which is defined as 0x00000006.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 6 </para>
    /// </summary>
    PausePending = 6,
    /// <summary>
    /// The service is paused. This corresponds to the Win32 SERVICE_PAUSED constant, which is defined as 0x00000007.
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 7 </para>
    /// </summary>
    Paused = 7,
    /// <summary>
    /// Service is not installed on the system. This feature is not an Windows Default!
    /// <para>Vom Dienst-Controller zurückgegebener Wert: 8 </para>
    /// </summary>
    UnInstalled = 8,
  }

  /// <summary>
  /// Result of SqlServiceChecker: a German text for the UI plus the status value.
  /// </summary>
  public class SqlServiceStatus
  {
    public string Description { get; set; }
    public ValrezaServiceControllerStatus Status { get; set; }
  }


}
