/*
 * The main window and the tray icon share one menu, which is rebuilt from AppData every time it
 * opens. When the window is first shown it checks the stored licence: a valid one starts the
 * plugin host and the update check, a missing one opens the licence id dialog, and an invalid one
 * leaves the program without plugins. Choosing a plugin or changing settings writes AppData, saves
 * it and refreshes the status text. The update check runs on a thread pool thread, and a WinForms
 * timer shows the update window again. Closing the window stops the timer, shuts down the host and
 * removes the tray icon.
 */
using fenlaNex.Connect.App.Configuration;
using fenlaNex.Connect.App.Licensing;
using fenlaNex.Connect.App.Update;
using fenlaNex.Connect.Core;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zenlabex.Client.License.Errors;
using Zenlabex.Core;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// The main window with the same menu as the tray icon: choice of plugins, their configure dialogs
    /// and menu items, the settings, the licence and Exit. Closing the window ends the program.
    /// </summary>
    public class MainWindow : Form
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(MainWindow));

        private readonly PluginHost host;
        /// <summary>
        /// One instance serves loading the licence, activating a new one and the update downloader.
        /// </summary>
        private readonly ConnectLicenseManager licenseManager = new ConnectLicenseManager();
        private readonly NotifyIcon notifyIcon;
        private readonly Label status = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so ShowUpdateWindow can open its dialog
        /// straight from Tick.
        /// </summary>
        private readonly System.Windows.Forms.Timer updateWindowTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Stays null until CheckForUpdate runs; the timer only starts after ShowUpdateWindow has
        /// used it once.
        /// </summary>
        private UpdateDownloader updateDownloader;

        public MainWindow(PluginInvoker invoker)
        {
            Text = AssemblyAttributeProvider.Title;
            Icon = SystemIcons.Application;
            Size = new Size(560, 320);

            ToolStripMenuItem menu = new ToolStripMenuItem("Menü");
            // Rebuilt on each opening so the check marks and enabled states reflect the current
            // AppData and licence.
            menu.DropDownOpening += (sender, e) => FillMenu(menu.DropDownItems);
            MenuStrip menuStrip = new MenuStrip();
            menuStrip.Items.Add(menu);
            // The Fill label is added before the menu strip so that docking lays out the strip
            // first and the label takes only the space below it.
            Controls.Add(status);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            // This first fill runs before host is assigned, which is why FillMenu reads host with
            // ?. further down.
            FillMenu(menu.DropDownItems);

            notifyIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = Text, ContextMenuStrip = new ContextMenuStrip(), Visible = true };
            notifyIcon.ContextMenuStrip.Opening += (sender, e) =>
            {
                FillMenu(notifyIcon.ContextMenuStrip.Items);
                // A context menu strip without items raises Opening with Cancel already set, so it
                // is cleared after filling or the first right-click would show nothing.
                e.Cancel = false;
            };
            notifyIcon.DoubleClick += (sender, e) => Activate();

            // The invoker gets the window for main-thread calls and the tray icon before the host
            // is created with it.
            invoker.MainThread = this;
            invoker.NotifyIcon = notifyIcon;
            host = new PluginHost(invoker, new ExtendInsuranceDataRequester(invoker));
            updateWindowTimer.Tick += (sender, e) => ShowUpdateWindow();
        }

        /// <summary>The licence server that a licence id is sent to (appSettings "LicenseServerUri").</summary>
        private static Uri LicenseServerUri => new Uri(ConfigurationManager.AppSettings["LicenseServerUri"] ?? "http://127.0.0.1:5731/");

        /// <summary>
        /// Runs the licence check after the window is visible, so the dialogs have an owner. A
        /// missing licence file leads to the id dialog, and any other failure from the check or the
        /// load only shows a warning. The host is started only when a licence was loaded here.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            License license = null;
            try
            {
                licenseManager.AssertValidLicense();
                license = licenseManager.LoadLicense();
            }
            catch (LicenseFileNotFoundException)
            {
                Log.Info("Keine Lizenzdatei vorhanden");
                // A successful activation inside AskForLicenseId goes through
                // host.ActivateLicense, so license stays null and Start below is skipped.
                AskForLicenseId();
            }
            catch (Exception ex)
            {
                Log.Warn("Die gespeicherte Lizenz ist ungültig", ex);
                MessageBox.Show(this, $"Die gespeicherte Lizenz ist ungültig: {ex.Message}\nEs werden keine Plugins geladen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (license != null)
            {
                host.Start(license);
                CheckForUpdate();
            }

            UpdateStatus();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Log.Info("Programm wird beendet");
            // The timer goes first so that no tick can open the update window while the host shuts
            // down.
            updateWindowTimer.Dispose();
            host.Shutdown();
            notifyIcon.Dispose();
            base.OnFormClosed(e);
        }

        private void AskForLicenseId()
        {
            using (LicenseIdForm form = new LicenseIdForm())
            {
                // Because of short-circuiting, ActivateLicense is called only after OK, and the
                // update check only follows when activation returned true.
                if (form.ShowDialog(this) == DialogResult.OK && host.ActivateLicense(licenseManager, LicenseServerUri, form.LicenseId))
                {
                    CheckForUpdate();
                }
            }

            UpdateStatus();
        }

        private void CheckForUpdate()
        {
            // Returns without a check when the startup check is off or the mode is Never; a new
            // downloader is created on each call that passes.
            if (!AppData.CheckForUpdateOnStartup || AppData.UpdateMode == UpdateMode.Never)
            {
                return;
            }

            updateDownloader = new UpdateDownloader(licenseManager, host.Invoker);
            // The event is raised from the worker, so the window is shown through the invoker on
            // the main thread.
            updateDownloader.ShowUpdateInformationWindow += (sender, e) => host.Invoker.InvokeOnMainThread(ShowUpdateWindow);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    // Any exception is caught and logged, since an unhandled exception on a thread
                    // pool thread would end the process.
                    updateDownloader.ProcessUpdateMode(AppData.UpdateMode);
                }
                catch (Exception ex)
                {
                    Log.Warn("Fehler bei der Suche nach Updates", ex);
                }
            });
        }

        /// <summary>Shows the update window, and again after the set interval until the program ends.</summary>
        private void ShowUpdateWindow()
        {
            // Stopped while the modal window is open, so no tick can open a second one.
            updateWindowTimer.Stop();
            using (UpdateWindow window = new UpdateWindow(updateDownloader.CurrentVersion, updateDownloader.AvailableVersion, Environment.ExpandEnvironmentVariables(AppData.UpdateDownloadFolder)))
            {
                window.ShowDialog(this);
            }

            // The interval is read anew each time, so a changed setting applies from the next
            // round; 60 minutes gives 3,600,000 ms, and 0 or a negative value becomes 1 minute.
            updateWindowTimer.Interval = Math.Max(1, AppData.UpdateModeInformationWindowIntervalMinutes) * 60000;
            updateWindowTimer.Start();
        }

        private void UpdateStatus()
        {
            License license = host.License;
            // Without a host licence only the hint text is shown; otherwise a missing import or
            // export plugin shows as blank, and a missing transform plugin shows as "(kein)".
            status.Text = license == null
                ? "Keine gültige Lizenz: es sind keine Plugins geladen.\n\nÜber „Menü › Lizenz eingeben…“ kann eine Lizenz angefordert werden."
                : $"Lizenz {license.Name} ({license.LicenseId}), gültig bis {license.ExpirationDate:d}\n\n" +
                  $"Import: {AppData.CurrentImportPlugin?.Name}\nTransform: {AppData.CurrentTransformPlugin?.Name ?? "(kein)"}\nExport: {AppData.CurrentExportPlugin?.Name}\n" +
                  $"Standalone: {string.Join(", ", AppData.CurrentStandalonePlugins.Select(x => x.Name))}";
            notifyIcon.Text = Text;
        }

        private void FillMenu(ToolStripItemCollection items)
        {
            // Both the menu bar and the tray menu are cleared and rebuilt completely on every
            // call.
            items.Clear();
            items.Add(ChoiceMenu("Import-Plugin", AppData.ImportPlugins, AppData.CurrentImportPlugin, ConfigurationKey.ImportPlugin, false));
            // Only the transform choice offers "(kein)"; import and export have no entry that
            // clears them.
            items.Add(ChoiceMenu("Transform-Plugin", AppData.TransformPlugins, AppData.CurrentTransformPlugin, ConfigurationKey.TransformPlugin, true));
            items.Add(ChoiceMenu("Export-Plugin", AppData.ExportPlugins, AppData.CurrentExportPlugin, ConfigurationKey.ExportPlugin, false));

            ToolStripMenuItem standalone = new ToolStripMenuItem("Standalone-Plugins");
            foreach (IPluginCommon plugin in AppData.StandalonePlugins)
            {
                bool current = AppData.CurrentStandalonePlugins.Contains(plugin);
                // Toggles membership: with A current, clicking B stores "A,B" as comma-joined full
                // type names, and clicking A stores an empty list.
                IEnumerable<IPluginCommon> chosen = current ? AppData.CurrentStandalonePlugins.Where(x => x != plugin) : AppData.CurrentStandalonePlugins.Concat(new[] { plugin });
                standalone.DropDownItems.Add(new ToolStripMenuItem(plugin.Name, null, (sender, e) => SelectPlugin(ConfigurationKey.StandalonePlugins, string.Join(",", chosen.Select(x => x.GetType().FullName)))) { Checked = current });
            }
            items.Add(standalone);

            ToolStripMenuItem configure = new ToolStripMenuItem("Plugin konfigurieren");
            // Every loaded plugin can be configured, not only the current ones.
            foreach (IPluginCommon plugin in AppData.AllPlugins)
            {
                configure.DropDownItems.Add(plugin.Name, null, (sender, e) => ConfigurePlugin(plugin));
            }
            items.Add(configure);

            items.Add(new ToolStripSeparator());
            foreach (IPluginCommon plugin in AppData.CurrentPlugins)
            {
                IEnumerable<PluginMenuItem> pluginItems;
                try
                {
                    // ToList runs the enumeration inside the try, so a NotSupportedException
                    // thrown while iterating also counts as "no menu".
                    pluginItems = plugin.GetMenuItems()?.ToList();
                }
                catch (NotSupportedException)
                {
                    continue;
                }

                // Null or empty item lists add no submenu for the plugin.
                if (pluginItems?.Any() == true)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(plugin.Name);
                    AddPluginMenuItems(item.DropDownItems, pluginItems);
                    items.Add(item);
                }
            }

            items.Add(new ToolStripSeparator());
            items.Add("Einstellungen…", null, (sender, e) => ShowSettings());
            // Enabled only while the host has no licence; host is still null on the constructor's
            // first fill.
            items.Add("Lizenz eingeben…", null, (sender, e) => AskForLicenseId()).Enabled = host?.License == null;
            items.Add("Beenden", null, (sender, e) => Close());
        }

        /// <summary>
        /// Items are checked by reference against the current plugin; a click stores the plugin's
        /// full type name under the given key, and "(kein)" stores an empty string.
        /// </summary>
        private ToolStripMenuItem ChoiceMenu<T>(string text, List<T> plugins, T current, string key, bool offerNone) where T : class, IPluginCommon
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            if (offerNone)
            {
                menu.DropDownItems.Add(new ToolStripMenuItem("(kein)", null, (sender, e) => SelectPlugin(key, string.Empty)) { Checked = current == null });
            }

            foreach (T plugin in plugins)
            {
                menu.DropDownItems.Add(new ToolStripMenuItem(plugin.Name, null, (sender, e) => SelectPlugin(key, plugin.GetType().FullName)) { Checked = plugin == current });
            }

            return menu;
        }

        /// <summary>
        /// Recurses into SubItems. A null entry becomes a separator, and IsEnabled is evaluated
        /// when the menu is built, that is on each opening.
        /// </summary>
        private static void AddPluginMenuItems(ToolStripItemCollection items, IEnumerable<PluginMenuItem> pluginItems)
        {
            foreach (PluginMenuItem pluginItem in pluginItems)
            {
                if (pluginItem == null)
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }

                ToolStripMenuItem item = new ToolStripMenuItem(pluginItem.Text) { Enabled = pluginItem.IsEnabled() };
                if (pluginItem.Action != null)
                {
                    item.Click += (sender, e) => pluginItem.Action();
                }

                AddPluginMenuItems(item.DropDownItems, pluginItem.SubItems);
                items.Add(item);
            }
        }

        /// <summary>
        /// The host re-reads the selection from AppData, so Set has to come before
        /// SelectCurrentPlugins; Save then writes the file.
        /// </summary>
        private void SelectPlugin(string key, string typeNames)
        {
            AppData.Set(key, typeNames);
            host.SelectCurrentPlugins();
            AppData.Save();
            UpdateStatus();
        }

        private void ConfigurePlugin(IPluginCommon plugin)
        {
            try
            {
                // Nothing is stored unless the plugin's dialog returns true.
                if (plugin.ShowConfigureDialog())
                {
                    AppData.StorePluginConfiguration(plugin);
                    AppData.Save();
                    // The plugins read their settings when they start.
                    if (AppData.CurrentPlugins.Contains(plugin))
                    {
                        // Only a running plugin is restarted, and only after its new configuration
                        // has been stored and saved.
                        plugin.Shutdown();
                        host.StartPlugin(plugin);
                    }
                }
            }
            catch (NotSupportedException)
            {
                // Shown when the plugin, or a call made while restarting it, throws
                // NotSupportedException.
                MessageBox.Show(this, $"Das Plugin {plugin.Name} hat keine Einstellungen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowSettings()
        {
            using (SettingsForm form = new SettingsForm())
            {
                // SettingsForm has already written the values into AppData in its OK click
                // handler; this saves them and applies the log level and proxy at once, while
                // Cancel leaves AppData untouched.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    AppData.Save();
                    Program.ApplyLogLevel();
                    host.Invoker.ApplyProxySettings();
                }
            }
        }
    }
}
