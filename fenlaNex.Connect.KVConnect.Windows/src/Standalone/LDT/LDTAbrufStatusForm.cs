/*
 * Shows the stored runs of an LDT findings retrieval job and the state of one selected run. The
 * constructor connects the inbox and outbox archives and calls FillAblaufComboBox. That method
 * reads every *.job JSON file in the job's run folder, sorts them, lists them in the combo box and
 * restores or sets a selection. FillJobFields then deserializes the selected file into StateInfo
 * and fills the trigger, MDN, status and delivery controls. The link-label and double-click
 * handlers look up message ids in the inbox or outbox archive and open them in a MessageForm.
 * Refresh and Delete both rebuild the list, and the methods share the currentFilename and
 * StateInfo fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.telvenor.KVConnectClient.Messages;
using fenlaNex.Connect.KVConnect.BL.Models;
using fenlaNex.Connect.KVConnect.BL.Processing.LDT;
using fenlaNex.Connect.KVConnect.BL.Services;
using fenlaNex.Connect.KVConnect.BL.Standalone.Configuration;
using fenlaNex.Connect.KVConnect.Windows.Properties;
using fenlaNex.Connect.KVConnect.Windows.Standalone.Postbox;
using Newtonsoft.Json;

namespace fenlaNex.Connect.KVConnect.Windows.Standalone.LDT
{
    /// <summary>
    /// Modeless tool window for one JobConfig, with no taskbar entry and a fixed border.
    /// </summary>
    public class LDTAbrufStatusForm : Form
    {
        /// <summary>
        /// State of the selected run as last deserialized by FillJobFields, and null when nothing
        /// is selected; the double-click handler reads it to tell failed deliveries from openable
        /// ones.
        /// </summary>
        private LDTBefundGetRunState StateInfo = null;
        /// <summary>
        /// Full path of the selected run's .job file; FillAblaufComboBox uses it to re-select the
        /// same run after a reload, and Delete removes this file.
        /// </summary>
        private String currentFilename;

        /// <summary>
        /// Delivery, MDN and status messages are looked up here.
        /// </summary>
        private ArchivMessageService inboxArchiv = new ArchivMessageService(ArchivMessageService.ArchivType.Inbox);
        /// <summary>
        /// Only the trigger message itself is looked up here, because it is the one message this
        /// side sent.
        /// </summary>
        private ArchivMessageService outboxArchiv = new ArchivMessageService(ArchivMessageService.ArchivType.Outbox);

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label AblaufLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox AblaufComboBox;
        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.GroupBox AblaufGroupBox;
        private System.Windows.Forms.TextBox StatusText;
        private System.Windows.Forms.TextBox StatusDateText;
        private System.Windows.Forms.TextBox TriggerMdnDateText;
        private System.Windows.Forms.TextBox TriggerSendDateText;
        private System.Windows.Forms.LinkLabel StatusIdLinkLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel TriggerMdnIdLinkLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel TriggerIdLinkLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView LieferungenListView;

        public KVCUserConfig UserConfig { get; private set; }
        public JobConfig JobConfig { get; private set; }
        public StandalonePlugin Plugin { get; private set; }

        /// <summary>
        /// InitializeComponent must run first, because FillAblaufComboBox and FillJobFields write
        /// to the controls it creates. The archives are connected before the first fill, so the
        /// link handlers can be used as soon as the form is shown.
        /// </summary>
        public LDTAbrufStatusForm(JobConfig jobConfig, KVCUserConfig userConfig, StandalonePlugin plugin)
        {

            InitializeComponent();

            JobConfig = jobConfig ?? throw new ArgumentNullException("jobConfig");
            UserConfig = userConfig ?? throw new ArgumentNullException("userConfig");
            Plugin = plugin ?? throw new ArgumentNullException("plugin");

            this.Text = jobConfig.Name;
            inboxArchiv.Connect(userConfig.InboxPath);
            outboxArchiv.Connect(userConfig.OutboxPath);

            FillAblaufComboBox();
        }

        /// <summary>
        /// Rebuilds the run list from disk and keeps the current run selected when its file still
        /// exists among the first 25 entries. Otherwise it selects the first entry, or clears the
        /// selection when the list is empty.
        /// </summary>
        private void FillAblaufComboBox()
        {
            AblaufComboBox.Items.Clear();

            var path = JobConfig.GetOrCreateRunFolder(UserConfig);
            if (Directory.Exists(path))
            {
                // Subfolders of the run folder are searched too.
                var files = Directory.GetFiles(path, "*.job", SearchOption.AllDirectories);
                var jobInfos = new List<RunInfo>();
                foreach (var file in files)
                {
                    var fileContents = File.ReadAllText(file);
                    // Empty files are skipped without a message; invalid JSON is logged to debug
                    // output and skipped; content that deserializes to null is skipped as well.
                    if (!string.IsNullOrEmpty(fileContents))
                    {
                        LDTBefundGetRunState runInfo;
                        try
                        {
                            runInfo = JsonConvert.DeserializeObject<LDTBefundGetRunState>(fileContents);
                        }
                        catch (Exception exc)
                        {
                            Debug.WriteLine("Fehler beim lesen der Job-Infos: " + file + ":" + exc.ToString());
                            continue;
                        }
                        if (runInfo == null)
                        {
                            continue;
                        }
                        var info = new RunInfo() { Filename = file };
                        // The display uses the culture's date format, but the sort key uses
                        // yyyyMMddHHmmss, so plain string order matches time order. Without a date
                        // the run id serves as both values; with neither, Display and SortInfo
                        // stay null.
                        if (runInfo.CreatedDate.HasValue)
                        {
                            info.Display = runInfo.CreatedDate.Value.ToString();
                            info.SortInfo = runInfo.CreatedDate.Value.ToString("yyyyMMddHHmmss");
                        }
                        else if (!string.IsNullOrEmpty(runInfo.Id))
                        {
                            info.Display = runInfo.Id;
                            info.SortInfo = runInfo.Id;
                        }

                        // Finished runs get prefix 1 and all others get prefix 9, including runs
                        // with no display text. After the descending sort, open runs therefore
                        // come first and the newest run leads each group. A run with no date or id
                        // gets the key "9|" alone and sorts after the dated open runs.
                        if (!string.IsNullOrEmpty(info.Display) && runInfo.IsReady)
                        {
                            info.Display += " (beendet)";
                            info.SortInfo = "1|" + info.SortInfo;
                        }
                        else
                        {
                            info.SortInfo = "9|" + info.SortInfo;
                        }
                        jobInfos.Add(info);
                    }
                }

                // Negating CompareTo gives descending order; for "9|x" against "1|y" the
                // comparison is positive, becomes negative, and the open run sorts first.
                jobInfos.Sort(
                    (RunInfo r1, RunInfo r2) => r1.SortInfo.CompareTo(r2.SortInfo) * -1
                );

                foreach (var jobInfo in jobInfos)
                {
                    // Only the first 25 sorted runs are listed; older ones are still read but not
                    // shown.
                    if (AblaufComboBox.Items.Count < 25)
                    {
                        AblaufComboBox.Items.Add(jobInfo);
                        if (jobInfo.Filename.Equals(currentFilename, StringComparison.OrdinalIgnoreCase))
                        {
                            AblaufComboBox.SelectedItem = jobInfo;
                        }
                    }
                }
            }

            if (AblaufComboBox.Items.Count > 0)
            {
                if (AblaufComboBox.SelectedItem == null)
                {
                    AblaufComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                AblaufComboBox.SelectedIndex = -1;
            }

            // Selecting an item raises SelectedIndexChanged, which already calls FillJobFields,
            // but that event does not fire when the index stays the same (for example -1 to -1).
            // This explicit call makes the fields always match the new list.
            FillJobFields();
        }

        /// <summary>
        /// Loads the selected .job file into StateInfo and shows its trigger, MDN and status data
        /// and one list row per delivery message id. With no selection it clears every field,
        /// resets the shared state and disables the list and both buttons.
        /// </summary>
        private void FillJobFields()
        {
            if (AblaufComboBox.SelectedItem != null)
            {
                var runInfo = (RunInfo)AblaufComboBox.SelectedItem;
                currentFilename = runInfo.Filename;

                // If the file is empty or its JSON fails, StateInfo is not reassigned here and
                // keeps the value it held before.
                var fileContents = File.ReadAllText(runInfo.Filename);
                if (!string.IsNullOrEmpty(fileContents))
                {
                    try
                    {
                        StateInfo = JsonConvert.DeserializeObject<LDTBefundGetRunState>(fileContents);
                    }
                    catch (Exception exc)
                    {
                        Debug.WriteLine("Fehler beim lesen der Job-Infos: " + runInfo.Filename + ":" + exc.ToString());
                    }
                }

                LieferungenListView.Items.Clear();
                if (StateInfo != null)
                {
                    TriggerSendDateText.Text = StateInfo.TriggerSendDate.HasValue ? StateInfo.TriggerSendDate.Value.ToString() : "";
                    TriggerIdLinkLabel.Text = StateInfo.TiggerMsgId ?? "";
                    TriggerMdnIdLinkLabel.Text = StateInfo.TriggerMdnMsgId ?? "";
                    TriggerMdnDateText.Text = StateInfo.TriggerMdnDate.HasValue ? StateInfo.TriggerMdnDate.Value.ToString() : "";

                    StatusIdLinkLabel.Text = StateInfo.StatusMsgId;
                    StatusDateText.Text = StateInfo.StatusMsgDate.HasValue ? StateInfo.StatusMsgDate.Value.ToString() : "";

                    // StatusReturn codes 1 to 3 map to German status texts; any other value shows
                    // an empty field.
                    switch (StateInfo.StatusReturn)
                    {
                        case 1:
                            StatusText.Text = "Befundabruf nicht unterstützt";
                            break;
                        case 2:
                            StatusText.Text = "keine Befunde vorhanden";
                            break;
                        case 3:
                            StatusText.Text = "Befunde werden versendet";
                            break;
                        default:
                            StatusText.Text = "";
                            break;
                    }

                    LieferungenListView.Items.Clear();
                    var dataSource = new List<LieferungInfo>();
                    if (StateInfo.LieferungMsgIds != null)
                    {
                        // Each delivery id becomes one row. Status holds that id's error text from
                        // LieferungMsgIdsError. The receipt column holds the MDN entry from
                        // LieferungMdnMsgIds followed by the same error text, so an error appears
                        // in both columns.
                        foreach (var msgId in StateInfo.LieferungMsgIds)
                        {
                            LieferungInfo info = new LieferungInfo() { Message = msgId };

                            string status = "";
                            if (StateInfo.LieferungMsgIdsError?.ContainsKey(msgId) ?? false)
                            {
                                status = status + StateInfo.LieferungMsgIdsError[msgId] + " ";
                            }

                            string mdn = "";
                            if (StateInfo.LieferungMdnMsgIds?.ContainsKey(msgId) ?? false)
                            {
                                mdn = mdn + StateInfo.LieferungMdnMsgIds[msgId] + " ";
                            }
                            if (StateInfo.LieferungMsgIdsError?.ContainsKey(msgId) ?? false)
                            {
                                mdn = mdn + StateInfo.LieferungMsgIdsError[msgId] + " ";
                            }
                            // Known English diagnostic phrases inside the receipt text are
                            // replaced by German wording; any other text passes through unchanged.
                            mdn = mdn.Trim()
                                .Replace("Return Path empty", "Return Path nicht gesetzt!")
                                .Replace("Disposition-Notification-To empty", "Disposition-Notification-To nicht gesetzt!")
                                .Replace("Disposition-Notification-To and Return-Path different", "Disposition-Notification-To und Return-Path sind unterschliedlich!")
                                .Replace("address.notfound", "MDN Adresse nicht gefunden")
                                ;

                            info.Mdn = mdn;
                            info.State = status.Trim();

                            dataSource.Add(info);
                        }
                    }

                    // Columns are built from LieferungInfo only on the first fill; later fills
                    // only swap the row objects. The renaming matches each column's Name against
                    // the property names Message, Mdn and State.
                    if (LieferungenListView.Columns.Count == 0)
                    {
                        LieferungenListView.GenerateColumns(typeof(LieferungInfo));
                        LieferungenListView.SetObjects(dataSource);
                        LieferungenListView.Columns.Cast<ColumnHeader>().ToList().ForEach(x =>
                        {
                            // Column widths fit the header text, measured before the headers are
                            // renamed.
                            x.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        });
                        Tuple<String, String>[] renameColumsKeyName = new Tuple<string, string>[] {
                            new Tuple<String, String>("Message", "Id"),
                            new Tuple<String, String>("Mdn", "Eingangsbestätigung"),
                            new Tuple<String, String>("State", "Status")
                        };
                        LieferungenListView.Columns.Cast<ColumnHeader>().ToList().ForEach(x =>
                        {
                            foreach (var colNameKey in renameColumsKeyName)
                            {
                                if (colNameKey.Item1.Equals(x.Name))
                                {
                                    x.Text = colNameKey.Item2;
                                }
                            }
                        });
                    }
                    else
                    {
                        LieferungenListView.SetObjects(dataSource);
                    }
                }

                LieferungenListView.Enabled = true;
                RefreshButton.Enabled = true;
                DeleteButton.Enabled = true;
            }
            else
            {
                currentFilename = null;
                StateInfo = null;

                TriggerSendDateText.Text = "";
                TriggerIdLinkLabel.Text = "";
                TriggerMdnDateText.Text = "";
                TriggerMdnIdLinkLabel.Text = "";

                StatusDateText.Text = "";
                StatusIdLinkLabel.Text = "";
                StatusText.Text = "";

                LieferungenListView.Items.Clear();
                LieferungenListView.Enabled = false;
                RefreshButton.Enabled = false;
                DeleteButton.Enabled = false;
            }
        }

        private void OnRunSelectedIndexChanged(object sender, EventArgs e)
        {
            FillJobFields();
        }

        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            FillAblaufComboBox();
        }

        /// <summary>
        /// Deletes the selected run's file and reloads. Setting currentFilename to an empty string
        /// matches no entry, so the reload selects the first remaining run, or none.
        /// </summary>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(currentFilename))
            {
                if (File.Exists(currentFilename))
                {
                    File.Delete(currentFilename);
                }
                currentFilename = "";
                FillAblaufComboBox();
            }
        }

        /// <summary>
        /// Reads the LieferungInfo from the selected item's Tag. A delivery that has an error entry
        /// shows that error text instead of opening a message. Otherwise, if its id is a known
        /// delivery id, the message is loaded from the inbox archive.
        /// </summary>
        private async void OnLieferungListDoubleClick(object sender, EventArgs e)
        {
            if (LieferungenListView.SelectedItems.Count > 0)
            {
                var selected = LieferungenListView.SelectedItems[0].Tag as LieferungInfo;

                if(StateInfo != null && !string.IsNullOrEmpty(selected?.Message))
                {
                    if(StateInfo.LieferungMsgIdsError?.ContainsKey(selected.Message) ?? false)
                    {
                        string errorMsg = StateInfo.LieferungMsgIdsError[selected.Message];
                        MessageBox.Show(errorMsg, "Fehler in Lieferungsmessage", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (StateInfo.LieferungMsgIds?.Contains(selected.Message) ?? false)
                    {
                        await ShowMessageAsync(selected.Message, inboxArchiv, System.Threading.CancellationToken.None);
                    }
                }
            }
        }

        /// <summary>
        /// The trigger id is the outgoing request, so it is looked up in the outbox archive.
        /// </summary>
        private async void OnTriggerIdClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            await ShowMessageAsync(TriggerIdLinkLabel.Text, outboxArchiv, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// The MDN for the trigger is an incoming message, so the inbox archive is used.
        /// </summary>
        private async void OnTriggerMdnIdClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            await ShowMessageAsync(TriggerMdnIdLinkLabel.Text, inboxArchiv, System.Threading.CancellationToken.None);
        }

        private async void OnStatusIdClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            await ShowMessageAsync(StatusIdLinkLabel.Text, inboxArchiv, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Empty ids are ignored, and a null result from the archive shows nothing. Any exception
        /// from the lookup or the dialog is shown to the user in a message box instead of leaving
        /// the async event handler.
        /// </summary>
        private async Task ShowMessageAsync(String msgId, ArchivMessageService service, System.Threading.CancellationToken cancellationToken)
        {
            if(!string.IsNullOrEmpty(msgId))
            {
                try
                {
                    var msg = await service.GetMessageAsync(msgId, cancellationToken);
                    if(msg != null)
                    {
                        using (var showMessageForm = new MessageForm(msg))
                        {
                            // Shown modally, and the using block disposes the MessageForm when the
                            // dialog closes.
                            showMessageForm.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.AblaufLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.AblaufComboBox = new System.Windows.Forms.ComboBox();
            this.RefreshButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AblaufGroupBox = new System.Windows.Forms.GroupBox();
            this.LieferungenListView = new System.Windows.Forms.ListView();
            this.StatusText = new System.Windows.Forms.TextBox();
            this.StatusDateText = new System.Windows.Forms.TextBox();
            this.TriggerMdnDateText = new System.Windows.Forms.TextBox();
            this.TriggerSendDateText = new System.Windows.Forms.TextBox();
            this.StatusIdLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.TriggerMdnIdLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.TriggerIdLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AblaufGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AblaufLabel
            // 
            this.AblaufLabel.AutoSize = true;
            this.AblaufLabel.Location = new System.Drawing.Point(12, 9);
            this.AblaufLabel.Name = "AblaufLabel";
            this.AblaufLabel.Size = new System.Drawing.Size(37, 13);
            this.AblaufLabel.TabIndex = 0;
            this.AblaufLabel.Text = "Ablauf";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Trigger";
            // 
            // AblaufComboBox
            // 
            this.AblaufComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AblaufComboBox.FormattingEnabled = true;
            this.AblaufComboBox.Location = new System.Drawing.Point(15, 26);
            this.AblaufComboBox.Name = "AblaufComboBox";
            this.AblaufComboBox.Size = new System.Drawing.Size(362, 21);
            this.AblaufComboBox.TabIndex = 2;
            this.AblaufComboBox.SelectedIndexChanged += new System.EventHandler(this.OnRunSelectedIndexChanged);
            // 
            // RefreshButton
            // 
            this.RefreshButton.Image = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.reload_icon;
            this.RefreshButton.Location = new System.Drawing.Point(383, 19);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(32, 32);
            this.RefreshButton.TabIndex = 3;
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Image = global::fenlaNex.Connect.KVConnect.Windows.Properties.Resources.Actions_edit_delete_icon;
            this.DeleteButton.Location = new System.Drawing.Point(421, 19);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(32, 32);
            this.DeleteButton.TabIndex = 4;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // AblaufGroupBox
            // 
            this.AblaufGroupBox.Controls.Add(this.LieferungenListView);
            this.AblaufGroupBox.Controls.Add(this.StatusText);
            this.AblaufGroupBox.Controls.Add(this.StatusDateText);
            this.AblaufGroupBox.Controls.Add(this.TriggerMdnDateText);
            this.AblaufGroupBox.Controls.Add(this.TriggerSendDateText);
            this.AblaufGroupBox.Controls.Add(this.StatusIdLinkLabel);
            this.AblaufGroupBox.Controls.Add(this.label9);
            this.AblaufGroupBox.Controls.Add(this.TriggerMdnIdLinkLabel);
            this.AblaufGroupBox.Controls.Add(this.label6);
            this.AblaufGroupBox.Controls.Add(this.TriggerIdLinkLabel);
            this.AblaufGroupBox.Controls.Add(this.label5);
            this.AblaufGroupBox.Controls.Add(this.label3);
            this.AblaufGroupBox.Controls.Add(this.label2);
            this.AblaufGroupBox.Controls.Add(this.label1);
            this.AblaufGroupBox.Location = new System.Drawing.Point(13, 54);
            this.AblaufGroupBox.Name = "AblaufGroupBox";
            this.AblaufGroupBox.Size = new System.Drawing.Size(507, 387);
            this.AblaufGroupBox.TabIndex = 5;
            this.AblaufGroupBox.TabStop = false;
            this.AblaufGroupBox.Text = "Ablauf:";
            // 
            // LieferungenListView
            // 
            this.LieferungenListView.FullRowSelect = true;
            this.LieferungenListView.Location = new System.Drawing.Point(9, 230);
            this.LieferungenListView.MultiSelect = false;
            this.LieferungenListView.Name = "LieferungenListView";
            this.LieferungenListView.ShowGroups = false;
            this.LieferungenListView.Size = new System.Drawing.Size(487, 151);
            this.LieferungenListView.TabIndex = 14;
            this.LieferungenListView.UseCompatibleStateImageBehavior = false;
            this.LieferungenListView.View = System.Windows.Forms.View.Details;
            this.LieferungenListView.DoubleClick += new System.EventHandler(this.OnLieferungListDoubleClick);
            // 
            // StatusText
            // 
            this.StatusText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusText.Location = new System.Drawing.Point(9, 178);
            this.StatusText.Name = "StatusText";
            this.StatusText.ReadOnly = true;
            this.StatusText.Size = new System.Drawing.Size(487, 20);
            this.StatusText.TabIndex = 11;
            // 
            // StatusDateText
            // 
            this.StatusDateText.Location = new System.Drawing.Point(9, 152);
            this.StatusDateText.Name = "StatusDateText";
            this.StatusDateText.ReadOnly = true;
            this.StatusDateText.Size = new System.Drawing.Size(132, 20);
            this.StatusDateText.TabIndex = 9;
            // 
            // TriggerMdnDateText
            // 
            this.TriggerMdnDateText.Location = new System.Drawing.Point(9, 88);
            this.TriggerMdnDateText.Name = "TriggerMdnDateText";
            this.TriggerMdnDateText.ReadOnly = true;
            this.TriggerMdnDateText.Size = new System.Drawing.Size(132, 20);
            this.TriggerMdnDateText.TabIndex = 7;
            // 
            // TriggerSendDateText
            // 
            this.TriggerSendDateText.Location = new System.Drawing.Point(9, 45);
            this.TriggerSendDateText.Name = "TriggerSendDateText";
            this.TriggerSendDateText.ReadOnly = true;
            this.TriggerSendDateText.Size = new System.Drawing.Size(132, 20);
            this.TriggerSendDateText.TabIndex = 5;
            // 
            // StatusIdLinkLabel
            // 
            this.StatusIdLinkLabel.AutoSize = true;
            this.StatusIdLinkLabel.Location = new System.Drawing.Point(147, 155);
            this.StatusIdLinkLabel.Name = "StatusIdLinkLabel";
            this.StatusIdLinkLabel.Size = new System.Drawing.Size(76, 13);
            this.StatusIdLinkLabel.TabIndex = 1;
            this.StatusIdLinkLabel.TabStop = true;
            this.StatusIdLinkLabel.Text = "<STATUS ID>";
            this.StatusIdLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnStatusIdClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Empfangsdatum";
            // 
            // TriggerMdnIdLinkLabel
            // 
            this.TriggerMdnIdLinkLabel.AutoSize = true;
            this.TriggerMdnIdLinkLabel.Location = new System.Drawing.Point(147, 91);
            this.TriggerMdnIdLinkLabel.Name = "TriggerMdnIdLinkLabel";
            this.TriggerMdnIdLinkLabel.Size = new System.Drawing.Size(110, 13);
            this.TriggerMdnIdLinkLabel.TabIndex = 8;
            this.TriggerMdnIdLinkLabel.TabStop = true;
            this.TriggerMdnIdLinkLabel.Text = "<TRIGGER MDN ID>";
            this.TriggerMdnIdLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnTriggerMdnIdClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "MDN-Empfang";
            // 
            // TriggerIdLinkLabel
            // 
            this.TriggerIdLinkLabel.AutoSize = true;
            this.TriggerIdLinkLabel.Location = new System.Drawing.Point(147, 48);
            this.TriggerIdLinkLabel.Name = "TriggerIdLinkLabel";
            this.TriggerIdLinkLabel.Size = new System.Drawing.Size(30, 13);
            this.TriggerIdLinkLabel.TabIndex = 6;
            this.TriggerIdLinkLabel.TabStop = true;
            this.TriggerIdLinkLabel.Text = "<ID>";
            this.TriggerIdLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnTriggerIdClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Sendedatum";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Lieferung";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Status";
            // 
            // LDTAbrufStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 453);
            this.Controls.Add(this.AblaufGroupBox);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.RefreshButton);
            this.Controls.Add(this.AblaufComboBox);
            this.Controls.Add(this.AblaufLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LDTAbrufStatusForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "LDTAbrufStatusForm";
            this.AblaufGroupBox.ResumeLayout(false);
            this.AblaufGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
