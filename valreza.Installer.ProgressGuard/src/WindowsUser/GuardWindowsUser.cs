using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.WindowsUser.WindowsUserRules;
using valreza.Installer.Interfaces.Guard;
using log4net;

namespace valreza.Installer.ProgressGuard.WindowsUser;

/// <summary>
/// Manage the windows user
/// </summary>
public class GuardWindowsUser : IGuard
{
    /// <summary>
    /// Raised with the incoming GuardValidationEvent after UcProgressAllowed is updated.
    /// </summary>
    public event EventHandler<EventArgs> OnProgressAllowed;

    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardWindowsUser));

    /// <summary>
    ///  Gets and sets UcProgressAllowed
    /// </summary>
    public bool UcProgressAllowed { get; set; }

    /// <summary>
    /// Rule that checks the local account and its password; this class subscribes to none of its
    /// events.
    /// </summary>
    public GuardWindowsUserCheckExistsAktiv GuardWindowsUserCheckExists;



    /// <summary>
    ///   Creates the object GuardWindowUser
    /// </summary>
    /// 
    public GuardWindowsUser()
    {
        try
        {
            GuardWindowsUserCheckExists = new GuardWindowsUserCheckExistsAktiv();
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    /// <summary>
    /// method witch switch property ProgressAllowed, depends on src parameter
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void SwitchProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            // Only an exact GuardValidationEvent is accepted; other args are ignored and the flag
            // is left as it was.
            if (e.GetType() != typeof(GuardValidationEvent)) return;
            var guardValidationEvent = (GuardValidationEvent)e;

            UcProgressAllowed = guardValidationEvent.IsValid;

            OnProgressAllowed?.Invoke(this, guardValidationEvent);
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }
}

public class WindowsUser
{
    public string Name { get; set; }
    public string Password { get; set; }

    /// <summary>
    ///  Small class to save actual user credentials
    /// </summary>
    public WindowsUser()
    {
    }
}
