/*
 * Collects one guard per installer page plus an SQL guard and a Windows-user guard, and subscribes
 * its own handlers to their OnProgressAllowed events. It turns their validation events into a
 * single ProgressAllowed flag and republishes that flag through SendProgressAllowed. Every page
 * guard feeds the same SetProgressAllowed handler, so the flag reflects whichever guard raised an
 * event last, not necessarily the page on screen. SetCurrentTabStatus lets the caller pull a
 * stored page state back in when the step changes, for Start and Target. GuardSql events also pass
 * through SetSqlStatus, which forwards only GuardValidationSqlServiceEvent instances as
 * SendSqlStatus.
 */
using System;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Sql;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisDienste;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisLizenz;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcCaptureThisUpdater;
using valreza.Installer.ProgressGuard.UserControls.ManuelleInstallation.UcNuance;
using valreza.Installer.ProgressGuard.UserControls.UcDownload;
using valreza.Installer.ProgressGuard.UserControls.UcExtract;
using valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget;
using valreza.Installer.ProgressGuard.UserControls.UcProductSelection;
using valreza.Installer.ProgressGuard.UserControls.UcRestoreDatabase;
using valreza.Installer.ProgressGuard.UserControls.UcSql;
using valreza.Installer.ProgressGuard.UserControls.UcWindowsTask;
using valreza.Installer.ProgressGuard.WindowsUser;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.ProgressGuard.Events;
using valreza.Installer.ProgressGuard.UserControls.UcFinish;
using log4net;

namespace valreza.Installer.ProgressGuard;

/// <summary>
/// The core of all guards
/// 
/// </summary>
public class GuardCore
{
    /// <summary>
    /// Set by SetCurrentTabStatus and read only by that method's switch; no other method here uses
    /// it.
    /// </summary>
    private EnumStep _currentStep;

    private static readonly ILog Log = LogManager.GetLogger(nameof(GuardUcProductSelection));

    /// <summary>
    /// These guard fields are public and stay null if the constructor fails before reaching them.
    /// </summary>
    public GuardUcInstallationTarget GuardUcInstallationTarget;
    public GuardUcProductSelection GuardUcProductSelection;
    public GuardUcSql GuardUcSql;
    public GuardUcDownload GuardUcDownload;
    public GuardUcExtract GuardUcExtract;
    public GuardUcWindowsTask GuardUcWindowsTask;
    public GuardUcRestoreDatabase GuardUcRestoreDatabase;
    public GuardUcCaptureThisUpdater GuardUcCaptureThisUpdater;
    public GuardUcCaptureThisLizenz GuardUcCaptureThisLizenz;
    public GuardUcNuance GuardUcNuance;
    public GuardUcCaptureThisDienste GuardUcCaptureThisDienste;
    public GuardUcFinish GuardUcFinish;
    


    public GuardSql GuardSql;
    public GuardWindowsUser GuardWindowsUser;


    /// <summary>
    /// Starts false, and the private setter means only SetProgressAllowed and SetCurrentTabStatus
    /// change it.
    /// </summary>
    public bool ProgressAllowed { get; private set; }

    /// <summary>
    /// Events
    /// </summary>        

    public event EventHandler<bool> SendProgressAllowed;
    /// <summary>
    /// Raised only from SetSqlStatus, with the GuardValidationSqlServiceEvent passed on unchanged
    /// as the argument.
    /// </summary>
    public event EventHandler<EventArgs> SendSqlStatus;

