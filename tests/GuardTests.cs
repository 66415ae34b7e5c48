/*
 * Drives the page guards rule by rule and checks when they let the user move on. Each page guard
 * owns named rules; a test feeds values into the rules' CheckValidation and then reads
 * UcProgressAllowed on that page guard, or ProgressAllowed on GuardCore, whose result follows the
 * page guards it holds. The Windows account and SQL checks report completion through
 * OnCheckValidation, so those tests wait on a ManualResetEventSlim before asserting. Environment
 * variables set by a test are cleared in finally blocks.
 */
using System;
using System.IO;
using System.Threading;
using valreza.Installer.Interfaces.Enums;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.ProgressGuard;
using valreza.Installer.ProgressGuard.GuardHelperObject;
using valreza.Installer.ProgressGuard.GuardRules;
using valreza.Installer.ProgressGuard.Sql;
using valreza.Installer.ProgressGuard.UserControls.UcInstallationTarget;
using valreza.Installer.ProgressGuard.UserControls.UcProductSelection;
using valreza.Installer.ProgressGuard.UserControls.UcSql;
using valreza.Installer.ProgressGuard.WindowsUser;
using Xunit;

namespace valreza.Installer.Tests
{
    public class GuardTests
    {
        /// <summary>
        /// The temp folder exists on every machine, so it serves as a path on a drive that exists.
        /// </summary>
        private static readonly string ExistingPath = Path.GetTempPath();

        /// <summary>
        /// Feeds each rule of the installation-target guard once, the external-download and
        /// service-account flags before the path, drive and account fields; account and password
        /// default to empty.
        /// </summary>
        private static GuardUcInstallationTarget Target(string path, string client, bool serviceAccount, bool external, string account = "", string password = "")
        {
            var guard = new GuardUcInstallationTarget();
            guard.GuardExternalDownload.CheckValidation(external);
            guard.GuardWinUserServiceDomainUser.CheckValidation(serviceAccount);
            guard.GuardInstallPath.CheckValidation(path);
            guard.GuardDriveExists.CheckValidation(path);
            guard.GuardWinUserNameFormat.CheckValidation(account);
            guard.GuardWinUserPassword.CheckValidation(password);
            guard.GuardClientName.CheckValidation(client);
            return guard;
        }

        [Fact]
        public void InstallationTargetNeedsPathClientAndDriveAndTheAccountOnlyWhenTicked()
        {
            // Path, client name and an existing drive suffice when no service account is ticked; a
            // client name of only a space counts as missing.
            Assert.True(Target(ExistingPath, "Demo1", false, false).UcProgressAllowed);
            Assert.False(Target("", "Demo1", false, false).UcProgressAllowed);
            Assert.False(Target(ExistingPath, " ", false, false).UcProgressAllowed);
            // Q: is taken as a drive this machine lacks, which blocks progress; with external
            // download ticked the missing drive no longer blocks.
            Assert.False(Target("Q:\\VALREZA", "Demo1", false, false).UcProgressAllowed);
            Assert.True(Target("Q:\\VALREZA", "Demo1", false, true).UcProgressAllowed);

            // With the service account ticked, a name without a domain or machine prefix blocks,
            // and so does an empty password.
            Assert.False(Target(ExistingPath, "Demo1", true, false, "svcuser", "pw").UcProgressAllowed);
            Assert.False(Target(ExistingPath, "Demo1", true, false, "vm\\svcuser", "").UcProgressAllowed);
            Assert.True(Target(ExistingPath, "Demo1", true, false, "vm\\svcuser", "pw").UcProgressAllowed);
        }

