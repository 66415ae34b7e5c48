using log4net;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace valreza.Installer.Services
{
    /// <summary>
    /// Installer component that registers one Windows service; the constructor builds its child
    /// installers, so the properties must be final before construction ends.
    /// </summary>
    [RunInstaller(true)]
    public class MyServiceInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Name of Service
        /// </summary>
        public string ServiceName { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Display Name of Service
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Start Type. Manual, Auto or disabled
        /// </summary>
        public ServiceStartMode StartMode { get; set; }

        /// <summary>
        /// Account Name like Local Service, Network Service or System
        /// </summary>
        public ServiceAccount Account { get; set; }

        public MyServiceInstaller(string serviceName, string description, string displayName, ServiceStartMode startMode, ServiceAccount account)
        {
            ServiceName = serviceName;
            Description = description;
            DisplayName = displayName;
            StartMode = startMode;
            Account = account;
            // The child installers are built here, so changing a property after construction does
            // not reach them.
            CreateInstallers();
        }

        /// <summary>
        /// The means through which the service is installed.
        /// </summary>
        private void CreateInstallers()
        {
            // The process installer supplies the account; the service installer supplies name,
            // display name, description and start type.
            var serviceProcessInstaller = new ServiceProcessInstaller
            {
                Account = Account
            };

            var serviceInstaller = new ServiceInstaller
            {
                DisplayName = DisplayName,
                StartType = StartMode,
                Description = Description,
                ServiceName = ServiceName
            };

            Installers.Add(serviceProcessInstaller);
            Installers.Add(serviceInstaller);
        }

        /// <summary>
        /// Service gets started after installation is completed.
        /// </summary>
        /// <param name="savedState"></param>
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);

            // Start failures are thrown on, so a service that will not start fails the commit.
            using (var controller = new System.ServiceProcess.ServiceController(ServiceName))
            {
                controller.Start();
            }
        }
    }
}
