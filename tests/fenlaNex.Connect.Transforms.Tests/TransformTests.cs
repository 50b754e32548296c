/*
 * Runs transform plugins found through MEF in the test's base directory. Each is given one order
 * built by Order, and the test checks the order file it writes and the TransformData it reports
 * after reading a result file back. The constructor puts an xdg-open script at the front of PATH;
 * opening a URL then records it and runs the SyneRio.exe program in the base directory to write
 * the result. The script takes its paths from environment variables that each test sets. Each test
 * gets a fresh temporary folder, deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;
using Xunit;

public class TransformTests : IDisposable
{
    private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// xunit creates one instance per test, so each test works in its own new folder under the temp
    /// path.
    /// </summary>
    private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "transforms-" + Guid.NewGuid())).FullName;
    /// <summary>
    /// Gathers every message the plugins report, so the tests can check that there were none.
    /// </summary>
    private readonly TestInvoker invoker = new TestInvoker();

    public TransformTests()
    {
        // The browser: Mono hands a URL to the first xdg-open on PATH. This one notes the URL and,
        // as the web order page would, answers the order file with the SyneRio stand-in.
        var bin = Directory.CreateDirectory(Path.Combine(dir, "bin")).FullName;
        // The script writes its first argument, the URL, to the file named by WEBAUFTRAG_URL_FILE,
        // then replaces itself with mono running the program from SYNERIO_EXE on the order and
        // result paths.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"$WEBAUFTRAG_URL_FILE\"\nexec mono \"$SYNERIO_EXE\" \"$WEBAUFTRAG_ORDER\" \"$WEBAUFTRAG_RESULT\" 8410=NA 8411=Natrium\n");
        // WaitForExit makes sure the script is executable before any plugin can start it.
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        // Changes PATH for the whole process, so this xdg-open is found before the system's.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        Environment.SetEnvironmentVariable("SYNERIO_EXE", Path.Combine(BaseDir, "SyneRio.exe"));
    }

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Loads every export of T from the fenlaNex.Connect.*.dll files and keeps the one whose
    /// runtime type has the given full name; Single throws on zero or several.
    /// </summary>
    private static T Load<T>(string name)
        => new CompositionContainer(new DirectoryCatalog(BaseDir, "fenlaNex.Connect.*.dll"))
            .GetExportedValues<T>().Single(p => p.GetType().FullName == name);

    /// <summary>
    /// Fills the fields the transforms write and returns the same object for chaining; 5 March 1980
    /// becomes 05031980 and 19800305 in the IBS checks.
    /// </summary>
    private static OrderPrepare Order(OrderPrepare order)
    {
        order.Order.Bsnr = "123456700";
        order.Patient.Lastname = "Müller";
        order.Patient.Firstname = "Jörg";
        order.Patient.DateOfBirth = new DateZero(1980, 3, 5);
        order.Patient.Gender = Gender.Male;
        order.Patient.ExternalPatientId = "P17";
        return order;
    }

    private TransformData RunTransform(string name, Dictionary<string, string> configuration)
    {
        var plugin = Load<ITransformPlugin>(name);
        // The configuration is set before Start, and the handler is attached before Start so no
        // delivery goes unseen.
        plugin.SetConfiguration(configuration);
        var ready = new TaskCompletionSource<TransformData[]>();
        plugin.TransformDataReady += (_, e) => ready.TrySetResult(e.Data);
        plugin.Start(invoker);
        plugin.HandleImportData(new[] { Order(new OrderPrepare()) });
        // Waits up to 20 s for the first delivery and shows the collected messages if none came.
        Assert.True(ready.Task.Wait(20000), string.Join("\n", invoker.Messages));
        plugin.Shutdown();
        Assert.Empty(invoker.Messages);
        // An empty "in" folder shows that the plugin removed the result file it read; GetFiles
        // throws if the folder itself is missing.
        Assert.Empty(Directory.GetFiles(Path.Combine(dir, "in")));
        return Assert.Single(ready.Task.Result);
    }

    [Fact]
    public void SyneRioWritesRequestStartsProgramAndReadsItsResult()
    {
        string order = Path.Combine(dir, "out", "synerio.ldt");
        var data = RunTransform("fenlaNex.Connect.SyneRio.Windows.Transform.TransformPlugin", new Dictionary<string, string>
        {
            { "ExecutableFilePath", Path.Combine(BaseDir, "SyneRio.exe") },
            { "ExecutableFilePathArguments", "\"{0}\" \"" + Path.Combine(dir, "in", "ergebnis.ldt") + "\" 4205=NA 4205=K" },
            { "OutputFilePath", order },
            { "InputFilePath", Path.Combine(dir, "in", "*.ldt") }
        });

        // The order file is read as ISO-8859-15, so non-ASCII letters compare correctly.
        string request = File.ReadAllText(order, Encoding.GetEncoding("ISO-8859-15"));
        Assert.Contains("0138000" + "8218\r\n", request);
        Assert.Contains("0153101Müller\r\n", request);
        Assert.Equal(("Müller", "Jörg", "P17", 1980), (data.Patient.Lastname, data.Patient.Firstname, data.Patient.ExternalId, data.Patient.DateOfBirth.Year));
        Assert.Equal(Gender.Male, data.Patient.Gender);
        // The requests come back in the order their arguments were given.
        Assert.Equal(new[] { "NA", "K" }, data.Requests.Select(r => r.Ident));
        Assert.False(string.IsNullOrEmpty(data.Order.OrderNo));
    }

    [Fact]
    public void WebAuftragWritesRequestOpensBrowserAndReadsResult()
    {
        string order = Path.Combine(dir, "out", "webauftrag.ldt");
        string urlFile = Path.Combine(dir, "url.txt");
        // These variables are read by the xdg-open script when the plugin opens the URL.
        Environment.SetEnvironmentVariable("WEBAUFTRAG_URL_FILE", urlFile);
        Environment.SetEnvironmentVariable("WEBAUFTRAG_ORDER", order);
        Environment.SetEnvironmentVariable("WEBAUFTRAG_RESULT", Path.Combine(dir, "in", "ergebnis.ldt"));
        // The plugin makes this folder on its worker at Start; made here so the order does not race it.
        Directory.CreateDirectory(Path.Combine(dir, "out"));

        var data = RunTransform("fenlaNex.Connect.WebAuftrag.Windows.Transform.TransformPlugin", new Dictionary<string, string>
        {
            { "DestinationFilePath", order },
            { "SourceFilePath", Path.Combine(dir, "in", "*.ldt") },
            { "Url", "http://127.0.0.1:9/webauftrag?praxis=1" }
        });

        // The plugin hands the configured URL to the browser command unchanged.
        Assert.Equal("http://127.0.0.1:9/webauftrag?praxis=1", File.ReadAllText(urlFile).Trim());
        // This plugin's order file is read as code page 850, unlike the ISO-8859-15 file above.
        Assert.Contains("3101Müller\r\n", File.ReadAllText(order, Encoding.GetEncoding(850)));
        Assert.Equal(("Müller", "P17"), (data.Patient.Lastname, data.Patient.ExternalId));
        var test = Assert.Single(data.Requests);
        // Ident and name come from the arguments that the xdg-open script passes on.
        Assert.Equal(("NA", "Natrium"), (test.Ident, test.Name));
    }

    [Fact]
    public void WebAuftragKeepsWatchingAfterTheResultFolderWasGoneForAScan()
    {
        string source = Path.Combine(dir, "in");
        var plugin = Load<ITransformPlugin>("fenlaNex.Connect.WebAuftrag.Windows.Transform.TransformPlugin");
        plugin.SetConfiguration(new Dictionary<string, string>
        {
            { "DestinationFilePath", Path.Combine(dir, "out", "webauftrag.ldt") },
            { "SourceFilePath", Path.Combine(source, "*.ldt") },
            { "Url", "http://127.0.0.1:9/webauftrag?praxis=1" }
        });
        var ready = new TaskCompletionSource<TransformData[]>();
        plugin.TransformDataReady += (_, e) => ready.TrySetResult(e.Data);
        plugin.Start(invoker);
        try
        {
            // The worker makes the folder at start and scans it every second.
            System.Threading.Thread.Sleep(1500);
            // The folder is removed after at least one scan has run and then stays gone for about
            // one more scan.
            Directory.Delete(source, true);
            System.Threading.Thread.Sleep(1500);
            Directory.CreateDirectory(source);
            // A result that appears only after the folder has been made again must still be picked
            // up.
            File.WriteAllText(Path.Combine(source, "ergebnis.ldt"), "01380008201\r\n0163101Mueller\r\n");
            Assert.True(ready.Task.Wait(10000));
        }
        finally
        {
            // Shutdown runs in finally, so the worker stops even when the wait times out.
            plugin.Shutdown();
        }
        Assert.Equal("Mueller", Assert.Single(ready.Task.Result).Patient.Lastname);
    }

    [Theory]
    [InlineData("fenlaNex.Connect.SyneRio.Windows.Transform.TransformPlugin", "OutputFilePath", "InputFilePath")]
    [InlineData("fenlaNex.Connect.WebAuftrag.Windows.Transform.TransformPlugin", "DestinationFilePath", "SourceFilePath")]
    public void TransformDeliversAResultThatCannotBeDeletedOnceAndANewOneOfItsNameAgain(string name, string destinationKey, string sourceKey)
    {
        // An immutable file can be read but not deleted, not even by root.
        string result = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "in")).FullName, "ergebnis.ldt");
        File.WriteAllText(result, "01380008201\r\n0163101Mueller\r\n");
        // chattr +i makes the file immutable; the plugin can read it but cannot delete it.
        System.Diagnostics.Process.Start("chattr", "+i " + result).WaitForExit();
        var plugin = Load<ITransformPlugin>(name);
        plugin.SetConfiguration(new Dictionary<string, string> { { destinationKey, Path.Combine(dir, "out", "auftrag.ldt") }, { sourceKey, Path.Combine(dir, "in", "*.ldt") } });
        var names = new System.Collections.Concurrent.ConcurrentQueue<string>();
        // Records each delivery's last name in arrival order; the queue is safe to fill from the
        // worker thread.
        plugin.TransformDataReady += (_, e) => names.Enqueue(e.Data.Single().Patient.Lastname);
        plugin.Start(invoker);
        try
        {
            // The worker scans every second.
            System.Threading.Thread.Sleep(4000);
            Assert.True(File.Exists(result));
            // The flag is cleared and the file is rewritten under the same name; the wait of up to
            // 10 s ends once the plugin has deleted it.
            System.Diagnostics.Process.Start("chattr", "-i " + result).WaitForExit();
            File.WriteAllText(result, "01380008201\r\n0163101Schmidt\r\n");
            System.Threading.SpinWait.SpinUntil(() => !File.Exists(result), 10000);
        }
        finally
        {
            plugin.Shutdown();
            // The flag is cleared if the file is still there, so that Dispose can delete the
            // folder.
            if (File.Exists(result))
            {
                System.Diagnostics.Process.Start("chattr", "-i " + result).WaitForExit();
            }
        }
        // The undeletable result was delivered once despite repeated scans, and the new file with
        // the same name was delivered as well.
        Assert.Equal(new[] { "Mueller", "Schmidt" }, names);
        Assert.False(File.Exists(result));
    }

    [Fact]
    public void IbsWritesFirstOrderAsOrderEntryXml()
    {
        var plugin = Load<ITransformPlugin>("fenlaNex.Connect.Ibs.Windows.Transform.TransformPlugin");
        // The file name template gives last name, then birth date.
        plugin.SetConfiguration(new Dictionary<string, string> { { "DestinationPath", dir }, { "DestinationFileName", "{nachname}_{geb}.xml" }, { "SenderLoginname", "praxis1" } });
        plugin.Start(invoker);
        // The cast is needed because Order returns the base type; the extended type carries the
        // IBS fields.
        var order = (OrderPrepareIbsExtended)Order(new OrderPrepareIbsExtended());
        order.IbsRelevantFields.Add("auftrag_hpv", "true");
        order.IbsRelevantFields.Add("auftrag_zyto", "true");
        order.Order.InvoiceRecipient = new OrderPrepareInvoiceRecipient { Name = "Gesundheitsamt", Street = "Hauptstraße 1", Zip = "50667", City = "Köln" };

        // No wait follows: the file is expected to exist once HandleImportData returns.
        plugin.HandleImportData(new OrderPrepare[] { order });

        Assert.Empty(invoker.Messages);
        // The file name from the template: last name, underscore, birth date as ddMMyyyy.
        var xml = XDocument.Load(Path.Combine(dir, "Müller_05031980.xml")).Root;
        Assert.Equal("order-entry", xml.Name.LocalName);
        Assert.Equal("order-entry.xsd", (string)xml.Attribute(XName.Get("noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance")));
        var patient = xml.Element("order").Element("patient");
        // The birth date appears as yyyyMMdd and the gender as "M".
        Assert.Equal(("Müller", "Jörg", "19800305", "M", "P17"), ((string)patient.Element("lastname"), (string)patient.Element("firstname"), (string)patient.Element("birthdate"), (string)patient.Element("gender"), (string)patient.Element("local_patient_number")));
        var recipient = xml.Element("order").Element("invoice_recipient");
        Assert.Equal(("Gesundheitsamt", "Hauptstraße 1", "50667", "Köln"), ((string)recipient.Element("lastname"), (string)recipient.Element("street"), (string)recipient.Element("zipcode"), (string)recipient.Element("town")));
        var values = xml.Element("order").Element("values");
        Assert.Equal("praxis1", (string)values.Element("sender_loginname"));
        // Components appear in the order the fields were added.
        Assert.Equal(new[] { "auftrag_hpv", "auftrag_zyto" }, values.Elements("component").Select(c => (string)c.Attribute("name")));
    }

    private class TestInvoker : global::TestInvoker
    {
        /// <summary>
        /// Each generated output file is recorded as a message, so RunTransform's empty check fails
        /// if a plugin reports one.
        /// </summary>
        public override void NotifyOnOutputFileGenerated(TransformData[] data, string filePath, byte[] fileContent, string title) => Messages.Add("file " + filePath);
    }
}
