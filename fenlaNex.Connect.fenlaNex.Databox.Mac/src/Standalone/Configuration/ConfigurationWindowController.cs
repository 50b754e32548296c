/*
 * Edits a list of data box servers and the per-data-box settings under each one, using a
 * two-column NSBrowser: servers in column 0 and their data boxes in column 1. The host sets
 * ResolveDataBoxesForServerAsync, calls SetAvailableServersAsync once AwakeFromNib has installed
 * the BrowserDelegate, and later reads the edited list back through Servers. Selecting a browser
 * row puts either the server panel or the data box panel into box1 and copies that node's settings
 * into its controls. Each control handler then writes changes straight back into the same settings
 * objects. Refreshes disable the server controls through a shared counter, and closing the window
 * is refused while any server fails validation.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.Mac.Standalone.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using AppKit;
    using Foundation;
    using System.Diagnostics;
    using Core.Mac.Forms;
    using BL.Standalone.Configuration;

    /// <summary>
    /// Registers the class with the Objective-C runtime under this name so the nib can create and
    /// connect it.
    /// </summary>
    [Register("ConfigurationWindowController")]
    public class ConfigurationWindowController : NSWindowController
    {
        /// <summary>
        /// Supplied by the host and required before any refresh runs. A null or empty result clears
        /// all stored per-data-box settings of that server, and an exception becomes the server's
        /// ErrorMessage instead of propagating.
        /// </summary>
        public Func<DataBoxServer, Task<DataBoxInformation[]>> ResolveDataBoxesForServerAsync;

        /// <summary>
        /// The key is the item index in both file-mode popups, because AwakeFromNib fills them in
        /// key order. For example, choosing item 2 maps to AppendAndKeepMetadata. Each
        /// DataBoxFileMode must appear exactly once, because the Apply methods look modes up with
        /// Single.
        /// </summary>
        private Dictionary<nint, Tuple<DataBoxFileMode, string>> availableDataBoxFileModes = new Dictionary<nint, Tuple<DataBoxFileMode, string>>
        {
            { 0, new Tuple<DataBoxFileMode, string>(DataBoxFileMode.Overwrite, "Überschreiben") },
            { 1, new Tuple<DataBoxFileMode, string>(DataBoxFileMode.OverwriteAndKeepMetadata, "Überschreiben, dann Anhängen") },
            { 2, new Tuple<DataBoxFileMode, string>(DataBoxFileMode.AppendAndKeepMetadata, "Anhängen") },
            { 3, new Tuple<DataBoxFileMode, string>(DataBoxFileMode.Break, "Nicht abrufen") },
            { 4, new Tuple<DataBoxFileMode, string>(DataBoxFileMode.CounterOverwrite, "Um Zähler erweitern (*_1, *_2)") },
        };

        /// <summary>
        /// Holds the enabled flags captured by the first overlapping StartRefreshing, which the
        /// last EndRefreshing restores.
        /// </summary>
        private Dictionary<NSControl, bool> oldEnableStates = new Dictionary<NSControl, bool>();

        /// <summary>
        /// Number of refreshes currently running. It is changed only through Interlocked so that
        /// overlapping refreshes share one disable/restore cycle.
        /// </summary>
        private volatile int refreshsInProcess = 0;

        public ConfigurationWindowController(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Used when the controller is created from an archived nib.
        /// </summary>
        [Export("initWithCoder:")]
        public ConfigurationWindowController(NSCoder coder)
            : base(coder)
        {
        }

        /// <summary>
        /// Loads the window from the nib named "ConfigurationWindow".
        /// </summary>
        public ConfigurationWindowController()
            : base("ConfigurationWindow")
        {
        }

        /// <summary>
        /// Set by OnServerChanged from the browser selection. At most one of CurrentServerNode and
        /// CurrentDataBoxNode is non-null, and most handlers below assume the one they use is set.
        /// </summary>
        private ServerNode CurrentServerNode { get; set; }

        private DataBoxNode CurrentDataBoxNode { get; set; }

        /// <summary>
        /// Raised from WindowDidLoad, before the base implementation runs.
        /// </summary>
        public event EventHandler OnLoadDone;

        /// <summary>
        /// Forwarded from the window's WillClose, which only fires once the close predicate has
        /// allowed closing.
        /// </summary>
        public event EventHandler OnClose;

        /// <summary>
        /// Replaces the entire server column with new ServerNodes, one per given server, then
        /// fetches data boxes for all of them. The browser delegate is cast to BrowserDelegate, so
        /// this must run after AwakeFromNib.
        /// </summary>
        public async Task SetAvailableServersAsync(DataBoxServer[] servers)
        {
            if (servers is null)
            {
                throw new ArgumentNullException(nameof(servers));
            }

            // Redrawing is paused while the tree is rebuilt. The finally block turns it back on
            // even if the refresh throws.
            this.browser1.NeedsDisplay = false;

            try
            {
                var root = (this.browser1.Delegate as BrowserDelegate).RootNode;
                // Any previous server nodes, their data box children and the current selection are
                // dropped here.
                var children = servers.Select(x => new ServerNode { Settings = x }).ToArray<BrowserBaseNode>();

                root.Children = children;
                // Makes the browser query the delegate again for the new column 0 contents.
                this.browser1.ReloadColumn(0);

                // Start aync refresh to update the UI only
                await this.RefreshDataBoxesAsync();
            }
            finally
            {
                this.browser1.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Returns the settings of every server row in browser order. This includes servers added
        /// with OnAddServer and excludes removed ones, along with every edit made in the panels.
        /// </summary>
        public DataBoxServer[] Servers
        {
            get
            {
                return
                    (this.browser1.Delegate as BrowserDelegate).RootNode.Children
                        .Select(server => (server as ServerNode).Settings)
                        .ToArray();
            }
        }

        /// <summary>
        /// The outlets below are connected by the nib. ReleaseDesignerOutlets disposes them and
        /// sets them to null.
        /// </summary>
        [Outlet]
        private NSButton addServer { get; set; }

        [Outlet]
        private NSBox box1 { get; set; }

        [Outlet]
        private NSBrowser browser1 { get; set; }

        [Outlet]
        private NSButton browserTargetPath { get; set; }

        [Outlet]
        private NSButton chb_combineLdt8201AndLdt8203 { get; set; }

        [Outlet]
        private NSButton chb_combineLdt8202 { get; set; }

        [Outlet]
        private NSButton chb_databoxCombineLdt8201AndLdt8203 { get; set; }

        [Outlet]
        private NSButton chb_databoxCombineLdt8202 { get; set; }

        [Outlet]
        private NSButton dataBoxActive { get; set; }

        [Outlet]
        private NSButton dataBoxBrowseTargetPath { get; set; }

        /// <summary>
        /// Per-data-box file mode popup. It shares its item list and index mapping with
        /// overwriteFileMode.
        /// </summary>
        [Outlet]
        private NSPopUpButton dataBoxFileMode { get; set; }

        [Outlet]
        private NSTextField dataBoxFileModeLabel { get; set; }

        [Outlet]
        private NSButton dataBoxOverwriteGlobalSettings { get; set; }

        /// <summary>
        /// Panel shown inside box1 while a data box row is selected.
        /// </summary>
        [Outlet]
        private NSView dataBoxSettings1 { get; set; }

        [Outlet]
        private NSTextField dataBoxTargetPath { get; set; }

        [Outlet]
        private NSTextField dataBoxTargetPathLabel { get; set; }

        /// <summary>
        /// Shows the selected server's ErrorMessage from its last refresh and is hidden when that
        /// message is blank.
        /// </summary>
        [Outlet]
        private NSTextField errorLabel { get; set; }

        /// <summary>
        /// Popup for the server's default file mode, stored in DefaultDataBoxSetting.
        /// </summary>
        [Outlet]
        private NSPopUpButton overwriteFileMode { get; set; }

        [Outlet]
        private NSButton refreshDataBoxes { get; set; }

        [Outlet]
        private NSButton removeServer { get; set; }

        [Outlet]
        private NSTextField serverAddress { get; set; }

        [Outlet]
        private NSTextField serverName { get; set; }

        [Outlet]
        private NSSecureTextField serverPassword { get; set; }

        /// <summary>
        /// Panel shown inside box1 while a server row is selected.
        /// </summary>
        [Outlet]
        private NSView serverSettings1 { get; set; }

        [Outlet]
        private NSTextField serverTargetPath { get; set; }

        [Outlet]
        private NSTextField serverUsername { get; set; }

        [Outlet]
        private NSTextField serverWorkstation { get; set; }

        /// <summary>
        /// Wires the close check, fills the popups, subscribes every control handler and installs
        /// the browser delegate. Every other member that casts browser1.Delegate relies on this
        /// having run.
        /// </summary>
        public override void AwakeFromNib()
        {
            // Must be started before others!!!
            base.AwakeFromNib();

            // Validates servers in browser order and stops at the first failure. It selects the
            // failing server in column 0 and, if the inner exception names a data box, that box in
            // column 1. It then shows the message and returns false, which keeps the window open.
            this.Window.WindowShouldClose = new NSObjectPredicate(
                (NSObject sender) =>
                {
                    Debug.WriteLine("WindowShouldClose");
                    foreach (var server in this.Servers)
                    {
                        Debug.WriteLine(" -> Validate " + server.Name);
                        try
                        {
                            server.AssertValid();
                            Debug.WriteLine("Valid!");
                        }
                        catch (DataBoxServerValidationException ex)
                        {
                            var dataBoxServerTreeNode = this.FindServerInTree(ex.Server);
                            if (dataBoxServerTreeNode != null)
                            {
                                this.browser1.Select(dataBoxServerTreeNode.Item2, 0);
                                // Calls OnServerChanged directly so the panel and Current nodes
                                // follow the selection made in code.
                                this.OnServerChanged(this, EventArgs.Empty);

                                if (ex.InnerException is DataBoxValidationException innerEx)
                                {
                                    // The data box search runs only under the server found above,
                                    // so a data box from another server is not matched.
                                    var dataBoxTreeNode = this.FindDataBoxInServerTreeNode(dataBoxServerTreeNode.Item1, innerEx.DataBox);
                                    if (dataBoxTreeNode != null)
                                    {
                                        this.browser1.Select(dataBoxTreeNode.Item2, 1);
                                        this.OnServerChanged(this, EventArgs.Empty);
                                    }
                                }
                            }

                            // The error dialog is shown and the close refused even when the
                            // failing server has no row in the tree.
                            MessageDialogHandler.ShowErrorDialog(ex.Message);
                            return false;
                        }
                    }

                    return true;
                });

            this.Window.WillClose += (sender, e) => this.OnClose?.Invoke(sender, e);

            // Sorting by key keeps popup item positions equal to dictionary keys. Both popups get
            // the same labels, so one lookup table serves both.
            var items = this.availableDataBoxFileModes.OrderBy(index => index.Key).Select(value => value.Value.Item2).ToArray();
            this.overwriteFileMode.RemoveAllItems();
            this.overwriteFileMode.AddItems(items);
            this.dataBoxFileMode.RemoveAllItems();
            this.dataBoxFileMode.AddItems(items);

            // Text fields write back on each text change, so there is no separate save or apply
            // step before Servers is read.
            this.serverName.Changed += this.OnServerNameChanged;
            this.serverAddress.Changed += this.OnServerAddressChanged;
            this.serverUsername.Changed += this.OnServerUsernameChanged;
            this.serverPassword.Changed += this.OnServerPasswordChanged;
            this.serverWorkstation.Changed += this.OnServerWorkstationChanged;

            this.refreshDataBoxes.Activated += this.OnRefreshDataBoxesClicked;
            this.addServer.Activated += this.OnAddServer;
            this.removeServer.Activated += this.OnRemoveServer;
            this.serverTargetPath.Changed += this.OnTargetPathChanged;
            this.browserTargetPath.Activated += this.OnBrowseTargetPath;
            this.overwriteFileMode.Activated += this.OnServerFileModeChanged;
            this.chb_combineLdt8201AndLdt8203.Activated += this.OnCombineLdt8201AndLdt8203Changed;
            this.chb_combineLdt8202.Activated += this.OnCombineLdt8202Changed;

            this.dataBoxActive.Activated += this.OnDataBoxActiveChanged;
            this.dataBoxOverwriteGlobalSettings.Activated += this.OnDataBoxOverwriteGlobalSettingsChanged;
            this.dataBoxTargetPath.Changed += this.OnDataBoxTargetPathChanged;
            this.dataBoxBrowseTargetPath.Activated += this.OnDataBoxBrowseTargetPathClicked;
            this.dataBoxFileMode.Activated += this.OnDataBoxFileModeChanged;
            this.chb_databoxCombineLdt8201AndLdt8203.Activated += this.OnDataboxCombineLdt8201AndLdt8203Changed;
            this.chb_databoxCombineLdt8202.Activated += this.OnDataboxCombineLdt8202Changed;

            // Makes the browser create BrowserNode cells for its rows.
            this.browser1.SetCellClass(new ObjCRuntime.Class(typeof(BrowserNode)));
            // From here on, browser1.Delegate is a BrowserDelegate whose RootNode holds
            // ServerNodes, each with DataBoxNode children.
            this.browser1.Delegate = (new BrowserDelegate() as INSBrowserDelegate);
            // Fires when the user selects a row; OnServerChanged then swaps the panel in box1.
            this.browser1.Activated += this.OnServerChanged;
        }

        /// <summary>
        /// Linear search for the node whose settings equal the given one under ==. It returns the
        /// node with its row index for selecting in column 1, or null when no child matches. Every
        /// child is expected to be a DataBoxNode.
        /// </summary>
        private Tuple<DataBoxNode, nint> FindDataBoxInServerTreeNode(ServerNode serverNode, DataBoxSetting dataBox)
        {
            for (var i = 0; i < serverNode.Children.Length; i++)
            {
                Debug.Assert(serverNode.Children[i] is DataBoxNode);
                var dataBoxServerNode = (DataBoxNode)serverNode.Children[i];
                if (dataBoxServerNode.Information.Settings == dataBox)
                {
                    return new Tuple<DataBoxNode, nint>(dataBoxServerNode, i);
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search of column 0 comparing each node's Settings to the server with ==. It
        /// returns the node with its row index, or null if none matches.
        /// </summary>
        private Tuple<ServerNode, nint> FindServerInTree(DataBoxServer server)
        {
            Debug.Assert(this.browser1.Delegate is BrowserDelegate);
            var browserDelegate = (BrowserDelegate)this.browser1.Delegate;

            for (var i = 0; i < browserDelegate.RootNode.Children.Length; i++)
            {
                Debug.Assert(browserDelegate.RootNode.Children[i] is ServerNode);
                var dataBoxServerNode = (ServerNode)browserDelegate.RootNode.Children[i];
                if (dataBoxServerNode.Settings == server)
                {
                    return new Tuple<ServerNode, nint>(dataBoxServerNode, i);
                }
            }

            return null;
        }

        /// <summary>
        /// OnLoadDone subscribers run before base.WindowDidLoad.
        /// </summary>
        public override void WindowDidLoad()
        {
            this.OnLoadDone?.Invoke(this, EventArgs.Empty);
            base.WindowDidLoad();
        }

        /// <summary>
        /// Reads the selected item, or null when there is no selection path. Both panels are
        /// detached first, so with no selection or another node type box1 stays empty.
        /// </summary>
        protected virtual void OnServerChanged(object sender, EventArgs e)
        {
            var selectedItem = this.browser1.SelectionIndexPath is null ? null : this.browser1.ItemAtIndexPath(this.browser1.SelectionIndexPath);
            this.CurrentServerNode = selectedItem as ServerNode;
            this.CurrentDataBoxNode = selectedItem as DataBoxNode;

            this.serverSettings1.RemoveFromSuperview();
            this.dataBoxSettings1.RemoveFromSuperview();

            // Removing is only possible with a server row selected, not a data box row.
            this.removeServer.Enabled = this.CurrentServerNode is not null;
            this.removeServer.NeedsDisplay = true;

            if (selectedItem is ServerNode)
            {
                this.ApplySettingsOfCurrentServerNodeToControls();

                this.box1.AddSubview(this.serverSettings1);
            }
            else if (selectedItem is DataBoxNode)
            {
                this.ApplySettingsOfCurrentDataBoxToControls();

                this.box1.AddSubview(this.dataBoxSettings1);
            }
        }

        /// <summary>
        /// Copies the current server's settings into the server panel; every string is
        /// null-coalesced to empty before being assigned. DefaultDataBoxSetting must not be null.
        /// </summary>
        protected virtual void ApplySettingsOfCurrentServerNodeToControls()
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.serverName.StringValue = this.CurrentServerNode.Settings.Name ?? string.Empty;
            // The address is shown trimmed, matching the trim applied when it is stored in
            // OnServerAddressChanged.
            this.serverAddress.StringValue = this.CurrentServerNode.Settings.ServerAddress?.Trim() ?? string.Empty;
            this.serverUsername.StringValue = this.CurrentServerNode.Settings.Username ?? string.Empty;
            this.serverPassword.StringValue = this.CurrentServerNode.Settings.Password ?? string.Empty;
            this.serverWorkstation.StringValue = this.CurrentServerNode.Settings.Workstation ?? string.Empty;
            this.serverTargetPath.StringValue = this.CurrentServerNode.Settings.DefaultDataBoxSetting.DestinationPath ?? string.Empty;
            this.chb_combineLdt8201AndLdt8203.State = this.CurrentServerNode.Settings.DefaultDataBoxSetting.CombineLdt8201AndLdt8203 ? NSCellStateValue.On : NSCellStateValue.Off;
            this.chb_combineLdt8202.State = this.CurrentServerNode.Settings.DefaultDataBoxSetting.CombineLdt8202 ? NSCellStateValue.On : NSCellStateValue.Off;

            // Maps the stored mode back to its popup index. Single throws if the mode is not in
            // availableDataBoxFileModes.
            var newSelectedFileModeIndex = this.availableDataBoxFileModes.Single(x => x.Value.Item1 == this.CurrentServerNode.Settings.DefaultDataBoxSetting.FileMode).Key;
            this.overwriteFileMode.SelectItem(newSelectedFileModeIndex);

            this.errorLabel.StringValue = this.CurrentServerNode.ErrorMessage ?? string.Empty;
            // Hidden for null, empty or whitespace-only messages, so a successful refresh that
            // sets an empty message hides the label.
            this.errorLabel.Hidden = string.IsNullOrWhiteSpace(this.CurrentServerNode.ErrorMessage);
        }

        /// <summary>
        /// Copies the current data box's settings into the data box panel, then recomputes which of
        /// its controls are visible.
        /// </summary>
        protected virtual void ApplySettingsOfCurrentDataBoxToControls()
        {
            Debug.Assert(this.CurrentDataBoxNode != null);
            this.dataBoxActive.State = this.CurrentDataBoxNode.Information.Settings.Active ? NSCellStateValue.On : NSCellStateValue.Off;
            this.dataBoxOverwriteGlobalSettings.State = this.CurrentDataBoxNode.Information.Settings.OverwriteGlobalSettings ? NSCellStateValue.On : NSCellStateValue.Off;
            this.dataBoxTargetPath.StringValue = this.CurrentDataBoxNode.Information.Settings.DestinationPath ?? string.Empty;
            this.chb_databoxCombineLdt8201AndLdt8203.State = this.CurrentDataBoxNode.Information.Settings.CombineLdt8201AndLdt8203 ? NSCellStateValue.On : NSCellStateValue.Off;
            this.chb_databoxCombineLdt8202.State = this.CurrentDataBoxNode.Information.Settings.CombineLdt8202 ? NSCellStateValue.On : NSCellStateValue.Off;

            // Same reverse lookup as for the server popup; a mode missing from the table makes
            // Single throw.
            var newSelectedFileModeIndex = this.availableDataBoxFileModes.Single(x => x.Value.Item1 == this.CurrentDataBoxNode.Information.Settings.FileMode).Key;
            this.dataBoxFileMode.SelectItem(newSelectedFileModeIndex);

            this.UpdateVisibilityOfDataBoxControls();
        }

        /// <summary>
        /// The override checkbox appears only for active data boxes. The path, file mode and
        /// combine controls appear only when that checkbox is visible and checked. Example: Active
        /// true with override Off shows only the checkbox; Active false hides all of them. Active
        /// is read from the settings, but override is read from the checkbox state, so the checkbox
        /// must be updated before this is called.
        /// </summary>
        protected virtual void UpdateVisibilityOfDataBoxControls()
        {
            Debug.Assert(this.CurrentDataBoxNode != null);
            this.dataBoxOverwriteGlobalSettings.Hidden = !this.CurrentDataBoxNode.Information.Settings.Active;
            this.dataBoxTargetPathLabel.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.dataBoxTargetPath.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.dataBoxBrowseTargetPath.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.dataBoxFileModeLabel.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.dataBoxFileMode.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.chb_databoxCombineLdt8201AndLdt8203.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
            this.chb_databoxCombineLdt8202.Hidden = this.dataBoxOverwriteGlobalSettings.Hidden || this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.Off;
        }

        /// <summary>
        /// Stores the data box's Active flag. It then sets the server's default Active to true if
        /// any data box of that server is active. Example: with two boxes, turning one off while
        /// the other stays on keeps it true; turning both off makes it false.
        /// </summary>
        protected virtual void OnDataBoxActiveChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode != null);
            this.CurrentDataBoxNode.Information.Settings.Active = this.dataBoxActive.State == NSCellStateValue.On;
            this.CurrentDataBoxNode.Server.DefaultDataBoxSetting.Active = this.CurrentDataBoxNode.Server.SettingsPerDataBox.Any(x => x.Value.Active);
            this.UpdateVisibilityOfDataBoxControls();

            // We have to update the browser, so active state is updated
            this.browser1.NeedsDisplay = true;
        }

        /// <summary>
        /// Only the visibility of the override-dependent controls changes; the values they hold
        /// stay in the settings.
        /// </summary>
        protected virtual void OnDataBoxOverwriteGlobalSettingsChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode != null);
            this.CurrentDataBoxNode.Information.Settings.OverwriteGlobalSettings = this.dataBoxOverwriteGlobalSettings.State == NSCellStateValue.On;
            this.UpdateVisibilityOfDataBoxControls();
        }

        protected virtual void OnDataBoxTargetPathChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode != null);
            this.CurrentDataBoxNode.Information.Settings.DestinationPath = this.dataBoxTargetPath.StringValue;
        }

        /// <summary>
        /// Lets the user pick one directory for the data box. The dialog starts in the current path
        /// when the field is not blank.
        /// </summary>
        protected virtual void OnDataBoxBrowseTargetPathClicked(object sender, EventArgs e)
        {
            using (var openPanel = new NSOpenPanel
            {
                Title = "Zielverzeichnis wählen...",
                ShowsResizeIndicator = true,
                CanChooseFiles = false,
                CanChooseDirectories = true,
                CanCreateDirectories = true,
                ResolvesAliases = false,
                AllowsMultipleSelection = false,
            })
            {
                if (!string.IsNullOrWhiteSpace(this.dataBoxTargetPath.StringValue))
                {
                    // The second argument marks the path as a directory URL.
                    openPanel.DirectoryUrl = new NSUrl(this.dataBoxTargetPath.StringValue, true);
                }

                // A result of 1 is the OK response. On cancel, the field and settings stay
                // unchanged.
                if (openPanel.RunModal() == 1)
                {
                    this.dataBoxTargetPath.StringValue = openPanel.Url.Path;
                    // Setting StringValue in code does not raise the field's Changed event, so the
                    // handler is called explicitly to store the path.
                    this.OnDataBoxTargetPathChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Translates the selected popup index into a mode through the shared table and stores it
        /// on the data box.
        /// </summary>
        protected virtual void OnDataBoxFileModeChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode is not null);
            Debug.Assert(this.availableDataBoxFileModes.ContainsKey(this.dataBoxFileMode.IndexOfSelectedItem));
            // Indexing throws if the index is not a key, for example -1 when nothing is selected.
            var fileMode = this.availableDataBoxFileModes[this.dataBoxFileMode.IndexOfSelectedItem].Item1;
            Debug.WriteLine($"Change file mode of databox '{this.CurrentDataBoxNode.Title}' to '{fileMode}'");
            this.CurrentDataBoxNode.Information.Settings.FileMode = fileMode;
        }

        protected virtual void OnDataboxCombineLdt8201AndLdt8203Changed(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode is not null);
            this.CurrentDataBoxNode.Information.Settings.CombineLdt8201AndLdt8203 = this.chb_databoxCombineLdt8201AndLdt8203.State == NSCellStateValue.On;
        }

        protected virtual void OnDataboxCombineLdt8202Changed(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentDataBoxNode is not null);
            this.CurrentDataBoxNode.Information.Settings.CombineLdt8202 = this.chb_databoxCombineLdt8202.State == NSCellStateValue.On;
        }

        protected virtual void OnServerNameChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            // The browser is redrawn because the server row shows the name being edited.
            this.CurrentServerNode.Settings.Name = this.serverName.StringValue;
            this.browser1.NeedsDisplay = true;
        }

        protected virtual void OnServerAddressChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            // Stored trimmed, so leading and trailing spaces typed into the field never reach the
            // settings.
            this.CurrentServerNode.Settings.ServerAddress = this.serverAddress.StringValue.Trim();
        }

        protected virtual void OnServerUsernameChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.Username = this.serverUsername.StringValue;
        }

        protected virtual void OnServerPasswordChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.Password = this.serverPassword.StringValue;
        }

        protected virtual void OnServerWorkstationChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.Workstation = this.serverWorkstation.StringValue;
        }

        /// <summary>
        /// Fetches the data box list for one server and rebuilds that node's children. It merges
        /// the result into SettingsPerDataBox, keyed by Id.ToString(). Example: stored keys
        /// {"1","2"} and returned ids 2 and 3 give "2" its stored settings, add "3" with the
        /// returned settings, and remove "1". Controls stay disabled for the whole fetch.
        /// </summary>
        protected virtual async Task RefreshDataBoxesAsync(ServerNode serverNode)
        {
            Debug.Assert(serverNode is not null);
            Debug.Assert(this.ResolveDataBoxesForServerAsync is not null);

            try
            {
                // StartRefreshing sits inside the try so that EndRefreshing always balances it,
                // even when the fetch throws.
                this.StartRefreshing();

                try
                {
                    Debug.WriteLine("Getting databoxes...");
                    var dataBoxes = await this.ResolveDataBoxesForServerAsync(serverNode.Settings);
                    Debug.WriteLine($"dataBoxes: {dataBoxes}");

                    // Create DataBoxNodes
                    var newDataBoxes = new List<DataBoxNode>();
                    if (dataBoxes is not null && dataBoxes.Length > 0)
                    {
                        // Records every id seen in this result so that stale keys can be removed
                        // afterwards.
                        var handledDataBoxIds = new List<string>();
                        foreach (var databox in dataBoxes)
                        {
                            var dataBoxIdAsKey = databox.Id.ToString();
                            handledDataBoxIds.Add(dataBoxIdAsKey);

                            if (!serverNode.Settings.SettingsPerDataBox.ContainsKey(dataBoxIdAsKey))
                            {
                                serverNode.Settings.SettingsPerDataBox.Add(dataBoxIdAsKey, databox.Settings);
                            }
                            else
                            {
                                // Stored settings replace the returned ones, so edits made earlier
                                // survive a refresh.
                                databox.Settings = serverNode.Settings.SettingsPerDataBox[dataBoxIdAsKey];
                            }

                            var databoxNode = new DataBoxNode { Information = databox, Server = serverNode.Settings };
                            newDataBoxes.Add(databoxNode);
                        }

                        // Remove not existing keys
                        var dataBoxIdsToRemove = serverNode.Settings.SettingsPerDataBox.Keys.Where(dataBoxId => !handledDataBoxIds.Contains(dataBoxId)).ToArray();
                        foreach (var dataBoxIdToRemove in dataBoxIdsToRemove)
                        {
                            serverNode.Settings.SettingsPerDataBox.Remove(dataBoxIdToRemove);
                        }
                    }
                    else
                    {
                        // No databoxes found, so we remove all databoxes
                        serverNode.Settings.SettingsPerDataBox.Clear();
                    }

                    // Apply databoxes to current server e.g. refreshes underlying settings
                    serverNode.Children = newDataBoxes.ToArray();

                    serverNode.ErrorMessage = string.Empty;
                }
                catch (Exception exception)
                {
                    // On failure, SettingsPerDataBox keeps its previous entries and only the
                    // visible children are emptied.
                    serverNode.ErrorMessage = exception.Message;
                    serverNode.Children = new BrowserBaseNode[0];
                }
            }
            finally
            {
                this.EndRefreshing();
            }

            // Reassigning the selection path to itself re-applies the current selection after the
            // children were replaced.
            this.browser1.SelectionIndexPath = this.browser1.SelectionIndexPath;
            this.browser1.NeedsDisplay = true;

            // Only when this server's panel is on screen are its controls, including the error
            // label, updated.
            if (this.CurrentServerNode == serverNode)
            {
                this.ApplySettingsOfCurrentServerNodeToControls();
            }
        }

        /// <summary>
        /// Starts a refresh for every server row at once and waits for all of them. The shared
        /// counter keeps controls disabled until the last one finishes. Each per-server refresh
        /// catches its own fetch errors, so one failing server does not stop the others.
        /// </summary>
        protected virtual async Task RefreshDataBoxesAsync()
        {
            var browserDelegate = (BrowserDelegate)this.browser1.Delegate;
            var nodesCount = browserDelegate.RootNode.Children.Length;
            // The row count is taken before any await, so the array matches the children that
            // exist at the start.
            var tasksToHandle = new Task[nodesCount];
            for (int index = 0; index < nodesCount; index++)
            {
                var node = browserDelegate.RootNode.Children[index];
                Debug.Assert(node is ServerNode);
                tasksToHandle[index] = this.RefreshDataBoxesAsync((ServerNode)node);
            }

            await Task.WhenAll(tasksToHandle);
        }

        /// <summary>
        /// Declared async void because it is an event handler. It refreshes only the selected
        /// server.
        /// </summary>
        protected virtual async void OnRefreshDataBoxesClicked(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            await this.RefreshDataBoxesAsync(this.CurrentServerNode);
        }

        /// <summary>
        /// Appends a server with a default name, reloads column 0 and selects the new last row. It
        /// then calls OnServerChanged so the server panel shows it right away.
        /// </summary>
        protected virtual void OnAddServer(object sender, EventArgs e)
        {
            Debug.Assert(this.browser1.Delegate is BrowserDelegate);

            this.browser1.NeedsDisplay = false;

            try
            {
                var browserDelegate = (BrowserDelegate)this.browser1.Delegate;

                var childs = new List<BrowserBaseNode>(browserDelegate.RootNode.Children);
                childs.Add(new ServerNode { Settings = new DataBoxServer { Name = "Neuer Server" } });

                browserDelegate.RootNode.Children = childs.ToArray();
                this.browser1.ReloadColumn(0);

                // The new server is always appended last, so its row is Children.Length - 1.
                this.browser1.Select(browserDelegate.RootNode.Children.Length - 1, 0);

                this.OnServerChanged(sender, e);
            }
            finally
            {
                this.browser1.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Drops every row whose Settings equal the selected server's, clears the selection and
        /// updates the panels. OnServerChanged then finds no selection, so both panels are removed
        /// and the remove button is disabled.
        /// </summary>
        protected virtual void OnRemoveServer(object sender, EventArgs e)
        {
            Debug.Assert(this.browser1.Delegate is BrowserDelegate);

            this.browser1.NeedsDisplay = false;

            try
            {
                var browserDelegate = (BrowserDelegate)this.browser1.Delegate;
                browserDelegate.RootNode.Children = browserDelegate.RootNode.Children.Where(x => (x as ServerNode).Settings != this.CurrentServerNode.Settings).ToArray();

                // An empty index path clears the selection in both columns.
                this.browser1.SelectionIndexPath = NSIndexPath.Create(new int[] { });

                this.OnServerChanged(sender, e);
            }
            finally
            {
                // The column is reloaded in the finally block so the browser matches the filtered
                // children even if a step above throws.
                this.browser1.ReloadColumn(0);
                this.browser1.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Sets the default destination path, held in DefaultDataBoxSetting, for the selected
        /// server.
        /// </summary>
        protected virtual void OnTargetPathChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.DefaultDataBoxSetting.DestinationPath = this.serverTargetPath.StringValue;
        }

        /// <summary>
        /// Same directory dialog as the data box version, but it reads and writes the server's
        /// default path field.
        /// </summary>
        protected virtual void OnBrowseTargetPath(object sender, EventArgs e)
        {
            using (var openPanel = new NSOpenPanel
            {
                Title = "Zielverzeichnis wählen...",
                ShowsResizeIndicator = true,
                CanChooseFiles = false,
                CanChooseDirectories = true,
                CanCreateDirectories = true,
                ResolvesAliases = false,
                AllowsMultipleSelection = false,
            })
            {
                if (!string.IsNullOrWhiteSpace(this.serverTargetPath.StringValue))
                {
                    openPanel.DirectoryUrl = new NSUrl(this.serverTargetPath.StringValue, true);
                }

                if (openPanel.RunModal() == 1)
                {
                    this.serverTargetPath.StringValue = openPanel.Url.Path;
                    // Called explicitly because assigning StringValue does not raise the field's
                    // Changed event.
                    this.OnTargetPathChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Stores the popup choice as the server's default mode in DefaultDataBoxSetting, using the
        /// same index-to-mode table.
        /// </summary>
        protected virtual void OnServerFileModeChanged(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            Debug.Assert(this.availableDataBoxFileModes.ContainsKey(this.overwriteFileMode.IndexOfSelectedItem));
            var fileMode = this.availableDataBoxFileModes[this.overwriteFileMode.IndexOfSelectedItem].Item1;
            Debug.WriteLine($"Change file mode of server '{this.CurrentServerNode.Title}' to '{fileMode}'");
            this.CurrentServerNode.Settings.DefaultDataBoxSetting.FileMode = fileMode;
        }

        protected virtual void OnCombineLdt8201AndLdt8203Changed(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.DefaultDataBoxSetting.CombineLdt8201AndLdt8203 = this.chb_combineLdt8201AndLdt8203.State == NSCellStateValue.On;
        }

        protected virtual void OnCombineLdt8202Changed(object sender, EventArgs e)
        {
            Debug.Assert(this.CurrentServerNode is not null);
            this.CurrentServerNode.Settings.DefaultDataBoxSetting.CombineLdt8202 = this.chb_combineLdt8202.State == NSCellStateValue.On;
        }

        /// <summary>
        /// Only the call that raises the counter from 0 to 1 captures enabled flags and disables
        /// controls. Later overlapping calls return early, so their snapshot never shows the
        /// already-disabled state. The data box panel controls are not in this list and stay as
        /// they are.
        /// </summary>
        protected virtual void StartRefreshing()
        {
            if (Interlocked.Increment(ref this.refreshsInProcess) > 1)
            {
                // Another refresh is in process... so leave and don' do anything to save it from multi enable...
                return;
            }

            // Disable all known controls
            this.oldEnableStates = new Dictionary<NSControl, bool>
            {
                { this.browser1, this.browser1.Enabled },
                { this.addServer, this.addServer.Enabled },
                { this.removeServer, this.removeServer.Enabled },
                { this.serverTargetPath,  this.serverTargetPath.Enabled },
                { this.browserTargetPath, this.browserTargetPath.Enabled },
                { this.overwriteFileMode, this.overwriteFileMode.Enabled },

                { this.serverName, this.serverName.Enabled },
                { this.serverAddress, this.serverAddress.Enabled },
                { this.serverUsername, this.serverUsername.Enabled },
                { this.serverPassword, this.serverPassword.Enabled },
                { this.serverWorkstation, this.serverWorkstation.Enabled },
                { this.refreshDataBoxes, this.refreshDataBoxes.Enabled },
            };

            foreach (var state in this.oldEnableStates)
            {
                state.Key.Enabled = false;
                state.Key.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Only the call that brings the counter back to 0 restores the flags. Example: two
        /// refreshes go 0→1 (capture), 1→2 (skip), 2→1 (skip), then 1→0 (restore).
        /// </summary>
        protected virtual void EndRefreshing()
        {
            if (Interlocked.Decrement(ref this.refreshsInProcess) > 0)
            {
                // Another refresh is in process... so leave and don' do anything to save it from multi enable...
                return;
            }

            // Restores the values saved before disabling, so a control that was already disabled
            // stays disabled.
            foreach (var state in this.oldEnableStates)
            {
                state.Key.Enabled = state.Value;
                state.Key.NeedsDisplay = true;
            }
        }

        /// <summary>
        /// Disposes each outlet that is set and then nulls it. The handlers and Apply methods above
        /// must not run after this, since they use the outlets without null checks.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (this.addServer != null)
            {
                this.addServer.Dispose();
                this.addServer = null;
            }

            if (this.box1 != null)
            {
                this.box1.Dispose();
                this.box1 = null;
            }

            // After this the browser is gone, and every member that reads browser1.Delegate would
            // fail.
            if (this.browser1 != null)
            {
                this.browser1.Dispose();
                this.browser1 = null;
            }

            if (this.browserTargetPath != null)
            {
                this.browserTargetPath.Dispose();
                this.browserTargetPath = null;
            }

            if (this.chb_combineLdt8201AndLdt8203 != null)
            {
                this.chb_combineLdt8201AndLdt8203.Dispose();
                this.chb_combineLdt8201AndLdt8203 = null;
            }

            if (this.chb_combineLdt8202 != null)
            {
                this.chb_combineLdt8202.Dispose();
                this.chb_combineLdt8202 = null;
            }

            if (this.dataBoxActive != null)
            {
                this.dataBoxActive.Dispose();
                this.dataBoxActive = null;
            }

            if (this.dataBoxBrowseTargetPath != null)
            {
                this.dataBoxBrowseTargetPath.Dispose();
                this.dataBoxBrowseTargetPath = null;
            }

            if (this.dataBoxFileMode != null)
            {
                this.dataBoxFileMode.Dispose();
                this.dataBoxFileMode = null;
            }

            if (this.chb_databoxCombineLdt8201AndLdt8203 != null)
            {
                this.chb_databoxCombineLdt8201AndLdt8203.Dispose();
                this.chb_databoxCombineLdt8201AndLdt8203 = null;
            }

            if (this.chb_databoxCombineLdt8202 != null)
            {
                this.chb_databoxCombineLdt8202.Dispose();
                this.chb_databoxCombineLdt8202 = null;
            }

            if (this.dataBoxFileModeLabel != null)
            {
                this.dataBoxFileModeLabel.Dispose();
                this.dataBoxFileModeLabel = null;
            }

            if (this.dataBoxOverwriteGlobalSettings != null)
            {
                this.dataBoxOverwriteGlobalSettings.Dispose();
                this.dataBoxOverwriteGlobalSettings = null;
            }

            // The two settings panels are disposed here whether or not they are currently attached
            // to box1.
            if (this.dataBoxSettings1 != null)
            {
                this.dataBoxSettings1.Dispose();
                this.dataBoxSettings1 = null;
            }

            if (this.dataBoxTargetPath != null)
            {
                this.dataBoxTargetPath.Dispose();
                this.dataBoxTargetPath = null;
            }

            if (this.dataBoxTargetPathLabel != null)
            {
                this.dataBoxTargetPathLabel.Dispose();
                this.dataBoxTargetPathLabel = null;
            }

            if (this.errorLabel != null)
            {
                this.errorLabel.Dispose();
                this.errorLabel = null;
            }

            if (this.overwriteFileMode != null)
            {
                this.overwriteFileMode.Dispose();
                this.overwriteFileMode = null;
            }

            if (this.refreshDataBoxes != null)
            {
                this.refreshDataBoxes.Dispose();
                this.refreshDataBoxes = null;
            }

            if (this.removeServer != null)
            {
                this.removeServer.Dispose();
                this.removeServer = null;
            }

            if (this.serverAddress != null)
            {
                this.serverAddress.Dispose();
                this.serverAddress = null;
            }

            if (this.serverName != null)
            {
                this.serverName.Dispose();
                this.serverName = null;
            }

            if (this.serverPassword != null)
            {
                this.serverPassword.Dispose();
                this.serverPassword = null;
            }

            if (this.serverSettings1 != null)
            {
                this.serverSettings1.Dispose();
                this.serverSettings1 = null;
            }

            if (this.serverTargetPath != null)
            {
                this.serverTargetPath.Dispose();
                this.serverTargetPath = null;
            }

            if (this.serverUsername != null)
            {
                this.serverUsername.Dispose();
                this.serverUsername = null;
            }

            if (this.serverWorkstation != null)
            {
                this.serverWorkstation.Dispose();
                this.serverWorkstation = null;
            }
        }
    }
}
