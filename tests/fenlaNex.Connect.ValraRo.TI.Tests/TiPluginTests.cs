/*
 * Runs the two standalone TI plugins against the shared TiPluginStandIns fixture, which xUnit
 * creates once for the class, so all tests share its servers and mailboxes. Each test configures a
 * plugin with Settings and hands RunWindows a start action and a step function. Every 250 ms,
 * RunWindows closes message boxes, collecting their texts, and passes every other window to step,
 * which moves through a stage counter and clicks buttons until it reports done. After Shutdown,
 * each test checks the collected texts, the mails stored by the KIM server, the lab server's
 * output or files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.TI.Infrastructure.Kim;
using fenlaNex.Connect.TI.Infrastructure.Windows.Forms;
using MimeKit;
using Xunit;
using EArztWin = fenlaNex.Connect.EArzt.Windows.Standalone;
using SoldaviaWin = fenlaNex.Connect.ValraRo.TI.Windows.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Tests
{
    /// <summary>
    /// The TI plugins as the program joins them (new, SetConfiguration, Start, a menu item or the
    /// external trigger), their windows driven on a UI thread of their own under Xvfb the way a
    /// user clicks through them, against the stand-ins.
    /// </summary>
    public class TiPluginTests : IClassFixture<TiPluginStandIns>
    {
        private readonly TiPluginStandIns standIns;

        public TiPluginTests(TiPluginStandIns standIns)
        {
            this.standIns = standIns;
        }

        [Fact]
        public void LabDocumentIsSignedSentByKimToTheLabsAddressAndReportedBack()
        {
            var plugin = new SoldaviaWin.StandalonePlugin();
            var settings = standIns.Settings(plugin.Crypt, "soldavia");
            // With this setting the window is expected to fetch the lab's document when it opens,
            // which stage 0 waits for.
            settings["AutoRequestUnsignedDocuments"] = "True";
            plugin.SetConfiguration(settings);
            // 0 waits for the fetched document and a card, 1 for the end of signing, 2 for the
            // send report.
            var stage = 0;

            var messages = RunWindows(invoker =>
            {
                plugin.Start(invoker);
                plugin.GetMenuItems().Single().SubItems.Single(i => i.Text == "Signieren und Versenden").Action();
            }, (form, shown) =>
            {
                // Other windows, such as the hidden main form's children, are skipped until the
                // sign window is open.
                if (!(form is SoldaviaWin.Process.SignForm)) return false;
                var documents = (ListView)Find(form, "lvDocuments");
                // Waits for the one fetched document, a card selection past index 0 and the
                // message about the fetch before signing.
                if (stage == 0 && documents.Items.Count == 1 && ((ComboBox)Find(form, "comboCard")).SelectedIndex > 0 && shown.Any(m => m.Contains("abgerufen")))
                {
                    stage = 1;
                    ((Button)Find(form, "btnSign")).PerformClick();
                }
                else if (stage == 1 && documents.Items.Count == 0 && shown.Any(m => m.StartsWith("Signiervorgang")))
                {
                    // Signed documents leave the list, so an empty list together with the
                    // "Signiervorgang" message means signing is done.
                    stage = 2;
                    ((Button)Find(form, "btnSend")).PerformClick();
                }
                else if (stage == 2 && shown.Any(m => m.StartsWith("Emailversand")))
                {
                    // Closing the window and returning true lets RunWindows finish once no window
                    // but its own is left.
                    form.Close();
                    return true;
                }
                return false;
            });
            plugin.Shutdown();

            Assert.Contains("Signiervorgang durchgeführt: 1/1 erfolgreich.", messages);
            // Earlier tests may also have sent mail to the lab address, so the service header
            // picks out the SoldaVia delivery.
            var mail = standIns.Mails(TiPluginStandIns.Lab).Single(m => m.Headers["X-KIM-Dienstkennung"] == "SoldaVia;Lieferung;V1.0");
            var pdf = mail.Attachments.OfType<MimePart>().Single();
            Assert.Equal("d_1.pdf", pdf.FileName);
            Assert.Equal("Muster06", pdf.Headers["Content-Description"]);
            var signed = Path.Combine(standIns.Dir, "received.pdf");
            // The attachment is decoded into a file because IsSignedPdf takes a path.
            using (var file = File.Create(signed)) pdf.Content.DecodeTo(file);
            Assert.True(PdfInformationProvider.IsSignedPdf(signed));
            // The lab server reports the delivery asynchronously, so its output is polled for up
            // to 50 × 100 ms = 5 seconds.
            for (var i = 0; i < 50 && !standIns.LabOutput.Any(l => l.Contains("muster6.pdf")); i++) Thread.Sleep(100);
            Assert.Contains(standIns.LabOutput, l => l.Contains("(muster6.pdf): SignedPassed"));
        }

        [Fact]
        public void TriggerFileBringsUpTheSignWindowAndTheLetterIsSignedAndSentWithItsAttachments()
        {
            var plugin = new EArztWin.StandalonePlugin();
            var settings = standIns.Settings(plugin.Crypt, "earzt");
            var unsigned = settings["PathOfUnsignedFiles"];
            File.WriteAllBytes(Path.Combine(unsigned, "brief.pdf"), TiPluginStandIns.MinimalPdf("Arztbrief"));
            File.WriteAllText(Path.Combine(unsigned, "brief.xml"), "<ClinicalDocument/>");
            File.WriteAllText(Path.Combine(unsigned, "befund.txt"), "Befund");
            File.WriteAllBytes(Path.Combine(unsigned, "bild.png"), new byte[] { 137, 80, 78, 71 });
            // The trigger lists the letter PDF, the CDA, a text file and one more attachment; its
            // guid is expected to become the mail's Message-Id.
            File.WriteAllText(Path.Combine(unsigned, "brief.trigger"),
                $"<eArztbrief><context><sender>{TiPluginStandIns.Sender}</sender><recipient>{TiPluginStandIns.Lab}</recipient><guid>eab-4711</guid>" +
                "<title>Arztbrief Mustermann</title><body>Anbei der Brief</body></context>" +
                "<files><pdf>brief.pdf</pdf><cda>brief.xml</cda><txt>befund.txt</txt><attachment>bild.png</attachment></files></eArztbrief>");
            plugin.SetConfiguration(settings);
            var stage = 0;

            var messages = RunWindows(invoker =>
            {
                plugin.Start(invoker);
                // Writes an empty file in the temp folder, named by the trigger prefix with the
                // client hash appended, to raise the external trigger that brings up the sign
                // window.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), invoker.AppendClientHash(EArztWin.StandalonePlugin.LocalTriggerEventNamePrefix)), "");
            }, (form, shown) =>
            {
                if (!(form is EArztWin.Process.SignForm)) return false;
                var letters = (ListBox)Find(form, "PDFListBox");
                // The letter must be selected before SignButton acts on it.
                if (stage == 0 && letters.Items.Count == 1 && ((ComboBox)Find(form, "comboCard")).SelectedIndex > 0)
                {
                    stage = 1;
                    letters.SelectedIndex = 0;
                    ((Button)Find(form, "SignButton")).PerformClick();
                }
                else if (stage == 1 && Find(form, "btnSend").Enabled)
                {
                    stage = 2;
                    ((Button)Find(form, "btnSend")).PerformClick();
                }
                else if (stage == 2 && shown.Any(m => m.StartsWith("Emailversand")))
                {
                    form.Close();
                    return true;
                }
                return false;
            });
            plugin.Shutdown();

            Assert.Contains("Emailversand erfolgreich!", messages);
            // The host reaches the eArztbrief settings, not the SoldaVia-TI ones of the base.
            Assert.DoesNotContain("Server_0", ((Core.Standalone.IStandalonePlugin)plugin).GetConfiguration().Keys);
            // Picked by the guid from the trigger file, since other mails may share the lab
            // mailbox.
            var mail = standIns.Mails(TiPluginStandIns.Lab).Single(m => m.MessageId == "eab-4711");
            Assert.Equal("Arztbrief;VHitG-Versand;V1.2", mail.Headers["X-KIM-Dienstkennung"]);
            Assert.Equal("Arztbrief Mustermann", mail.Subject);
            // The attachments are expected in this order, each with its Content-Description.
            Assert.Equal(new[] { "brief.pdf:eAB-PDF-signed", "brief.xml:eAB-XML", "befund.txt:eAB-Anhang-01", "bild.png:eAB-Anhang-02" },
                mail.Attachments.OfType<MimePart>().Select(p => p.FileName + ":" + p.Headers["Content-Description"]));
            // The trigger file is expected to be removed once it has been handled.
            Assert.False(File.Exists(Path.Combine(unsigned, "brief.trigger")));
            Assert.Single(EmailShortInfoProvider.GetEmailShortInfos(settings["EmailOutboxPath"], "*.xml"), m => m.SentSuccessfully && m.To.Contains(TiPluginStandIns.Lab));
        }

        [Fact]
        public void ReceivedKimMailShowsInTheInbox()
        {
            // A file in the Sender's mailbox folder of the KIM server is what POP3 offers for
            // download.
            var box = Directory.CreateDirectory(Path.Combine(standIns.Dir, "mailboxes", TiPluginStandIns.Sender)).FullName;
            var received = new MimeMessage { Subject = "Laborbefund Mustermann", Body = new TextPart("plain") { Text = "Befund anbei" } };
            received.From.Add(new MailboxAddress("", TiPluginStandIns.Lab));
            received.To.Add(new MailboxAddress("", TiPluginStandIns.Sender));
            received.Headers.Add("X-KIM-Dienstkennung", "Arztbrief;VHitG-Versand;V1.2");
            received.WriteTo(Path.Combine(box, "befund.eml"));
            var plugin = new SoldaviaWin.StandalonePlugin();
            var settings = standIns.Settings(plugin.Crypt, "inbox");
            plugin.SetConfiguration(settings);
            var subjects = new List<string>();
            // The first tick starts the download; later ticks wait until the list shows mails.
            var downloading = false;

            var messages = RunWindows(invoker =>
            {
                plugin.Start(invoker);
                plugin.GetMenuItems().Single().SubItems.Single(i => i.Text == "KIM-Posteingang").Action();
            }, (form, shown) =>
            {
                if (!(form is Pop3EmailForm)) return false;
                var list = (ListView)Find(form, "emailListView");
                if (!downloading)
                {
                    downloading = true;
                    ((Button)Find(form, "button1")).PerformClick();
                }
                else if (list.Items.Count > 0)
                {
                    // Every column's text is collected, so the subject is found whatever column
                    // holds it.
                    subjects.AddRange(list.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text));
                    form.Close();
                    return true;
                }
                return false;
            });
            plugin.Shutdown();

            Assert.Contains("Es wurden 1 neue Emails abgerufen.", messages);
            Assert.Contains("Laborbefund Mustermann", subjects);
            // Exactly one .eml file is expected in the download folder.
            Assert.Single(Directory.GetFiles(settings["EmailDownloadPath"], "*.eml"));
        }

        [Fact]
        public void DirectorySearchInTheSignWindowFindsTheEntriesAndFillsTheChosenKimAddress()
        {
            var plugin = new SoldaviaWin.StandalonePlugin();
            plugin.SetConfiguration(standIns.Settings(plugin.Crypt, "directory"));
            var found = new List<string>();
            string address = null;
            var stage = 0;

            RunWindows(invoker =>
            {
                plugin.Start(invoker);
                plugin.GetMenuItems().Single().SubItems.Single(i => i.Text == "Signieren und Versenden").Action();
            }, (form, shown) =>
            {
                // A dialog opened within a tick would stop the ticks, so the clicks that open one are posted.
                if (stage == 0 && form is SoldaviaWin.Process.SignForm)
                {
                    stage = 1;
                    // Posting the click lets this tick return before the search dialog's modal
                    // loop starts.
                    form.BeginInvoke((Action)All(form).OfType<Button>().Single(b => b.Text == "Suchen...").PerformClick);
                }
                else if (stage == 1 && form is ChooseKimUserForm)
                {
                    stage = 2;
                    form.BeginInvoke((Action)All(form).OfType<Button>().Single(b => b.Text == "Suchen").PerformClick);
                }
                else if (stage == 2 && form is ChooseKimUserForm && All(form).OfType<Button>().Single(b => b.Text == "Suchen").Enabled)
                {
                    stage = 3;
                    var accounts = All(form).OfType<ListView>().Single();
                    // The third column of each row is expected to hold the KIM address.
                    found.AddRange(accounts.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    if (accounts.Items.Count > 0) accounts.Items[accounts.Items.Count - 1].Selected = true;
                    // With no results, Abbrechen closes the dialog, found stays empty and the
                    // first assertion fails.
                    All(form).OfType<Button>().Single(b => b.Text == (accounts.Items.Count > 0 ? "OK" : "Abbrechen")).PerformClick();
                }
                else if (stage == 3 && form is SoldaviaWin.Process.SignForm signForm)
                {
                    address = signForm.KimAddress;
                    form.Close();
                    return true;
                }
                return false;
            });
            plugin.Shutdown();

            // Sorted before comparing, because the directory's result order is not fixed.
            Assert.Equal(new[] { "anna.hausarzt@praxis.kim.telematik", "bernd.hausarzt@labor.kim.telematik" }, found.OrderBy(a => a));
            // The last row was selected, so its address is expected back in the sign window.
            Assert.Equal(found.LastOrDefault(), address);
        }

        private static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        /// <summary>
        /// Lists all nested controls depth-first, each parent before its children, so controls
        /// without a name are reached too.
        /// </summary>
        private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Hidden form of the shared UI thread; created on the first call and kept for the whole
        /// process.
        /// </summary>
        private static Form main;

        /// <summary>
        /// Runs start on the UI thread and then, every 250 ms, closes the open message boxes (noting
        /// their text) and hands each other open window to step until step reports that it is done.
        /// Returns the message boxes' texts. Mono's WinForms posts every await continuation to the
        /// first UI thread, so all tests share one that lives as long as the process.
        /// </summary>
        private static List<string> RunWindows(Action<IPluginInvoker> start, Func<Form, List<string>, bool> step)
        {
            if (main == null)
            {
                // Set in main's Load handler, so main is known to have a handle before BeginInvoke
                // is called on it.
                var created = new ManualResetEventSlim();
                var thread = new Thread(() =>
                {
                    // Opacity 0 and ShowInTaskbar false keep the form out of sight.
                    main = new Form { ShowInTaskbar = false, Opacity = 0 };
                    main.Load += (s, e) => created.Set();
                    Application.Run(main);
                }) { IsBackground = true };
                // WinForms needs a single-threaded apartment on its UI thread.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                created.Wait();
            }

            var messages = new List<string>();
            var finished = new ManualResetEventSlim();
            Exception error = null;
            // Everything inside runs on the UI thread; the calling thread only waits on finished.
            main.BeginInvoke((Action)(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 250 };
                // done is set once step reports done or an error occurs; closing holds done from
                // the previous tick.
                bool done = false, closing = false;
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        // Copied with ToList, because closing a form changes OpenForms during the
                        // loop.
                        foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                        {
                            // Forms that have a private instance field msgbox_text are treated as
                            // message boxes: their text is noted and they are closed.
                            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            if (text != null)
                            {
                                messages.Add((string)text.GetValue(form));
                                form.Close();
                            }
                            else if (!done)
                            {
                                // Once done, later windows are no longer passed to step.
                                done = step(form, messages);
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        // After an error no window is stepped any more; if one stays open, the
                        // wait below ends in a timeout.
                        error = x;
                        done = true;
                    }

                    // A tick after the last window closed, so that its modal loop has ended.
                    if (closing && Application.OpenForms.Count == 1)
                    {
                        timer.Dispose();
                        finished.Set();
                    }
                    // Set after the check, so finishing needs done on one tick and only main open
                    // on a later tick.
                    closing = done;
                };
                timer.Start();
                // The timer starts before start, so ticks are already coming when start opens
                // windows.
                try { start(new TestInvoker(main)); }
                catch (Exception x) { error = x; done = true; }
            }));
            // On timeout the message texts seen so far go into the exception to show how far the
            // windows got.
            if (!finished.Wait(TimeSpan.FromSeconds(120))) throw new TimeoutException("Die Fenster wurden nicht fertig: " + string.Join(" | ", messages));
            // An error from the UI thread is thrown again on the calling thread.
            if (error != null) throw error;
            return messages;
        }

        private class TestInvoker : global::TestInvoker
        {
            private readonly Form main;
            public TestInvoker(Form main) => this.main = main;
            /// <summary>
            /// Invoke blocks until the action has run on main's thread; on that thread the action
            /// runs directly, because calling Invoke there would not be needed.
            /// </summary>
            public override void InvokeOnMainThread(Action action) { if (main.InvokeRequired) main.Invoke(action); else action(); }
        }
    }
}