    /// <summary>
    /// Initializes a new instance of the <see cref="GuardCore"/> class.
    /// 
    /// </summary>
    public GuardCore()
    {
        // A failure in any guard constructor is logged and the guards after it are left unset, so
        // the object can exist partly built.
        try
        {
            ProgressAllowed = false;

            /// UserControls
            GuardUcProductSelection = new GuardUcProductSelection();
            // All page guards share this handler, so each of their events overwrites
            // ProgressAllowed with that guard's verdict.
            GuardUcProductSelection.OnProgressAllowed += SetProgressAllowed;

            GuardUcInstallationTarget = new GuardUcInstallationTarget();
            GuardUcInstallationTarget.OnProgressAllowed += SetProgressAllowed;

            GuardUcSql = new GuardUcSql();
            GuardUcSql.OnProgressAllowed += SetProgressAllowed;

            GuardUcDownload = new GuardUcDownload();
            GuardUcDownload.OnProgressAllowed += SetProgressAllowed;

            GuardUcExtract = new GuardUcExtract();
            GuardUcExtract.OnProgressAllowed += SetProgressAllowed;

            GuardUcWindowsTask = new GuardUcWindowsTask();
            GuardUcWindowsTask.OnProgressAllowed += SetProgressAllowed;

            GuardUcRestoreDatabase = new GuardUcRestoreDatabase();
            GuardUcRestoreDatabase.OnProgressAllowed += SetProgressAllowed;

            /// Manuelle Installation
            GuardUcCaptureThisUpdater = new GuardUcCaptureThisUpdater();
            GuardUcCaptureThisUpdater.OnProgressAllowed += SetProgressAllowed;

            GuardUcCaptureThisLizenz = new GuardUcCaptureThisLizenz();
            GuardUcCaptureThisLizenz.OnProgressAllowed += SetProgressAllowed;

            GuardUcNuance = new GuardUcNuance();
            GuardUcNuance.OnProgressAllowed += SetProgressAllowed;

            GuardUcCaptureThisDienste = new GuardUcCaptureThisDienste();
            GuardUcCaptureThisDienste.OnProgressAllowed += SetProgressAllowed;

            GuardUcFinish = new GuardUcFinish();
            GuardUcFinish.OnProgressAllowed += SetProgressAllowed;

            GuardSql = new Sql.GuardSql();
            // GuardSql gets two handlers: this one runs first, then SetProgressAllowed added
            // below, because multicast handlers run in subscription order.
            GuardSql.OnProgressAllowed += SetSqlStatus;
            

            /// WindowUser
            GuardWindowsUser = new WindowsUser.GuardWindowsUser();
            // Second handler on GuardSql's event; it also updates ProgressAllowed from the SQL
            // service event's IsValid.
            GuardSql.OnProgressAllowed += SetProgressAllowed;
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }


    /// <summary>
    ///  Switch setting ProgressAllowed, depends on validation result
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SetProgressAllowed(object sender, EventArgs e)
    {
        try
        {
            // Type patterns never match null, so a null argument falls to default and disables
            // progress.
            switch (e)
            {
                case GuardValidationEvent guardValidationEvent:
                    ProgressAllowed = guardValidationEvent.IsValid;
                    break;
                case GuardValidationSqlServiceEvent guardValidationSqlServiceEvent:
                    ProgressAllowed = guardValidationSqlServiceEvent.IsValid;
                    break;
                // Any other EventArgs, for example a plain EventArgs.Empty, is treated as failed
                // validation.
                default:
                    ProgressAllowed = false;
                    break;
            }
            
            /// changing the progressAllowed will update the next button in main window
            SendProgressAllowed?.Invoke(this, ProgressAllowed);
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }

    /// <summary>
    /// Update Sql Status on MainWindow
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SetSqlStatus(object sender, EventArgs e)
    {
        try
        {
            // Exact type comparison: a subclass of GuardValidationSqlServiceEvent is dropped, and
            // a null argument throws and is logged by the catch.
            if (e.GetType() !=typeof(GuardValidationSqlServiceEvent)) return;

            SendSqlStatus?.Invoke(this, e);
        }
        catch (Exception ex)
        {
            LoggingInstaller.LogError(ex, Log);
        }
    }

    /// <summary>
    /// Set progressAllowed for the actual step
    /// </summary>
    /// <param name="inputStep"></param>
    public void SetCurrentTabStatus(EnumStep inputStep)
    {
        try
        {
            _currentStep = inputStep;

            // Only Start and Target reload the page guard's stored UcProgressAllowed and broadcast
            // it; every other listed step keeps the current ProgressAllowed and raises nothing.
            switch (_currentStep)
            {
                case EnumStep.Start:
                    // Example: if the product selection rules last set UcProgressAllowed true,
                    // returning to Start re-enables progress even when another page's guard fired
                    // false in the meantime.
                    ProgressAllowed = GuardUcProductSelection.UcProgressAllowed;
                    SendProgressAllowed?.Invoke(this, ProgressAllowed);
                    break;
                case EnumStep.Target:
                    ProgressAllowed = GuardUcInstallationTarget.UcProgressAllowed;
                    SendProgressAllowed?.Invoke(this, ProgressAllowed);
                    break;
                case EnumStep.WindowsTask:
                    
                    break;
                case EnumStep.Download:
                    break;
                case EnumStep.Extract:
                    break;
                case EnumStep.Buildings:
                    break;
                case EnumStep.Customers:
                    break;
                case EnumStep.Settings:
                    break;
                case EnumStep.AuftragsErfassung:
                    break;
                case EnumStep.Settlement:
                    break;
                case EnumStep.Lizenz:
                    break;
                case EnumStep.Updater:
                    break;
                case EnumStep.RestoreUpdLiz:
                    break;
                case EnumStep.Nuance:
                    break;
                case EnumStep.RestoreUpdDienste:
                    break;
                case EnumStep.Users:
                    break;
                case EnumStep.Finish:
                    break;
                // Reached only for values outside the listed steps; the flag is cleared but no
                // SendProgressAllowed event is raised.
                default:
                    ProgressAllowed = false;
                    break;
            }
        }
        catch (Exception e)
        {
            LoggingInstaller.LogError(e, Log);
        }
    }

    
}
