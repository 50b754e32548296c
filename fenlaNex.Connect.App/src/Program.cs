using fenlaNex.Connect.App.Forms;
using fenlaNex.Connect.App.Logging;
using log4net;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Telvenor.Core.Logging;
using Telvenor.Core.Logging.Log4net;

namespace fenlaNex.Connect.App
{
    public static class Program
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Program));

        [STAThread]
        public static void Main(string[] args)
        {
            // The program's folder, where the plugins (fenlaNex.Connect.*.dll) lie; plugins resolve
            // relative paths against it.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // The update download folder (UpdateHelper) lies under %ProgramData%, which Mono does not set.
            Environment.SetEnvironmentVariable("ProgramData", Environment.GetEnvironmentVariable("ProgramData") ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            // The log4net section of fenlaNex.Connect.App.exe.config.
            XmlConfigurator.Configure();
            LoggingFactory.Init(new Log4netLoggingWrapper());
            Trace.Listeners.Add(new Log4NetTraceListener());
            Log.Info($"{AssemblyAttributeProvider.Title} startet in {Environment.CurrentDirectory}");

            PluginInvoker invoker = new PluginInvoker();

            // Data given as /data=… goes to the instance already running; this one then ends.
            if (fenlaNex.Connect.Command.BL.Import.ImportPlugin.IsDataCommandLineGiven(args)
                && fenlaNex.Connect.Command.Windows.Import.ImportPlugin.TrySendCommandLineDataArgumentsToRunningProcess(args, invoker))
            {
                return;
            }

            AppData.Load();
            ApplyLogLevel();
            invoker.ApplyProxySettings();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow(invoker));
        }

        /// <summary>Sets the root level of log4net to the LogLevel setting, if one is set.</summary>
        public static void ApplyLogLevel()
        {
            if (AppData.LogLevel != null && LogLevels.Levels.TryGetValue(AppData.LogLevel, out Level level))
            {
                Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
                hierarchy.Root.Level = level;
                hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
            }
        }
    }
}