        [Fact]
        public void WindowsAccountIsCheckedAgainstTheAccountFile()
        {
            using (var dir = new TempWorkingDirectory())
            {
                var accounts = Path.Combine(dir.Path, "accounts.txt");
                // Each line holds name, password and state separated by colons; one account is
                // enabled, one disabled.
                File.WriteAllLines(accounts, new[] { "svcuser:Geheim1:enabled", "old:Alt1:disabled" });
                // The rule is pointed at this file through VALREZA_ACCOUNTS_FILE, which the
                // finally block clears again.
                Environment.SetEnvironmentVariable("VALREZA_ACCOUNTS_FILE", accounts);
                try
                {
                    var guard = new GuardWindowsUser();
                    var rule = guard.GuardWindowsUserCheckExists;
                    // SwitchProgressAllowed is wired to the rule by hand here, so the guard's
                    // UcProgressAllowed follows each finished check.
                    rule.OnCheckValidation += guard.SwitchProgressAllowed;

                    // Adds a one-shot handler, runs the check and waits up to 10 seconds for
                    // OnCheckValidation, then removes the handler so handlers do not pile up
                    // across calls.
                    void Check(string name, string password)
                    {
                        var done = new ManualResetEventSlim();
                        EventHandler handler = (s, e) => done.Set();
                        rule.OnCheckValidation += handler;
                        rule.CheckValidation(new WindowsUser { Name = name, Password = password });
                        Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                        rule.OnCheckValidation -= handler;
                    }

                    // Local accounts are given with the machine name as prefix.
                    Check(Environment.MachineName + "\\svcuser", "Geheim1");
                    Assert.True(guard.UcProgressAllowed);
                    Assert.True(rule.IsAccountExist && rule.IsPasswordCorrect);

                    // A wrong password keeps IsAccountExist true and changes only the password
                    // status and the guard's result.
                    Check(Environment.MachineName + "\\svcuser", "falsch");
                    Assert.False(guard.UcProgressAllowed);
                    Assert.True(rule.IsAccountExist);
                    Assert.Equal("Kennwort ist nicht korrekt", rule.StatusPassword);

                    Check(Environment.MachineName + "\\fehlt", "Geheim1");
                    Assert.False(rule.IsAccountExist);
                    Assert.Equal("Windows Konto existiert nicht", rule.StatusAccount);

                    // a domain account is looked up in its domain, which this machine cannot reach
                    Check("OTHERDOMAIN\\svcuser", "Geheim1");
                    Assert.False(rule.IsAccountExist);
                    Assert.Equal("Fehler beim Überprüfen, ob der Windows Account exisitiert", rule.StatusAccount);

                    // The disabled account blocks progress even with its correct password.
                    Check(Environment.MachineName + "\\old", "Alt1");
                    Assert.False(guard.UcProgressAllowed);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VALREZA_ACCOUNTS_FILE", null);
                }
            }
        }

        [Fact]
        public void ProductAndSqlPagesNeedTheirFields()
        {
            var product = new GuardUcProductSelection();
            // The version rule alone is not enough; the partner database rule must pass as well.
            product.ValidationVersion.CheckValidation(true);
            Assert.False(product.UcProgressAllowed);
            product.ValidationPartnerDatenbank.CheckValidation(true);
            Assert.True(product.UcProgressAllowed);

            var sql = new GuardUcSql();
            sql.GuardSqlServer.CheckValidation("(local)");
            // With the auth-mode rule false, a password of only a space blocks; switching that
            // rule to true lifts the password requirement, and false with a real password passes
            // as well.
            sql.GuardSqlAdminSqlAuthMode.CheckValidation(false);
            sql.GuardSqlAdminLoginName.CheckValidation("sa");
            sql.GuardSqlAdminLoginPassword.CheckValidation(" ");
            Assert.False(sql.UcProgressAllowed);
            sql.GuardSqlAdminSqlAuthMode.CheckValidation(true);
            Assert.True(sql.UcProgressAllowed);
            sql.GuardSqlAdminSqlAuthMode.CheckValidation(false);
            sql.GuardSqlAdminLoginPassword.CheckValidation("pw");
            Assert.True(sql.UcProgressAllowed);
            // An empty server name blocks whatever the login rules say.
            sql.GuardSqlServer.CheckValidation("");
            Assert.False(sql.UcProgressAllowed);
        }

