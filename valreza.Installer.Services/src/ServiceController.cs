/*
 * Installs, starts and uninstalls a fixed list of Windows services through the .NET
 * ServiceInstaller classes. Each public method first rebuilds the static _serviceList with
 * ComposeServiceList. The Install overloads also rebuild the static _params string with
 * ComposeParams, which StartService appends to every executable path, so ComposeParams must run
 * before StartService. Both overloads skip services that ServiceExists reports as present and
 * differ only in the account given to the ServiceProcessInstaller. A failure for one service is
 * logged and the loop moves on; the public methods catch and log instead of throwing.
 */
using valreza.Installer.Logging;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace valreza.Installer.Services
{
    public static class ServiceController
    {
        /// <summary>
        /// The logging
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("ServiceController");

        /// <summary>
        /// The parameters
        /// </summary>
        private static string _params;

        /// <summary>
        /// The service list
        /// </summary>
        private static List<ValrezaService> _serviceList;

        /// <summary>
        /// Fills the service list.
        /// </summary>
        private static void ComposeServiceList()
        {
            // Names must be unique because each one identifies its service; executables may
            // repeat, as the two Statistic entries share one file and differ only in their names.
            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Supervisor",
                Path = @"valreza.Workflow.Services.Supervisor.Host.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Observation",
                Path = @"valreza.Workflow.Services.Observation.Host.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Input",
                Path = @"valreza.Workflow.Services.Station.Input.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-OCR1",
                Path = @"valreza.Workflow.Services.Station.Ocr.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Erkennung1",
                Path = @"valreza.Workflow.Services.Station.Recognition.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Statistic1",
                Path = @"valreza.Workflow.Services.Statistic.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Statistic2",
                Path = @"valreza.Workflow.Services.Statistic.exe"
            });

            _serviceList.Add(new ValrezaService
            {
                Name = "VALREZA-Export",
                Path = @"valreza.Workflow.Services.Station.Export.exe "
            });

            _serviceList.Add(new ValrezaService
            {
                Name = @"VALREZA-ServiceGuard",
                Path = @"valreza.ServiceGuard.exe"
            });
        }

        /// <summary>
        /// Installs and starts the services that are not installed yet, running as Local System.
        /// </summary>
        /// <param name="installPath">The install path.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="dbServer">The database server.</param>
        /// <param name="dbDatabase">The database database.</param>
        /// <param name="dbUser">The database user.</param>
        /// <param name="dbUserPassword">The database user password.</param>
        /// <param name="dbPort">The database port.</param>
        /// <param name="dbWf">The database wf.</param>
        public static void Install(string installPath, IProgress<int> progress, string dbServer, string dbDatabase, string dbUser, string dbUserPassword, string dbPort, string dbWf)
        {
            try
            {
                // A new list on each call, since ComposeServiceList only appends; reusing the old
                // list would duplicate every entry.
                _serviceList = new List<ValrezaService>();
                ComposeServiceList();

                ComposeParams(dbServer, dbDatabase, dbUser, dbUserPassword, dbPort, dbWf);

                int installedServices = 0;
                foreach (var service in _serviceList)
                {
                    try
                    {
                        // Services already present are left as they are, neither reinstalled nor
                        // restarted, and do not count toward progress; if ServiceExists itself
                        // fails it returns false and installation is attempted.
                        if (ServiceExists(service.Name))
                        {
                            continue;
                        }

                        LoggingInstaller.LogDebug("Starting: " + service.Name, null);
                        // Runs the services as Local System; StartService makes this installer the
                        // parent of the ServiceInstaller, which takes its account from it.
                        var serviceProcessInstaller = new ServiceProcessInstaller
                        {
                            Account = ServiceAccount.LocalSystem
                        };

                        StartService(installPath, service, serviceProcessInstaller);

                        // Increments, then reports the new total, so progress counts services
                        // installed and started in this call: with 3 of 9 present and the rest
                        // succeeding, it reports 1 through 6. A null progress throws here after
                        // the service has already started, and that is logged as an error.
                        progress.Report(installedServices = installedServices + 1);
                    }
                    catch (Exception exception)
                    {
                        // A failed service is logged and the loop continues with the next one.
                        LoggingInstaller.LogError(exception, Log);
                    }
                }
                Thread.Sleep(500);
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }
        }

        public static void Install(string installPath, IProgress<int> progress, string dbServer, string dbDatabase, string dbUser, string dbUserPassword, string dbPort, string dbWf, string serviceUserName, string serviceUserPassword)
        {
            try
            {
                _serviceList = new List<ValrezaService>();
                ComposeServiceList();

                ComposeParams(dbServer, dbDatabase, dbUser, dbUserPassword, dbPort, dbWf);

                int installedServices = 0;
                foreach (var service in _serviceList)
                {
                    try
                    {
                        if (ServiceExists(service.Name))
                        {
                            continue;
                        }

                        LoggingInstaller.LogDebug("Starting: " + service.Name, null);
                        // Same as the first overload, except that the services run under the given
                        // user account, whose credentials are handed to the process installer
                        // unchanged.
                        var serviceProcessInstaller = new ServiceProcessInstaller
                        {
                            Account = ServiceAccount.User,
                            Username = serviceUserName,
                            Password = serviceUserPassword
                        };

                        StartService(installPath, service, serviceProcessInstaller);

                        progress.Report(installedServices = installedServices + 1);
                    }
                    catch (Exception exception)
                    {
                        LoggingInstaller.LogError(exception, Log);
                    }
                }
                Thread.Sleep(500);
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <param name="installPath">The install path.</param>
        /// <param name="service">The service.</param>
        /// <param name="serviceProcessInstaller">The service process installer.</param>
        private static void StartService(string installPath, ValrezaService service, ServiceProcessInstaller serviceProcessInstaller)
        {
            try
            {
                var serviceInstaller = new ServiceInstaller();
                // The command line is the executable path followed by the parameters, for example
                // "C:\app\valreza.Workflow.Services.Statistic.exe" /DB="..." /Port=5432 /WF=...
                // The path is quoted, so a path with spaces stays one executable path.
                string path = "/assemblypath=\"" + Path.Combine(installPath, service.Path) + "\" " + _params;
                // InstallContext parses /key=value arguments into Context.Parameters, where
                // ServiceInstaller reads assemblypath as the service's command line.
                string[] allParams = { path };

                LoggingInstaller.LogDebug("Servicepath: " + Path.Combine(installPath, service.Path), null);

                var context = new InstallContext("", allParams);
                serviceInstaller.Context = context;
                serviceInstaller.DisplayName = service.Name;
                serviceInstaller.Description = service.Name;
                serviceInstaller.ServiceName = service.Name;
                serviceInstaller.StartType = ServiceStartMode.Automatic;
                // The account for the new service is read from this parent
                // ServiceProcessInstaller.
                serviceInstaller.Parent = serviceProcessInstaller;

                var savedState = new System.Collections.Specialized.ListDictionary();

                serviceInstaller.Install(savedState);

                using (var serviceController = new System.ServiceProcess.ServiceController(service.Name))
                {
                    // Install and start are separate steps; a failure in either is logged and
                    // thrown on, so the caller does not count the service as done.
                    serviceController.Start();
                }
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
                // The same exception is logged a second time by the catch in the Install loop.
                throw;
            }
        }

        /// <summary>
        /// Uninstalls this instance.
        /// </summary>
        public static void Uninstall()
        {
            try
            {
                // Rebuilt for the same reason as in Install: ComposeServiceList only appends.
                _serviceList = new List<ValrezaService>();
                ComposeServiceList();
                // ServiceGuard is already in the list from ComposeServiceList; the second entry is
                // skipped once the first has removed the service.
                _serviceList.Add(new ValrezaService
                {
                    Name = @"VALREZA-ServiceGuard",
                    Path = @"valreza.ServiceGuard.exe"
                });

                foreach (ValrezaService service in _serviceList)
                {
                    try
                    {
                        // Absent services are skipped; if ServiceExists fails it returns false, so
                        // that service is skipped rather than removed.
                        if (!ServiceExists(service.Name))
                        {
                            continue;
                        }

                        LoggingInstaller.LogInfo(@"Uninstall " + service.Name, null);

                        var serviceInstaller = new ServiceInstaller();
                        var context = new InstallContext("<<log file path>>", null);
                        serviceInstaller.Context = context;
                        // Only the name is set because the service is identified by name alone;
                        // the null saved state means no state recorded at install time is used.
                        serviceInstaller.ServiceName = service.Name;

                        serviceInstaller.Uninstall(null);
                    }
                    catch (Exception exception)
                    {
                        LoggingInstaller.LogError(exception, Log);
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Composes the parameters every service gets on its command line.
        /// </summary>
        /// <param name="dbServer">The database server.</param>
        /// <param name="dbDatabase">The database database.</param>
        /// <param name="dbUser">The database user.</param>
        /// <param name="dbUserPassword">The database user password.</param>
        /// <param name="dbPort">The database port.</param>
        /// <param name="dbWf">The database wf.</param>
        private static void ComposeParams(string dbServer, string dbDatabase, string dbUser, string dbUserPassword, string dbPort, string dbWf)
        {
            try
            {
                // Example: server srv, database db, user u, password p, port 5432 and wf 1 give
                // /DB="Data Source=srv;Initial Catalog=db;Persist Security Info=True;User
                // Id=u;Password=p" /Port=5432 /WF=1.
                string dataSource = "Data Source=" + dbServer + ";Initial Catalog=" + dbDatabase;
                string auth = "User Id=" + dbUser + ";Password=" + dbUserPassword;
                // Values are inserted without escaping; a value containing a double quote ends the
                // quoted /DB argument at that point.
                string ado = "/DB=\"" + dataSource + ";Persist Security Info=True;" + auth + "\"";
                _params = ado + " /Port=" + dbPort + " /WF=" + dbWf;
            }
            catch (Exception exception)
            {
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Tells whether a service of that name is installed.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns></returns>
        private static bool ServiceExists(string serviceName)
        {
            try
            {
                var services = System.ServiceProcess.ServiceController.GetServices();
                try
                {
                    // Ordinal, case-sensitive comparison against the ServiceName of each installed
                    // service.
                    return services.Any(serviceController => serviceController.ServiceName.Equals(serviceName));
                }
                finally
                {
                    // Every ServiceController returned by GetServices is disposed, also when Any
                    // returns early or throws.
                    foreach (var serviceController in services) serviceController.Dispose();
                }
            }
            catch (Exception exception)
            {
                // Any failure, for example in GetServices, is logged and the method falls through
                // to false, so callers treat the service as not installed.
                LoggingInstaller.LogError(exception, Log);
            }

            return false;
        }
    }
}
