using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace valreza.Installer.Logging
{
    /// <summary>
    /// Central logging of the installer. log4net is configured once, on first use, to write into
    /// "log" under the working directory (the folder Main opens on a double-click of the logo).
    /// Every method is safe from any thread and never throws, because it runs inside catch blocks.
    /// </summary>
    public static class LoggingInstaller
    {
        private static readonly ILog DefaultLog;

        static LoggingInstaller()
        {
            try
            {
                if (!LogManager.GetRepository().Configured)
                {
                    var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                    layout.ActivateOptions();
                    var appender = new RollingFileAppender
                    {
                        File = Path.Combine(Directory.GetCurrentDirectory(), "log", "installer.log"),
                        AppendToFile = true,
                        RollingStyle = RollingFileAppender.RollingMode.Date,
                        DatePattern = "yyyyMMdd",
                        LockingModel = new FileAppender.MinimalLock(),
                        Layout = layout
                    };
                    appender.ActivateOptions();
                    BasicConfigurator.Configure(appender);
                }
            }
            catch (Exception)
            {
                // Without a log file the installer still runs.
            }
            DefaultLog = LogManager.GetLogger("Installer");
        }

        public static void LogError(this Exception exception, ILog log = null)
        {
            try
            {
                (log ?? DefaultLog).Error(exception?.Message, exception);
            }
            catch (Exception)
            {
            }
        }

        public static void LogError(string message, ILog log = null)
        {
            try
            {
                (log ?? DefaultLog).Error(message);
            }
            catch (Exception)
            {
            }
        }

        public static void LogDebug(string message, ILog log = null)
        {
            try
            {
                (log ?? DefaultLog).Debug(message);
            }
            catch (Exception)
            {
            }
        }

        public static void LogInfo(string message, ILog log = null)
        {
            try
            {
                (log ?? DefaultLog).Info(message);
            }
            catch (Exception)
            {
            }
        }
    }
}