        [Fact]
        public void PageGuardsWithTwoRulesPassTheirCombinedResultToTheCore()
        {
            var core = new GuardCore();
            // The product page guard has two rules, and one false is enough to keep the core
            // blocked.
            core.GuardUcProductSelection.ValidationPartnerDatenbank.CheckValidation(false);
            core.GuardUcProductSelection.ValidationVersion.CheckValidation(true);
            Assert.False(core.ProgressAllowed);

            // The restore page also needs its SQL user rule before the core allows progress.
            core.GuardUcRestoreDatabase.ValidationRestoreDatabase.CheckValidation(true);
            Assert.False(core.ProgressAllowed);
            core.GuardUcRestoreDatabase.ValidationCreateSqlUser.CheckValidation(true);
            Assert.True(core.ProgressAllowed);

            // Setting one rule of another page guard to true turns the core back to blocked; the
            // test expects that page guard's combined result, not the single rule, to reach the
            // core.
            core.GuardUcCaptureThisUpdater.ValidationCaptureThisUpdated.CheckValidation(true);
            Assert.False(core.ProgressAllowed);
        }

        [Fact]
        public void SqlCheckAnswersHandlersAddedThroughTheRuleInterface()
        {
            // The rule is used through IGuardRules, so the handler is added through the
            // interface's event; the test checks that it is still raised.
            IGuardRules rule = new GuardSql().GuardCheckSqlConnectionAndAdminLogin;
            var done = new ManualResetEventSlim();
            rule.OnCheckValidation += (s, e) => done.Set();
            var core = new SqlCore.SqlCore();
            // The check runs against SqlStandIn.Server with the sa login, and up to 30 seconds are
            // allowed for it.
            core.SetSqlInstanceAndAdminLogin(SqlStandIn.Server, false, "sa", SqlStandIn.SaPassword);
            rule.CheckValidation(core);
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.True(rule.RuleIsValid);
        }

        [Fact]
        public void DownloadCheckComparesTheFileSize()
        {
            using (var dir = new TempWorkingDirectory())
            {
                File.WriteAllBytes(Path.Combine(dir.Path, "paket.zip"), new byte[10]);
                var rule = new GuardStringLongRules();
                // For the 10-byte file an expected size of 10 passes and 0 passes, 11 fails, and a
                // missing file fails even with -1.
                Assert.True(rule.CheckDownloadFinished(dir.Path, "paket.zip", 10));
                Assert.True(rule.CheckDownloadFinished(dir.Path, "paket.zip", 0));
                Assert.False(rule.CheckDownloadFinished(dir.Path, "paket.zip", 11));
                Assert.False(rule.CheckDownloadFinished(dir.Path, "fehlt.zip", -1));

                // The same check through CheckValidation takes a DictionaryStringLong holding
                // folder, file name and size.
                rule.CheckValidation(new DictionaryStringLong { DestinationPath = dir.Path, FileName = "paket.zip", Size = 10 });
                Assert.True(rule.RuleIsValid);
            }
        }

        [Fact]
        public void EveryStateMainSetsKeepsNextAllowedAndAPageGuardStillSetsIt()
        {
            // Only the product and installation-target rules are made valid before the step loop.
            var core = new GuardCore();
            core.GuardUcProductSelection.ValidationVersion.CheckValidation(true);
            core.GuardUcProductSelection.ValidationPartnerDatenbank.CheckValidation(true);
            core.GuardUcInstallationTarget.GuardInstallPath.CheckValidation(ExistingPath);
            core.GuardUcInstallationTarget.GuardDriveExists.CheckValidation(ExistingPath);
            core.GuardUcInstallationTarget.GuardClientName.CheckValidation("Demo1");

            // Each step from software selection to finish is set in turn, and the core must stay
            // allowed after every one of them.
            foreach (var step in new[]
                     {
                         EnumStep.SoftwareSelection, EnumStep.InstallationTarget, EnumStep.SqlConnection, EnumStep.Download,
                         EnumStep.Extract, EnumStep.WindowsTask, EnumStep.RestoreDatabase, EnumStep.WaitForRestoreDatabase,
                         EnumStep.ManuelleInstallation, EnumStep.CaptureThisDienste, EnumStep.Finish
                     })
            {
                core.SetCurrentTabStatus(step);
                Assert.True(core.ProgressAllowed, step.ToString());
            }

            // A page rule checked after the steps still changes the core's result: an empty SQL
            // server blocks it.
            core.GuardUcSql.GuardSqlServer.CheckValidation("");
            Assert.False(core.ProgressAllowed);
        }
    }
}
