/*
 * Lets the user edit a list of data-box server connections in a dialog. A tree on the left holds
 * one node per server with its data boxes as children, and the tab pages on the right show the
 * inputs for whichever node is selected. Callers set Connections and supply
 * ResovleDataBoxesForServerAsync. OnShown and button3 use that delegate to load each server's data
 * boxes and merge them into the server's SettingsPerDataBox map. Selecting a node records
 * CurrentServer or CurrentDataBox, and each input handler writes straight into those shared
 * objects. Closing validates every server and cancels on the first failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using fenlaNex.Connect.fenlaNex.Databox.Windows.Properties;
using fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration.Controls;

namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    /// <summary>
    /// Several methods cast root nodes or the selected node to ServerTreeNode and child nodes to
    /// DataBoxTreeNode, so the tree must keep that two-level shape.
    /// </summary>
    public class ConfigurationForm : Form
    {
        /// <summary>
        /// Indexes into imageList1, whose images are loaded in this order in InitializeComponent;
        /// RefreshDataBoxesAsync switches a server node's icon between the spinner, server and
        /// warning entries.
        /// </summary>
        internal const int ImageIndex_Spinner = 0;
        internal const int ImageIndex_Server = 1;
        internal const int ImageIndex_DataBox = 2;
        internal const int ImageIndex_Warning = 3;

        /// <summary>
        /// Name given to every server created by OnAddServerClick; the user renames it through
        /// ctrlDisplayName.
        /// </summary>
        private const string DefaultDisplayNameForNewServer = "Neuer Server";


        /// <summary>
        /// Called once per server node in RefreshDataBoxesAsync, with no null check on the
        /// delegate. A null or empty result counts as a server without data boxes, and any
        /// exception marks the node with the warning icon.
        /// </summary>
        public Func<DataBoxServer, Task<DataBoxInformation[]>> ResovleDataBoxesForServerAsync;

        public ConfigurationForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The getter returns a new array, so callers cannot add or remove entries through it, but
        /// the DataBoxServer objects inside are the same instances edited by this form. The setter
        /// replaces the list contents (null or empty gives an empty list) and rebuilds the tree.
        /// </summary>
        public DataBoxServer[] Connections
        {
            get { return connections.ToArray(); }
            set
            {
                connections.Clear();
                if (value != null && value.Length > 0)
                    connections.AddRange(value);
                OnConnectionsChanged();
            }
        }
        /// <summary>
        /// Rebuilds the root level with one ServerTreeNode per connection, discarding all existing
        /// nodes and their children first.
        /// </summary>
        protected virtual void OnConnectionsChanged()
        {
            treeView1.Nodes.Clear();
            foreach (var curServer in connections)
            {
                var serverNode = new ServerTreeNode(curServer);
                treeView1.Nodes.Add(serverNode);
            }
        }
        /// <summary>
        /// Set only by OnSelectedNodeChanged; for a data-box node it is that box's server, so it is
        /// non-null whenever any node is selected.
        /// </summary>
        DataBoxServer CurrentServer { get; set; }

        /// <summary>
        /// Null unless a data-box node is selected; the data-box handlers below dereference it
        /// directly, so they must only fire while such a node is selected.
        /// </summary>
        DataBoxInformation CurrentDataBox { get; set; }


        /// <summary>
        /// Backing list for Connections, kept in the same order as the root tree nodes; the add and
        /// remove handlers update both together.
        /// </summary>
        private List<DataBoxServer> connections = new List<DataBoxServer>();

        /// <summary>
        /// Bound to button2, which OnSelectedNodeChanged enables only while a server node is
        /// selected, so the cast holds. After confirmation the server leaves both connections and
        /// the tree. The selection then moves to the previous sibling, or to the next one if the
        /// removed node was first.
        /// </summary>
        private void OnRemoveServerClick(object sender, EventArgs e)
        {
            var currentNode = (ServerTreeNode)treeView1.SelectedNode;
            if (MessageBox.Show("Datenbox-Server '" + currentNode.Server.Name + "' wirklich entfernen?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                connections.Remove(currentNode.Server);
                var node = currentNode.PrevNode ?? currentNode.NextNode;
                currentNode.Remove();
                treeView1.SelectedNode = node;
                // With no neighbour left the selection is empty, so OnSelectedNodeChanged is
                // called directly with null to hide the inputs and reset the buttons.
                if (treeView1.SelectedNode == null)
                {
                    OnSelectedNodeChanged(null);
                }
            }
        }

        /// <summary>
        /// Bound to button1. A new server starts with its default data-box setting active and is
        /// appended to both connections and the tree.
        /// </summary>
        private void OnAddServerClick(object sender, EventArgs e)
        {
            var newServer = new DataBoxServer { Name = DefaultDisplayNameForNewServer };
            newServer.DefaultDataBoxSetting.Active = true;
            connections.Add(newServer);
            var newNode = new ServerTreeNode(newServer);
            treeView1.SelectedNode = newNode;
            treeView1.Nodes.Add(newNode);
        }

        /// <summary>
        /// Validates servers in list order. When AssertValid throws
        /// DataBoxServerValidationException, the failing server's node is selected. If the inner
        /// exception is a DataBoxValidationException, the matching data-box child is selected
        /// instead. The message is then shown and closing is cancelled. Only the first failure is
        /// reported, and other exception types are not caught here.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (var server in Connections)
            {
                try
                {
					server.AssertValid();
                }
                catch (DataBoxServerValidationException ex)
                {
					var serverNode = FindServerInTree(ex.Server);
					if (serverNode != null)
					{
						treeView1.SelectedNode = serverNode;

						// FindDataBoxInServerTreeNode compares by reference, so a child node is
						// found only when inner.DataBox is the same DataBoxSetting instance as
						// that node's DataBox.Settings.
						if (ex.InnerException is DataBoxValidationException inner)
						{
							var dataBoxNode = FindDataBoxInServerTreeNode(serverNode, inner.DataBox);
							if (dataBoxNode != null)
							{
								treeView1.SelectedNode = dataBoxNode;
							}
						}
					}

					MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Cancel keeps the dialog open; returning before base.OnFormClosing means the
					// FormClosing event is not raised for this attempt.
					e.Cancel = true;
					return;
                }
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Runs once the form first appears: it clears the input panes, loads data boxes for all
        /// servers in parallel, then selects the first server.
        /// </summary>
        protected async override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Hides both tab pages and sets the buttons for an empty selection before any data has
            // arrived.
            OnSelectedNodeChanged(null);

            await RefreshDataBoxesAsync();

            treeView1.Focus();
            if (treeView1.Nodes.Count > 0)
            {
				// Resetting to null first makes the next assignment a real change, so AfterSelect
				// fires and fills the inputs even if the first node was already selected.
				treeView1.SelectedNode = null;
				treeView1.SelectedNode = treeView1.Nodes[0];
			}
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnSelectedNodeChanged(e.Node);
        }

        /// <summary>
        /// Derives CurrentServer and CurrentDataBox from the node and fills or hides each tab. A
        /// server node shows only tabPage1, a data-box node only tabPage2, and null hides both.
        /// button1 is enabled unless a data box is selected, and button2 only for a server. button3
        /// is visible only for a server node that has no children yet, because null compared with 0
        /// is false.
        /// </summary>
        protected virtual void OnSelectedNodeChanged(TreeNode node)
        {
            var serverNode = node as ServerTreeNode;
            var dataBoxNode = node as DataBoxTreeNode;

            CurrentServer = serverNode?.Server ?? dataBoxNode?.Server;
            CurrentDataBox = dataBoxNode?.DataBox;

            UpdateServerConfigurationInputs(serverNode?.Server);
            UpdateDataBoxConfigurationInputs(dataBoxNode?.DataBox);

            button1.Enabled = dataBoxNode?.DataBox == null;
            button2.Enabled = serverNode?.Server != null;
            button3.Visible = serverNode?.Nodes.Count == 0;
        }

        /// <summary>
        /// Keeps the model in step with the tree check boxes. Checking a data-box node sets its
        /// Settings.Active. The server's default setting then becomes active exactly when at least
        /// one child is checked. Example: A is checked and B unchecked; unchecking A leaves none
        /// checked, so DefaultDataBoxSetting.Active becomes false.
        /// </summary>
        private void TreeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            var serverNode = e.Node as ServerTreeNode;
            var dataBoxNode = e.Node as DataBoxTreeNode;

            if (dataBoxNode != null)
            {
                dataBoxNode.DataBox.Settings.Active = dataBoxNode.Checked;
                // The Any covers every child of the parent, this node included.
                var othersChecked = ((ServerTreeNode)dataBoxNode.Parent).Nodes.Cast<TreeNode>().Any(node => node.Checked);
                if (dataBoxNode.Server.DefaultDataBoxSetting.Active != othersChecked)
                {
                    dataBoxNode.Server.DefaultDataBoxSetting.Active = othersChecked;
                }
            }

            // Only when the checked node is the selected one are the panes refilled, so
            // checkBox1's Active-dependent visibility follows the new state; passing null for the
            // other node kind keeps that tab hidden.
            if (serverNode?.IsSelected == true || dataBoxNode?.IsSelected == true)
            {
                UpdateServerConfigurationInputs(serverNode?.Server);
                UpdateDataBoxConfigurationInputs(dataBoxNode?.DataBox);
            }
        }

        /// <summary>
        /// Handler for button3, which sits on tabPage1 and is only reachable with a server node
        /// selected. The button is disabled during the query. On success it is hidden and the node
        /// expanded; on failure the error is shown and the button stays usable for a retry.
        /// </summary>
        private async void OnRefreshDataBoxesClicked(object sender, EventArgs e)
        {
            button3.Enabled = false;
            try
            {
				var currentNode = (ServerTreeNode)treeView1.SelectedNode;
				await RefreshDataBoxesAsync(currentNode);
				currentNode.Expand();
				button3.Visible = false;
				button3.Enabled = true;
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                button3.Visible = true;
                button3.Enabled = true;
            }
        }

        /// <summary>
        /// Warning shown when emptying the destination directory is switched on, naming the path
        /// that will be cleared.
        /// </summary>
        private void ShowNoticeAboutEmptyingDirectoryBeforeRetrieval(string path)
        {
            MessageBox.Show("Bitte beachten Sie, dass sämtliche Dateien und Ordner aus dem Pfad '" + path + "' vor dem Abfruf unwiderruflich entfernt werden!", "Order vor Abruf leeren", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region Server configuration

        /// <summary>
        /// TextChanged and KeyUp both push the text through, so the tree label follows typing.
        /// </summary>
        private void OnDisplayNameChangedForServer(object sender, EventArgs e)
        {
            ChangeDisplayNameForCurrentServer(ctrlDisplayName.Text);
        }

        private void OnDisplayNameKeyUpForServer(object sender, KeyEventArgs e)
        {
            ChangeDisplayNameForCurrentServer(ctrlDisplayName.Text);
        }

        /// <summary>
        /// Writes the name into the current server and relabels its root node; with nothing
        /// selected it does nothing. It also runs when UpdateServerConfigurationInputs assigns
        /// ctrlDisplayName.Text, which writes the same name back.
        /// </summary>
        protected virtual void ChangeDisplayNameForCurrentServer(string newName)
        {
            var server = CurrentServer;
            if (server != null)
            {
                server.Name = newName;
                var node = FindServerInTree(server);
                if (node != null)
                {
                    node.Text = server.Name;
                }
            }
        }

        /// <summary>
        /// Trims the address before storing it. Each connection-field handler shows button3 so the
        /// data boxes can be queried again with the new values. Because
        /// UpdateServerConfigurationInputs assigns these text boxes, this can also run on
        /// selection, before OnSelectedNodeChanged sets button3's final visibility.
        /// </summary>
        private void OnServerAddressChangedForServer(object sender, EventArgs e)
        {
            var server = CurrentServer;
            if (server != null)
            {
                server.ServerAddress = ctrlServerAddress.Text?.Trim() ?? "";
            }
            button3.Visible = true;
        }

        private void OnUsernameChangedForServer(object sender, EventArgs e)
        {
            var server = CurrentServer;
            if (server != null)
            {
                server.Username = ctrlUsername.Text;
            }
            button3.Visible = true;
        }

        private void OnPasswordChangedForServer(object sender, EventArgs e)
        {
            var server = CurrentServer;
            if (server != null)
            {
                server.Password = ctrlPassword.Text;
            }
            button3.Visible = true;
        }

        private void OnWorkstationNameChangedForServer(object sender, EventArgs e)
        {
            var server = CurrentServer;
            if (server != null)
            {
                server.Workstation = ctrlWorkstationName.Text;
            }
            button3.Visible = true;
        }

        /// <summary>
        /// Each server-level handler copies one value from dataBoxConfigurationControl1 into
        /// CurrentServer.DefaultDataBoxSetting and dereferences CurrentServer without a check.
        /// </summary>
        private void OnCombineLdt8201AndLdt8203ChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.CombineLdt8201AndLdt8203 = dataBoxConfigurationControl1.CombineLdt8201AndLdt8203;
        }

        private void OnDestinationPathChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.DestinationPath = dataBoxConfigurationControl1.DestinationPath;
        }

        private void OnFileModeChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.FileMode = dataBoxConfigurationControl1.FileMode;
        }

        private void OnCombineLdt8202ChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.CombineLdt8202 = dataBoxConfigurationControl1.CombineLdt8202;
        }

        /// <summary>
        /// Keeps the old flag so the warning appears only on a false-to-true change, not when the
        /// value is re-set unchanged or switched off.
        /// </summary>
        private void OnEmptyDirectoryBeforeRetrievalChangedForServer(object sender, EventArgs e)
        {
            var previous = CurrentServer.DefaultDataBoxSetting.EmptyDirectoryBeforeRetrieval;
            CurrentServer.DefaultDataBoxSetting.EmptyDirectoryBeforeRetrieval = dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrieval;
            if (previous != dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrieval && dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrieval)
            {
                ShowNoticeAboutEmptyingDirectoryBeforeRetrieval(CurrentServer.DefaultDataBoxSetting.DestinationPath);
            }
        }

        private void OnForcedFileExtensionChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.ForcedFileExtension = dataBoxConfigurationControl1.ForcedFileExtension;
        }

        private void OnSpecialTreatmentChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.SpecialTreatment = dataBoxConfigurationControl1.SpecialTreatment;
        }

        private void OnSpecialTreatmentForcedFileNameChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.SpecialTreatmentForcedFileName = dataBoxConfigurationControl1.SpecialTreatmentForcedFileName;
        }

        /// <summary>
        /// Enabling archiving also seeds ArchivingPeriod from the control when the stored period is
        /// 0, and keeps any non-zero stored period. Example: stored 0 with control 30 gives 30;
        /// stored 14 stays 14.
        /// </summary>
        protected virtual void OnArchivingEnabledChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.ArchivingEnabled = dataBoxConfigurationControl1.ArchivingEnabled;
            CurrentServer.DefaultDataBoxSetting.ArchivingPeriod = CurrentServer.DefaultDataBoxSetting.ArchivingPeriod == 0 ? dataBoxConfigurationControl1.ArchivingPeriod : CurrentServer.DefaultDataBoxSetting.ArchivingPeriod;
        }

        protected virtual void OnArchivingPeriodChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.ArchivingPeriod = dataBoxConfigurationControl1.ArchivingPeriod;
        }

        protected virtual void OnArchivingPathChangedForServer(object sender, EventArgs e)
        {
            CurrentServer.DefaultDataBoxSetting.ArchivingPath = dataBoxConfigurationControl1.ArchivingPath;
        }

        #endregion

        #region DataBox configuration

        /// <summary>
        /// The data-box handlers mirror the server ones but copy from dataBoxConfigurationControl2
        /// into CurrentDataBox.Settings.
        /// </summary>
        private void OnCombineLdt8201AndLdt8203ChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.CombineLdt8201AndLdt8203 = dataBoxConfigurationControl2.CombineLdt8201AndLdt8203;
        }

        private void OnDestinationPathChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.DestinationPath = dataBoxConfigurationControl2.DestinationPath;
        }

        private void OnFileModeChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.FileMode = dataBoxConfigurationControl2.FileMode;
        }

        private void OnCombineLdt8202ChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.CombineLdt8202 = dataBoxConfigurationControl2.CombineLdt8202;
        }

        /// <summary>
        /// Updates the override flag and shows or hides the per-box inputs; unchecking hides them
        /// but leaves the stored values as they are.
        /// </summary>
        private void OnOverwriteGlobalSettingsChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.OverwriteGlobalSettings = checkBox1.Checked;
            dataBoxConfigurationControl2.Visible = checkBox1.Checked;
        }

        /// <summary>
        /// Same false-to-true warning rule as for the server default, naming this box's own
        /// destination path.
        /// </summary>
        private void OnEmptyDirectoryBeforeRetrievalChangedForDataBox(object sender, EventArgs e)
        {
            var previous = CurrentDataBox.Settings.EmptyDirectoryBeforeRetrieval;
            CurrentDataBox.Settings.EmptyDirectoryBeforeRetrieval = dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrieval;
            if (previous != dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrieval && dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrieval)
            {
                ShowNoticeAboutEmptyingDirectoryBeforeRetrieval(CurrentDataBox.Settings.DestinationPath);
            }
        }

        private void OnForcedFileExtensionChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.ForcedFileExtension = dataBoxConfigurationControl2.ForcedFileExtension;
        }

        private void OnSpecialTreatmentChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.SpecialTreatment = dataBoxConfigurationControl2.SpecialTreatment;
        }

        private void OnSpecialTreatmentForcedFileNameChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.SpecialTreatmentForcedFileName = dataBoxConfigurationControl2.SpecialTreatmentForcedFileName;
        }

        /// <summary>
        /// Same zero-period seeding as for the server default.
        /// </summary>
        protected virtual void OnArchivingEnabledChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.ArchivingEnabled = dataBoxConfigurationControl2.ArchivingEnabled;
            CurrentDataBox.Settings.ArchivingPeriod = CurrentDataBox.Settings.ArchivingPeriod == 0 ? dataBoxConfigurationControl2.ArchivingPeriod : CurrentDataBox.Settings.ArchivingPeriod;
        }

        protected virtual void OnArchivingPeriodChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.ArchivingPeriod = dataBoxConfigurationControl2.ArchivingPeriod;
        }

        protected virtual void OnArchivingPathChangedForDataBox(object sender, EventArgs e)
        {
            CurrentDataBox.Settings.ArchivingPath = dataBoxConfigurationControl2.ArchivingPath;
        }

        #endregion

        /// <summary>
        /// Copies the server's fields and default settings into tabPage1, or hides that page for
        /// null. The text box assignments raise TextChanged, whose handlers write the same values
        /// back into CurrentServer. CurrentServer must therefore already point at this server, as
        /// OnSelectedNodeChanged ensures.
        /// </summary>
        protected virtual void UpdateServerConfigurationInputs(DataBoxServer server)
        {
            if (server != null)
            {
                tabPage1.Show();
                ctrlDisplayName.Text = server.Name;
                ctrlServerAddress.Text = server.ServerAddress?.Trim() ?? "";
                ctrlUsername.Text = server.Username;
                ctrlPassword.Text = server.Password;
                ctrlWorkstationName.Text = server.Workstation;

				dataBoxConfigurationControl1.DestinationPath = server.DefaultDataBoxSetting.DestinationPath;
				dataBoxConfigurationControl1.FileMode = server.DefaultDataBoxSetting.FileMode;
				dataBoxConfigurationControl1.CombineLdt8201AndLdt8203 = server.DefaultDataBoxSetting.CombineLdt8201AndLdt8203;
				dataBoxConfigurationControl1.CombineLdt8202 = server.DefaultDataBoxSetting.CombineLdt8202;
				dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrieval = server.DefaultDataBoxSetting.EmptyDirectoryBeforeRetrieval;
				dataBoxConfigurationControl1.ForcedFileExtension = server.DefaultDataBoxSetting.ForcedFileExtension;
				dataBoxConfigurationControl1.SpecialTreatment = server.DefaultDataBoxSetting.SpecialTreatment;
				dataBoxConfigurationControl1.SpecialTreatmentForcedFileName = server.DefaultDataBoxSetting.SpecialTreatmentForcedFileName;
				dataBoxConfigurationControl1.ArchivingEnabled = server.DefaultDataBoxSetting.ArchivingEnabled;
				dataBoxConfigurationControl1.ArchivingPeriod = server.DefaultDataBoxSetting.ArchivingPeriod;
				dataBoxConfigurationControl1.ArchivingPath = server.DefaultDataBoxSetting.ArchivingPath;

				// Shown here because RefreshTabControlVisibility only hides the tab control and
				// never shows it again.
				tabControl1.Show();
            }
            else
            {
                tabPage1.Hide();
            }
            RefreshTabControlVisibility();
        }

        /// <summary>
        /// Fills tabPage2 from the box's Settings, or hides it for null. The override check box is
        /// visible only for an active box, and the detailed inputs only when that check box is both
        /// visible and checked.
        /// </summary>
        protected virtual void UpdateDataBoxConfigurationInputs(DataBoxInformation dataBox)
        {
            if (dataBox != null)
            {
                tabPage2.Show();

				checkBox1.Checked = dataBox.Settings?.OverwriteGlobalSettings == true;
				dataBoxConfigurationControl2.DestinationPath = dataBox.Settings.DestinationPath;
				dataBoxConfigurationControl2.FileMode = dataBox.Settings.FileMode;
				dataBoxConfigurationControl2.CombineLdt8201AndLdt8203 = dataBox.Settings.CombineLdt8201AndLdt8203;
				dataBoxConfigurationControl2.CombineLdt8202 = dataBox.Settings.CombineLdt8202;
				dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrieval = dataBox.Settings.EmptyDirectoryBeforeRetrieval;
				dataBoxConfigurationControl2.ForcedFileExtension = dataBox.Settings.ForcedFileExtension;
				dataBoxConfigurationControl2.SpecialTreatment = dataBox.Settings.SpecialTreatment;
				dataBoxConfigurationControl2.SpecialTreatmentForcedFileName = dataBox.Settings.SpecialTreatmentForcedFileName;
				dataBoxConfigurationControl2.ArchivingEnabled = dataBox.Settings.ArchivingEnabled;
				dataBoxConfigurationControl2.ArchivingPeriod = dataBox.Settings.ArchivingPeriod;
				dataBoxConfigurationControl2.ArchivingPath = dataBox.Settings.ArchivingPath;

				tabControl1.Show();
            }
            else
            {
                tabPage2.Hide();
            }
            RefreshTabControlVisibility();
            // Done after filling, because setting checkBox1.Checked above triggers
            // OnOverwriteGlobalSettingsChangedForDataBox, which would otherwise leave the inputs
            // visible for an inactive box.
            checkBox1.Visible = dataBox?.Settings?.Active == true;
            dataBoxConfigurationControl2.Visible = checkBox1.Visible && checkBox1.Checked;
        }

        /// <summary>
        /// Hides the tab control when neither page is visible; the two update methods show it again
        /// when they fill a page.
        /// </summary>
        private void RefreshTabControlVisibility()
        {
            if (!tabPage1.Visible && !tabPage2.Visible)
            {
                tabControl1.Hide();
            }
        }

        /// <summary>
        /// Loads one server's data boxes and rebuilds its children. Settings are merged by box id:
        /// a new id stores the box's settings object in SettingsPerDataBox, a known id gives the
        /// box the stored object, and ids no longer returned are removed. Example: stored {1,2} and
        /// returned {2,3} keeps 2's stored settings, adds 3 and drops 1. On failure the node gets
        /// the warning icon with the message as tooltip, loses its children, and the exception is
        /// rethrown.
        /// </summary>
        protected virtual async Task RefreshDataBoxesAsync(ServerTreeNode serverNode)
        {
            try
            {
                // StartRefreshing is balanced by EndRefreshing in the outer finally, so the
                // controls come back even when the query throws.
                StartRefreshing();
				// The expansion state is captured before the children are replaced and restored
				// once the new ones are added.
				var nodeIsExpanded = serverNode.IsExpanded;
				serverNode.ImageIndex = ImageIndex_Spinner;
                serverNode.SelectedImageIndex = ImageIndex_Spinner;
                try
                {
                    var dataBoxes = await ResovleDataBoxesForServerAsync(serverNode.Server);
                    // Children are cleared only after the query succeeds, so the old list stays
                    // visible while loading.
                    serverNode.Nodes.Clear();
                    if (dataBoxes != null && dataBoxes.Length > 0)
                    {
                        var handledDataBoxIds = new List<string>();
                        foreach (var dataBox in dataBoxes)
                        {
                            var id = dataBox.Id.ToString();
                            handledDataBoxIds.Add(id);
                            if (!serverNode.Server.SettingsPerDataBox.ContainsKey(id))
                            {
                                serverNode.Server.SettingsPerDataBox.Add(id, dataBox.Settings);
                            }
                            else
                            {
                                dataBox.Settings = serverNode.Server.SettingsPerDataBox[id];
                            }

                            var dataBoxNode = new DataBoxTreeNode(dataBox, serverNode.Server);
                            serverNode.Nodes.Add(dataBoxNode);
                        }

                        foreach (var id in serverNode.Server.SettingsPerDataBox.Keys.Where(dataBoxId => !handledDataBoxIds.Contains(dataBoxId)).ToArray())
                        {
                            serverNode.Server.SettingsPerDataBox.Remove(id);
                        }
                    }
                    else
                    {
                        // An empty or null result drops every stored per-box setting for this
                        // server.
                        serverNode.Server.SettingsPerDataBox.Clear();
                    }

                    if (nodeIsExpanded)
                    {
                        serverNode.Expand();
                    }

                    serverNode.SelectedImageIndex = ImageIndex_Server;
                    serverNode.ImageIndex = ImageIndex_Server;
                    serverNode.ToolTipText = "";
                    // Hides button3 only when this server's inputs are the ones showing; refreshes
                    // of other servers leave it alone.
                    if (serverNode.Server == CurrentServer)
                    {
                        button3.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    serverNode.SelectedImageIndex = ImageIndex_Warning;
                    serverNode.ImageIndex = ImageIndex_Warning;
                    serverNode.ToolTipText = ex.Message;
                    serverNode.Nodes.Clear();
                    throw;
                }
            }
            finally
            {
                EndRefreshing();
            }
        }

        /// <summary>
        /// Starts a refresh for every root node at once and awaits them together. Each failed
        /// server already shows its warning icon; awaiting Task.WhenAll rethrows only the first
        /// failure, so one message is shown even if several fail.
        /// </summary>
        protected virtual async Task RefreshDataBoxesAsync()
        {
            var tasks = new Task[treeView1.Nodes.Count];
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                var serverNode = treeView1.Nodes[i];
                tasks[i] = RefreshDataBoxesAsync((ServerTreeNode)serverNode);
            }
            try
            {
                await Task.WhenAll(tasks);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts overlapping refreshes so that only the first StartRefreshing disables the
        /// controls and only the last EndRefreshing restores them. Example: three parallel server
        /// refreshes raise it to 1, 2, 3, and the controls return when it falls back to 0.
        /// </summary>
        private volatile int refreshsInProcess = 0;

        /// <summary>
        /// Enabled flag of each control, captured by the first StartRefreshing and restored by the
        /// last EndRefreshing.
        /// </summary>
        private Dictionary<Control, bool> oldEnableStates = new Dictionary<Control, bool>();

        /// <summary>
        /// Saves the current Enabled flag of the tree, buttons, groups and inputs, then disables
        /// them and suspends their layout. button3 is not in the set; OnRefreshDataBoxesClicked
        /// handles it itself.
        /// </summary>
        protected virtual void StartRefreshing()
        {
            if (Interlocked.Increment(ref refreshsInProcess) > 1) return;

            oldEnableStates = new Dictionary<Control, bool> {
                { treeView1, treeView1.Enabled },
                { button1, button1.Enabled },
                { button2, button2.Enabled },

                { dataBoxConfigurationControl1, dataBoxConfigurationControl1.Enabled },
                { dataBoxConfigurationControl2, dataBoxConfigurationControl2.Enabled },
                { checkBox1, checkBox1.Enabled },

                { ctrlDisplayName, ctrlDisplayName.Enabled },
                { groupBox1, groupBox1.Enabled },
                { groupBox2, groupBox2.Enabled },
                { groupBox3, groupBox3.Enabled },
                { ctrlServerAddress, ctrlServerAddress.Enabled },
                { ctrlUsername, ctrlUsername.Enabled },
                { ctrlPassword, ctrlPassword.Enabled },
                { ctrlWorkstationName, ctrlWorkstationName.Enabled },

                { button4, button4.Enabled }
            };

            foreach (var state in oldEnableStates)
            {
                state.Key.SuspendLayout();
                state.Key.Enabled = false;
            }
        }

        protected virtual void EndRefreshing()
        {
            // Restores each saved flag rather than enabling everything, so a control that was
            // disabled before the refresh stays disabled; each ResumeLayout pairs with a
            // SuspendLayout above.
            if (Interlocked.Decrement(ref refreshsInProcess) > 0) return;

            foreach (var state in oldEnableStates)
            {
                state.Key.Enabled = state.Value;
                state.Key.ResumeLayout();
            }
        }

        /// <summary>
        /// Matches root nodes to the server by reference, casting each root node to ServerTreeNode,
        /// and returns null when the server has no node.
        /// </summary>
        protected virtual ServerTreeNode FindServerInTree(DataBoxServer server)
        {
            foreach (ServerTreeNode curNode in treeView1.Nodes)
            {
                if (curNode.Server == server)
                {
                    return curNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches child nodes by reference to their DataBox.Settings rather than by box id, and
        /// returns null when none match.
        /// </summary>
        protected virtual DataBoxTreeNode FindDataBoxInServerTreeNode(ServerTreeNode server, DataBoxSetting dataBox)
        {
            foreach (DataBoxTreeNode curNode in server.Nodes)
            {
                if (curNode.DataBox.Settings == dataBox)
                {
                    return curNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Controls created in InitializeComponent; components holds both image lists and is
        /// disposed with the form.
        /// </summary>
        private IContainer components;
        private Button button1;
        private Button button2;
        private Button button4;
        private MixedCheckBoxesTreeView treeView1;
        private ImageList imageList1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Panel panel1;
        private GroupBox groupBox3;
        private TextBox ctrlDisplayName;
        private Label label6;
        private GroupBox groupBox2;
        private DataBoxConfigurationControl dataBoxConfigurationControl1;
        private Label label5;
        private GroupBox groupBox1;
        private TextBox ctrlWorkstationName;
        private Label label4;
        private TextBox ctrlPassword;
        private Label label3;
        private TextBox ctrlUsername;
        private Label label2;
        private TextBox ctrlServerAddress;
        private Label label1;
        private TabPage tabPage2;
        private Button button3;
        private DataBoxConfigurationControl dataBoxConfigurationControl2;
        private CheckBox checkBox1;
        private SplitContainer splitContainer1;
        private ImageList imageList2;

        /// <summary>
        /// Disposes the container and the image lists it holds before the base form disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires all the handlers above. The tree starts
        /// with placeholder nodes that setting Connections clears. dataBoxConfigurationControl1
        /// edits server defaults, and dataBoxConfigurationControl2 edits a single box and starts
        /// hidden. Flat buttons with an item height of 1 leave the tab headers a single pixel high.
        /// button4 carries DialogResult.OK and is the AcceptButton, so closing through it passes
        /// OnFormClosing's validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ConfigurationForm));
            var sampleDataBoxNode1 = new TreeNode("Datenbox #1", 2, 2);
            var sampleDataBoxNode2 = new TreeNode("Datenbox #2", 2, 2);
            var sampleDevelopmentServerNode = new TreeNode("fenlaNex Development", 1, 1, new TreeNode[] { sampleDataBoxNode1, sampleDataBoxNode2 });
            var sampleLoadingNode = new TreeNode("Lade...");
            var sampleStagingServerNode = new TreeNode("fenlaNex Staging", 1, 1, new TreeNode[] { sampleLoadingNode });
            this.button1 = new Button();
            this.imageList2 = new ImageList(this.components);
            this.button2 = new Button();
            this.button4 = new Button();
            this.treeView1 = new MixedCheckBoxesTreeView();
            this.imageList1 = new ImageList(this.components);
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel1 = new Panel();
            this.groupBox3 = new GroupBox();
            this.ctrlDisplayName = new TextBox();
            this.label6 = new Label();
            this.groupBox2 = new GroupBox();
            this.dataBoxConfigurationControl1 = new DataBoxConfigurationControl();
            this.label5 = new Label();
            this.groupBox1 = new GroupBox();
            this.button3 = new Button();
            this.ctrlWorkstationName = new TextBox();
            this.label4 = new Label();
            this.ctrlPassword = new TextBox();
            this.label3 = new Label();
            this.ctrlUsername = new TextBox();
            this.label2 = new Label();
            this.ctrlServerAddress = new TextBox();
            this.label1 = new Label();
            this.tabPage2 = new TabPage();
            this.checkBox1 = new CheckBox();
            this.dataBoxConfigurationControl2 = new DataBoxConfigurationControl();
            this.splitContainer1 = new SplitContainer();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.BackgroundImage = Resources.start;
            this.button1.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button1.ForeColor = Color.Lime;
            this.button1.ImageAlign = ContentAlignment.BottomRight;
            this.button1.ImageIndex = 0;
            this.button1.ImageList = this.imageList2;
            this.button1.Location = new Point(12, 572);
            this.button1.Name = "button1";
            this.button1.Size = new Size(32, 32);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.OnAddServerClick);
            // 
            // imageList2
            // 
            this.imageList2.Images.AddRange(Resources.ButtonImages);
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "plus-sign.png");
            this.imageList2.Images.SetKeyName(1, "minus-sign.png");
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.BackgroundImage = Resources.start;
            this.button2.Enabled = false;
            this.button2.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button2.ForeColor = Color.Red;
            this.button2.ImageAlign = ContentAlignment.BottomRight;
            this.button2.ImageIndex = 1;
            this.button2.ImageList = this.imageList2;
            this.button2.Location = new Point(50, 572);
            this.button2.Name = "button2";
            this.button2.Size = new Size(32, 32);
            this.button2.TabIndex = 3;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.OnRemoveServerClick);
            // 
            // button4
            // 
            this.button4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button4.DialogResult = DialogResult.OK;
            this.button4.Location = new Point(650, 576);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "&Schließen";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Name = "treeView1";
            sampleDataBoxNode1.ImageIndex = 2;
            sampleDataBoxNode1.Name = "Knoten2";
            sampleDataBoxNode1.SelectedImageIndex = 2;
            sampleDataBoxNode1.Text = "Datenbox #1";
            sampleDataBoxNode2.ImageIndex = 2;
            sampleDataBoxNode2.Name = "Knoten4";
            sampleDataBoxNode2.SelectedImageIndex = 2;
            sampleDataBoxNode2.Text = "Datenbox #2";
            sampleDevelopmentServerNode.ImageIndex = 1;
            sampleDevelopmentServerNode.Name = "Knoten0";
            sampleDevelopmentServerNode.SelectedImageIndex = 1;
            sampleDevelopmentServerNode.Text = "fenlaNex Development";
            sampleLoadingNode.Name = "Knoten6";
            sampleLoadingNode.Text = "Lade...";
            sampleStagingServerNode.ImageIndex = 1;
            sampleStagingServerNode.Name = "Knoten5";
            sampleStagingServerNode.SelectedImageIndex = 1;
            sampleStagingServerNode.Text = "fenlaNex Staging";
            this.treeView1.Nodes.AddRange(new TreeNode[] { sampleDevelopmentServerNode, sampleStagingServerNode });
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new Size(236, 558);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new TreeViewEventHandler(this.TreeView1_AfterCheck);
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.Images.AddRange(Resources.TreeImages);
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "spinner.gif");
            this.imageList1.Images.SetKeyName(1, "start.png");
            this.imageList1.Images.SetKeyName(2, "sampleStorage.png");
            this.imageList1.Images.SetKeyName(3, "dialog-warning.png");
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.ItemSize = new Size(0, 1);
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(473, 558);
            this.tabControl1.SizeMode = TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new Point(4, 5);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(465, 549);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Server";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new Point(-4, -12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(490, 565);
            this.panel1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.ctrlDisplayName);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new Point(7, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(459, 55);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Allgemein";
            // 
            // ctrlDisplayName
            // 
            this.ctrlDisplayName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlDisplayName.Location = new Point(122, 19);
            this.ctrlDisplayName.Name = "ctrlDisplayName";
            this.ctrlDisplayName.Size = new Size(331, 20);
            this.ctrlDisplayName.TabIndex = 1;
            this.ctrlDisplayName.TextChanged += new EventHandler(this.OnDisplayNameChangedForServer);
            this.ctrlDisplayName.KeyUp += new KeyEventHandler(this.OnDisplayNameKeyUpForServer);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new Size(110, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Name der Anbindung:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.dataBoxConfigurationControl1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new Point(7, 236);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(462, 322);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Standardeinstellungen";
            // 
            // dataBoxConfigurationControl1
            // 
            this.dataBoxConfigurationControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataBoxConfigurationControl1.ArchivingEnabled = false;
            this.dataBoxConfigurationControl1.ArchivingPath = "";
            this.dataBoxConfigurationControl1.ArchivingPeriod = 0;
            this.dataBoxConfigurationControl1.CombineLdt8201AndLdt8203 = false;
            this.dataBoxConfigurationControl1.CombineLdt8202 = false;
            this.dataBoxConfigurationControl1.DestinationPath = "";
            this.dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrieval = false;
            this.dataBoxConfigurationControl1.FileMode = default(DataBoxFileMode);
            this.dataBoxConfigurationControl1.ForcedFileExtension = "";
            this.dataBoxConfigurationControl1.Location = new Point(7, 47);
            this.dataBoxConfigurationControl1.Margin = new Padding(0);
            this.dataBoxConfigurationControl1.Name = "dataBoxConfigurationControl1";
            this.dataBoxConfigurationControl1.SpecialTreatment = default(DataBoxSpecialTreatment);
            this.dataBoxConfigurationControl1.Size = new Size(446, 270);
            this.dataBoxConfigurationControl1.SpecialTreatmentForcedFileName = "";
            this.dataBoxConfigurationControl1.TabIndex = 1;
            this.dataBoxConfigurationControl1.DestinationPathChanged += new EventHandler(this.OnDestinationPathChangedForServer);
            this.dataBoxConfigurationControl1.FileModeChanged += new EventHandler(this.OnFileModeChangedForServer);
            this.dataBoxConfigurationControl1.CombineLdt8201AndLdt8203Changed += new EventHandler(this.OnCombineLdt8201AndLdt8203ChangedForServer);
            this.dataBoxConfigurationControl1.CombineLdt8202Changed += new EventHandler(this.OnCombineLdt8202ChangedForServer);
            this.dataBoxConfigurationControl1.EmptyDirectoryBeforeRetrievalChanged += new EventHandler(this.OnEmptyDirectoryBeforeRetrievalChangedForServer);
            this.dataBoxConfigurationControl1.ForcedFileExtensionChanged += new EventHandler(this.OnForcedFileExtensionChangedForServer);
            this.dataBoxConfigurationControl1.SpecialTreatmentChanged += new EventHandler(this.OnSpecialTreatmentChangedForServer);
            this.dataBoxConfigurationControl1.SpecialTreatmentForcedFileNameChanged += new EventHandler(this.OnSpecialTreatmentForcedFileNameChangedForServer);
            this.dataBoxConfigurationControl1.ArchivingEnabledChanged += new EventHandler(this.OnArchivingEnabledChangedForServer);
            this.dataBoxConfigurationControl1.ArchivingPeriodChanged += new EventHandler(this.OnArchivingPeriodChangedForServer);
            this.dataBoxConfigurationControl1.ArchivingPathChanged += new EventHandler(this.OnArchivingPathChangedForServer);
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label5.Location = new Point(6, 17);
            this.label5.Name = "label5";
            this.label5.Size = new Size(450, 29);
            this.label5.TabIndex = 0;
            this.label5.Text = "Konfigurieren Sie hier die Standardeinstellungen für Nachrichten aus Ihren Datenboxen.";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.ctrlWorkstationName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ctrlPassword);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ctrlUsername);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ctrlServerAddress);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(7, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(459, 154);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server && Anmeldung";
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.button3.Location = new Point(122, 123);
            this.button3.Name = "button3";
            this.button3.Size = new Size(331, 23);
            this.button3.TabIndex = 8;
            this.button3.Text = "Datenboxen abfragen...";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new EventHandler(this.OnRefreshDataBoxesClicked);
            // 
            // ctrlWorkstationName
            // 
            this.ctrlWorkstationName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlWorkstationName.Location = new Point(122, 97);
            this.ctrlWorkstationName.Name = "ctrlWorkstationName";
            this.ctrlWorkstationName.Size = new Size(331, 20);
            this.ctrlWorkstationName.TabIndex = 7;
            this.ctrlWorkstationName.TextChanged += new EventHandler(this.OnWorkstationNameChangedForServer);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 100);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Arbeitsplatzname:";
            // 
            // ctrlPassword
            // 
            this.ctrlPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlPassword.Location = new Point(122, 71);
            this.ctrlPassword.Name = "ctrlPassword";
            this.ctrlPassword.Size = new Size(331, 20);
            this.ctrlPassword.TabIndex = 5;
            this.ctrlPassword.UseSystemPasswordChar = true;
            this.ctrlPassword.TextChanged += new EventHandler(this.OnPasswordChangedForServer);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Passwort:";
            // 
            // ctrlUsername
            // 
            this.ctrlUsername.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlUsername.Location = new Point(122, 45);
            this.ctrlUsername.Name = "ctrlUsername";
            this.ctrlUsername.Size = new Size(331, 20);
            this.ctrlUsername.TabIndex = 3;
            this.ctrlUsername.TextChanged += new EventHandler(this.OnUsernameChangedForServer);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(78, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Benutzername:";
            // 
            // ctrlServerAddress
            // 
            this.ctrlServerAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ctrlServerAddress.Location = new Point(122, 19);
            this.ctrlServerAddress.Name = "ctrlServerAddress";
            this.ctrlServerAddress.Size = new Size(331, 20);
            this.ctrlServerAddress.TabIndex = 1;
            this.ctrlServerAddress.TextChanged += new EventHandler(this.OnServerAddressChangedForServer);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adresse:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.dataBoxConfigurationControl2);
            this.tabPage2.Location = new Point(4, 5);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(465, 549);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Datenbox";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(6, 6);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(250, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Datenbox-Standardeinstellungen überschreiben";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.OnOverwriteGlobalSettingsChangedForDataBox);
            // 
            // dataBoxConfigurationControl2
            // 
            this.dataBoxConfigurationControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataBoxConfigurationControl2.ArchivingEnabled = false;
            this.dataBoxConfigurationControl2.ArchivingPath = "";
            this.dataBoxConfigurationControl2.ArchivingPeriod = 0;
            this.dataBoxConfigurationControl2.CombineLdt8201AndLdt8203 = false;
            this.dataBoxConfigurationControl2.CombineLdt8202 = false;
            this.dataBoxConfigurationControl2.DestinationPath = "";
            this.dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrieval = false;
            this.dataBoxConfigurationControl2.FileMode = default(DataBoxFileMode);
            this.dataBoxConfigurationControl2.ForcedFileExtension = "";
            this.dataBoxConfigurationControl2.Location = new Point(6, 26);
            this.dataBoxConfigurationControl2.Margin = new Padding(0);
            this.dataBoxConfigurationControl2.Name = "dataBoxConfigurationControl2";
            this.dataBoxConfigurationControl2.Size = new Size(446, 270);
            this.dataBoxConfigurationControl2.SpecialTreatment = default(DataBoxSpecialTreatment);
            this.dataBoxConfigurationControl2.SpecialTreatmentForcedFileName = "";
            this.dataBoxConfigurationControl2.TabIndex = 1;
            this.dataBoxConfigurationControl2.Visible = false;
            this.dataBoxConfigurationControl2.DestinationPathChanged += new EventHandler(this.OnDestinationPathChangedForDataBox);
            this.dataBoxConfigurationControl2.FileModeChanged += new EventHandler(this.OnFileModeChangedForDataBox);
            this.dataBoxConfigurationControl2.CombineLdt8201AndLdt8203Changed += new EventHandler(this.OnCombineLdt8201AndLdt8203ChangedForDataBox);
            this.dataBoxConfigurationControl2.CombineLdt8202Changed += new EventHandler(this.OnCombineLdt8202ChangedForDataBox);
            this.dataBoxConfigurationControl2.EmptyDirectoryBeforeRetrievalChanged += new EventHandler(this.OnEmptyDirectoryBeforeRetrievalChangedForDataBox);
            this.dataBoxConfigurationControl2.ForcedFileExtensionChanged += new EventHandler(this.OnForcedFileExtensionChangedForDataBox);
            this.dataBoxConfigurationControl2.SpecialTreatmentChanged += new EventHandler(this.OnSpecialTreatmentChangedForDataBox);
            this.dataBoxConfigurationControl2.SpecialTreatmentForcedFileNameChanged += new EventHandler(this.OnSpecialTreatmentForcedFileNameChangedForDataBox);
            this.dataBoxConfigurationControl2.ArchivingEnabledChanged += new EventHandler(this.OnArchivingEnabledChangedForDataBox);
            this.dataBoxConfigurationControl2.ArchivingPeriodChanged += new EventHandler(this.OnArchivingPeriodChangedForDataBox);
            this.dataBoxConfigurationControl2.ArchivingPathChanged += new EventHandler(this.OnArchivingPathChangedForDataBox);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(12, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new Size(713, 558);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // ConfigurationForm
            // 
            this.AcceptButton = this.button4;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(737, 611);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Datenbox-Anbindungen konfigurieren...";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
