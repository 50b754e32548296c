/*
 * Tests the data-box retrieval of the Windows standalone plugin. LDT messages are written under a
 * DataBox folder and served by a local lab server process, and the plugin's single menu item
 * fetches, merges and writes them to the configured destination folders. Run drives that path and
 * returns the plugin's final message, while two tests call LdtAggregator and the plugin's file
 * writer directly. Ldt and Ldt3 build messages line by line with a three-digit length prefix, and
 * Values reads a field back out of written text. Each test instance works in its own temporary
 * folder, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
using Newtonsoft.Json;
using Xunit;
using WindowsPlugin = fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.StandalonePlugin;

namespace fenlaNex.Connect.fenlaNex.Databox.Tests
{
    public class DataboxTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so every test gets its own folder.
        /// </summary>
        private readonly string Temp = Path.Combine(Path.GetTempPath(), "databox-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { if (Directory.Exists(Temp)) Directory.Delete(Temp, true); }

        /// <summary>One LDT message: header 8220 (lab, date), one report per type, footer 8221 with 9202.</summary>
        private static string Ldt(string lab, string date, params string[] reports)
        {
            // Each entry is a four-character field id followed by its value: the lab name follows
            // 8300 and the date follows 9103.
            var fields = new List<string> { "80008220", "810000000", "9212LDT1014.01", "91063", "8300" + lab, "9103" + date };
            foreach (string report in reports)
                fields.AddRange(new[] { "8000" + report, "810000000", "8310" + report + date, "3101Muster" });
            fields.AddRange(new[] { "80008221", "810000000", "920200000000" });
            // Each line is a three-digit length, the field and CRLF, and the length counts all of
            // them; "91063" (5 characters) becomes "01091063\r\n", which is 10 characters.
            return string.Concat(fields.Select(f => (f.Length + 5).ToString("d3") + f + "\r\n"));
        }

        /// <summary>
        /// A minimal message in the same line format whose header carries 0001LDT3.2.19, used for
        /// the licence test.
        /// </summary>
        private static string Ldt3(string date) =>
            string.Concat(new[] { "80008220", "0001LDT3.2.19", "7278" + date, "80008205", "8310" + date, "80008221" }.Select(f => (f.Length + 5).ToString("d3") + f + "\r\n"));

        /// <summary>
        /// Characters 0 to 2 hold the length, 3 to 6 the field id and the rest the value; for
        /// example, the line "017910320240101" yields "20240101" for field 9103, and the values
        /// keep line order.
        /// </summary>
        private static string[] Values(string content, string field) =>
            content.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Substring(3, 4) == field).Select(l => l.Substring(7)).ToArray();

        [Fact]
        public void RetrievalWritesMergedFilesOfTwoDataBoxesInTheirFileModes()
        {
            // out1 is left for the plugin to create, while out2 already holds an older b1.ldt so
            // AddCounter has a name clash to handle.
            string out1 = Path.Combine(Temp, "job", "out1"), out2 = Path.Combine(Temp, "job", "out2");
            Directory.CreateDirectory(out2);
            File.WriteAllText(Path.Combine(out2, "b1.ldt"), "alt");
            var server = new DataBoxServer { Name = "Labor", Username = "praxis", Password = "geheim" };
            server.DefaultDataBoxSetting = new DataBoxSetting { Active = true, DestinationPath = out1, FileMode = DataBoxFileMode.Overwrite, CombineLdt8201AndLdt8203 = true };
            // Without OverwriteGlobalSettings, box 1 falls back to DefaultDataBoxSetting: out1,
            // Overwrite and 8201/8203 combining.
            server.SettingsPerDataBox["1"] = new DataBoxSetting { Active = true };
            // Box 2 uses its own folder, AddCounter and 8202 combining instead of the defaults.
            server.SettingsPerDataBox["2"] = new DataBoxSetting { Active = true, OverwriteGlobalSettings = true, DestinationPath = out2, FileMode = DataBoxFileMode.AddCounter, CombineLdt8202 = true };

            // Keys are paths below DataBox, and the leading number of each folder matches a
            // SettingsPerDataBox key.
            string message = Run(server, new[] { "fenlanex_databox" }, new Dictionary<string, string>
            {
                ["1_Befunde/a1.ldt"] = Ldt("Labor Nord", "20240101", "8201"),
                ["1_Befunde/a2.ldt"] = Ldt("Labor Nord", "20240102", "8203"),
                ["1_Befunde/a3.ldt"] = Ldt("Labor Nord", "20240103", "8201"),
                ["2_LG/b1.ldt"] = Ldt("Labor Nord", "20240101", "8202"),
                ["2_LG/b2.ldt"] = Ldt("Labor Nord", "20240102", "8202"),
            });

            Assert.Equal("2 Datenbox-Nachrichten verarbeitet.", message);
            // All three box 1 messages end up in one file named after the first message.
            Assert.Equal(new[] { "a1.ldt" }, Directory.GetFiles(out1).Select(Path.GetFileName));
            string merged = File.ReadAllText(Path.Combine(out1, "a1.ldt"), Encoding.GetEncoding("ISO-8859-1"));
            // Header, the three reports in input order, then the footer.
            Assert.Equal(new[] { "8220", "8201", "8203", "8201", "8221" }, Values(merged, "8000"));
            // The merged header carries today's date rather than the date of any input.
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), Values(merged, "9103").Single());
            // The 9202 value must equal the length of the whole merged text.
            Assert.Equal(merged.Length, int.Parse(Values(merged, "9202").Single()));
            // AddCounter leaves the existing file untouched and writes b1_1.ldt next to it.
            Assert.Equal("alt", File.ReadAllText(Path.Combine(out2, "b1.ldt")));
            Assert.Equal(new[] { "8220", "8202", "8202", "8221" }, Values(File.ReadAllText(Path.Combine(out2, "b1_1.ldt")), "8000"));
        }

        [Fact]
        public void Ldt3MessagesAreCombinedOnlyWhenTheLicenceAllowsIt()
        {
            foreach (bool allowed in new[] { true, false })
            {
                string target = Path.Combine(Temp, "ldt3" + allowed);
                var server = new DataBoxServer { Name = "Labor", Username = "praxis", Password = "geheim" };
                server.DefaultDataBoxSetting = new DataBoxSetting { Active = true, DestinationPath = target, FileMode = DataBoxFileMode.AddCounter, CombineLdt8201AndLdt8203 = true };
                server.SettingsPerDataBox["7"] = new DataBoxSetting { Active = true };
                string[] components = allowed ? new[] { "fenlanex_databox", "FENLANEX_DATABOX_LDT3" } : new[] { "fenlanex_databox" };

                Run(server, components, new Dictionary<string, string> { ["7_LDT3/c1.ldt"] = Ldt3("20240101"), ["7_LDT3/c2.ldt"] = Ldt3("20240102") });

                // AddCounter keeps unmerged messages in separate files, so the count tells merged
                // (1) from separate (2).
                Assert.Equal(allowed ? 1 : 2, Directory.GetFiles(target).Length);
            }
        }

        [Fact]
        public void BoxesAreFetchedOnlyAfterTheSecondFactorWasAccepted()
        {
            foreach (bool answered in new[] { true, false })
            {
                string target = Path.Combine(Temp, "2fa" + answered);
                var server = new DataBoxServer { Name = "Labor", Username = "praxis", Password = "geheim" };
                server.DefaultDataBoxSetting = new DataBoxSetting { Active = true, DestinationPath = target };
                server.SettingsPerDataBox["1"] = new DataBoxSetting { Active = true };

                // The lab is started with 4711, the code TwoFactorPlugin always supplies, so only
                // the Answered flag differs between the two runs.
                string message = Run(server, new[] { "fenlanex_databox" }, new Dictionary<string, string> { ["1_Befunde/a1.ldt"] = Ldt("Labor Nord", "20240101", "8201") }, "4711", new TwoFactorPlugin { Answered = answered });

                if (answered)
                    Assert.True(File.Exists(Path.Combine(target, "a1.ldt")), message);
                else
                    Assert.Contains("Labor: Die 2-Faktor-Authentifizierung ist fehlgeschlagen. Die Authentifizierung wurde abgebrochen.", message);
            }
        }

        [Fact]
        public async Task GroupingFollowsReportKindHeaderAndOptions()
        {
            // Only 8201 and 8203 may share a group here; 8202 is not combined.
            var aggregator = new LdtAggregator("test", new LdtProcessorOptions { CombineLdt8201AndLdt8203 = true });
            LdtProcessingSummary summary = await aggregator.ParseAndGroupAsync(new[]
            {
                Source("m1", Ldt("Labor Nord", "20240101", "8201")),
                Source("m2", Ldt("Labor Nord", "20240102", "8203")),
                Source("m3", Ldt("Labor Nord", "20240101", "8202")),
                Source("m4", Ldt("Labor Süd", "20240101", "8201")),
                Source("m5", "kein LDT"),
            });

            // m1 and m2 group despite different dates, m3 stays alone as 8202, and m4 differs by
            // lab name; groups are expected in the order of their first document.
            Assert.Equal(new[] { "m1 m2", "m3", "m4" }, summary.Groups.Select(g => string.Join(" ", g.Documents.Select(d => d.Source.Filename))));
            // Text without LDT lines is reported as invalid rather than grouped.
            Assert.Equal("m5", summary.InvalidSources.Single().Filename);
            var target = new MemoryStream();
            // Groups[1] holds only m3, and a one-document group is expected to be written back
            // unchanged.
            await aggregator.ProcessGroupAsync(summary.Groups[1], target, CancellationToken.None);
            Assert.Equal(Ldt("Labor Nord", "20240101", "8202"), Encoding.GetEncoding("ISO-8859-1").GetString(target.ToArray()));
        }

        [Fact]
        public async Task FileModesDecideHowAnExistingTargetIsTreated()
        {
            string folder = Path.Combine(Temp, "modes");
            var plugin = new FileModePlugin();
            // Each mode gets its own folder with an existing x.ldt holding ALT, and the same NEU
            // source is written twice.
            foreach (DataBoxFileMode mode in Enum.GetValues(typeof(DataBoxFileMode)))
            {
                string dir = Path.Combine(folder, mode.ToString());
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "x.ldt"), "ALT");
                var setting = new DataBoxSetting { DestinationPath = dir, FileMode = mode };
                var handled = new HashSet<string>();
                // The predicate returns false the first time a name is passed and true afterwards,
                // so the second write sees the target as already handled in this run.
                string first = await plugin.Write(Source("x.ldt", "NEU"), setting, f => !handled.Add(f));
                string second = await plugin.Write(Source("x.ldt", "NEU"), setting, f => !handled.Add(f));
                string Read(string name) => File.ReadAllText(Path.Combine(dir, name));
                // OverwriteAndAppend overwrites on the first write and appends on the second,
                // giving NEUNEU, while TryLater writes nothing and returns an empty name both
                // times.
                switch (mode)
                {
                    case DataBoxFileMode.Overwrite: Assert.Equal("NEU", Read("x.ldt")); break;
                    case DataBoxFileMode.Append: Assert.Equal("ALTNEUNEU", Read("x.ldt")); break;
                    case DataBoxFileMode.TryLater: Assert.Equal(new[] { "", "" }, new[] { first, second }); Assert.Equal("ALT", Read("x.ldt")); break;
                    case DataBoxFileMode.AddCounter: Assert.Equal(new[] { "x_1.ldt", "x_2.ldt" }, new[] { first, second }.Select(Path.GetFileName)); break;
                    case DataBoxFileMode.OverwriteAndAppend: Assert.Equal("NEUNEU", Read("x.ldt")); break;
                }
            }
        }

        /// <summary>
        /// Latin-1 bytes, the encoding used for all LDT text in these tests.
        /// </summary>
        private static ILdtSource Source(string name, string content) => new MemorySource { Filename = name, Data = new MemoryStream(Encoding.GetEncoding("ISO-8859-1").GetBytes(content)) };

        /// <summary>
        /// Starts the lab stand-in with the given data-box messages, lets the plugin retrieve them through its
        /// menu item and returns the final message the plugin showed.
        /// </summary>
        private string Run(DataBoxServer server, string[] components, Dictionary<string, string> messages, string twoFactorCode = "", WindowsPlugin plugin = null)
        {
            // A fresh data folder per run, with each message written to its path below DataBox.
            string data = Path.Combine(Temp, "lab" + Guid.NewGuid().ToString("N"));
            foreach (var message in messages)
            {
                string path = Path.Combine(data, "DataBox", message.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, message.Value, Encoding.GetEncoding("ISO-8859-1"));
            }
            int port = Loopback.FreePort();
            using (var lab = Loopback.StartLabServer(port, $"Username=praxis Password=geheim TwoFactorCode={twoFactorCode} \"DataFolder={data}\""))
            {
                try
                {
                    // Set only here because the port is chosen per run.
                    server.ServerAddress = $"http://127.0.0.1:{port}/";
                    // The configuration as the host stores it: the password protected like the plugin's Crypt does.
                    string password = server.Password;
                    // Encrypted with DPAPI for the current user and hex-encoded without dashes,
                    // the form the plugin reads back from its configuration.
                    server.Password = BitConverter.ToString(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), new byte[11], DataProtectionScope.CurrentUser)).Replace("-", "");
                    var invoker = new TestInvoker(components);
                    plugin = plugin ?? new WindowsPlugin();
                    plugin.SetConfiguration(new Dictionary<string, string> { ["Server_0"] = JsonConvert.SerializeObject(server) });
                    // Restored after serializing, so the caller's server object keeps the plain
                    // password.
                    server.Password = password;
                    plugin.Start(invoker);
                    try
                    {
                        // The plugin is expected to offer exactly one menu item, and invoking it
                        // starts retrieval.
                        plugin.GetMenuItems().Single().Action();
                        string shown;
                        // Skips the progress message and returns the first other one; each wait
                        // gets its own 60-second token.
                        while ((shown = invoker.Messages.Take(new CancellationTokenSource(60000).Token)) == "Datenboxen werden abgerufen...") { }
                        return shown;
                    }
                    finally
                    {
                        // Shut down before the lab is killed, even when waiting for a message
                        // fails.
                        plugin.Shutdown();
                    }
                }
                finally
                {
                    lab.Kill();
                }
            }
        }

        private class MemorySource : ILdtSource
        {
            public Stream Data { get; set; }
            public string Filename { get; set; }
        }

        private class FileModePlugin : WindowsPlugin
        {
            /// <summary>
            /// Exposes the protected file writer so modes can be tested without a server.
            /// </summary>
            public Task<string> Write(ILdtSource source, DataBoxSetting setting, Func<string, bool> handled) => HandleDataBoxMessageAsync(source, setting, handled);
        }

        private class TwoFactorPlugin : WindowsPlugin
        {
            public bool Answered;

            /// <summary>
            /// Always offers code 4711 without trusting the device; the return value alone decides
            /// whether the prompt counts as answered.
            /// </summary>
            protected override bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted)
            {
                twoFactorCode = "4711";
                markDeviceAsTrusted = false;
                return Answered;
            }
        }
    }
}
