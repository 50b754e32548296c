/*
 * Tests the LDT plugins, which are found through MEF in the fenlaNex.Connect.*.dll files next to
 * the tests. Covered are the import plugin reading request files from a watched folder,
 * LdtReader's encoding detection and date parsing, and the two export plugins writing result and
 * 8218 files. L and Record build LDT text by the same rule the expected lines are checked against:
 * three length digits, four field digits, the value, then CR LF. Import runs a whole plugin cycle
 * for one file and returns the orders of the first ImportDataReady event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Core.Import;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Components;
using Xunit;

public class LdtPluginTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance per test, so every test has its own watched and output folder.
    /// </summary>
    private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ldt-" + Guid.NewGuid())).FullName;
    private readonly TestInvoker invoker = new TestInvoker();

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// The length counts 3 length digits, 4 field digits, the value, and CR LF, so it is 9 plus the
    /// value length; L("3101", "Müller") gives 0153101Müller plus CR LF. Character count equals
    /// byte count only in single-byte encodings, which every test here uses.
    /// </summary>
    private static string L(string field, string value) => $"{9 + value.Length:000}{field}{value}\r\n";

    /// <summary>
    /// Every record starts with its type in 8000 and with 8100 00000, followed by field/value
    /// pairs. With an odd count, the integer division drops the last element, and Record("8231")
    /// has no pairs at all.
    /// </summary>
    private static string Record(string type, params string[] fieldsAndValues)
        => L("8000", type) + L("8100", "00000") + string.Concat(Enumerable.Range(0, fieldsAndValues.Length / 2).Select(i => L(fieldsAndValues[2 * i], fieldsAndValues[2 * i + 1])));

    /// <summary>
    /// Single throws unless exactly one export of T has this full type name.
    /// </summary>
    private static T Load<T>(string name)
        => new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "fenlaNex.Connect.*.dll"))
            .GetExportedValues<T>().Single(p => p.GetType().FullName == name);

    private OrderPrepare[] Import(Dictionary<string, string> configuration, string content, Encoding encoding)
    {
        var plugin = Load<IImportPlugin>("fenlaNex.Connect.LDT.Import.ImportPlugin");
        // The caller's dictionary is changed in place to point the plugin at this test's folder.
        configuration["ImportType"] = "Path";
        configuration["ImportPath"] = dir;
        plugin.SetConfiguration(configuration);
        var ready = new TaskCompletionSource<OrderPrepare[]>();
        plugin.ImportDataReady += (_, e) => ready.TrySetResult(e.Data);
        plugin.Start(invoker);
        // If Start did not get the plugin running, the failure shows the messages it tried to
        // display.
        Assert.True(plugin.IsRunning, string.Join("\n", invoker.Messages));
        // Written after Start, so the folder watcher picks it up.
        File.WriteAllBytes(Path.Combine(dir, "anforderung.ldt"), encoding.GetBytes(content));
        Assert.True(ready.Task.Wait(15000), string.Join("\n", invoker.Messages));
        plugin.Shutdown();
        // The plugin deletes the file after importing it.
        Assert.False(File.Exists(Path.Combine(dir, "anforderung.ldt")));
        return ready.Task.Result;
    }

    [Fact]
    public void ImportsRequestFileFromWatchedFolder()
    {
        // An 8230 frame, one 8218 request with two 4205 lines, and an 8231 end; the asserts read
        // 3101, 3110 and 0201 back as last name, gender and Bsnr.
        var content = Record("8230", "9212", "LDT1014.01", "0201", "123456700", "9106", "3")
            + Record("8218", "3101", "Müller", "3102", "Jörg", "3103", "19800305", "3110", "W", "8609", "K", "4205", "BB", "4205", "CRP")
            + Record("8231", "9202", "00000000");

        var order = Assert.Single(Import(new Dictionary<string, string>(), content, Encoding.GetEncoding("ISO-8859-1")));

        Assert.Equal("Müller", order.Patient.Lastname);
        Assert.Equal(Gender.Female, order.Patient.Gender);
        Assert.Equal(1980, order.Patient.DateOfBirth.Year);
        Assert.Equal(OrderPrepareAccountType.PanelPatient, order.Order.Insurance.AccountType);
        Assert.Equal("123456700", order.Order.Bsnr);
        Assert.Equal(new[] { "BB", "CRP" }, order.Order.Orders);
    }

    [Fact]
    public void PairsEachRequestWithItsOwnFrameAndFallsBackToConfiguredEncoding()
    {
        // No 9106 field: the configured code page 850 decodes the file.
        var content = Record("8230", "0201", "111111100") + Record("8218", "3101", "Äpfel") + Record("8218", "3101", "Bär") + Record("8231")
            + Record("8230", "0201", "222222200") + Record("8218", "3101", "Öl") + Record("8231");

        // The file is written in code page 850 and only the configuration names it, so Ä, ä and Ö
        // must come back intact.
        var orders = Import(new Dictionary<string, string> { { "InputEncoding", "850" } }, content, Encoding.GetEncoding(850));

        Assert.Equal(new[] { "Äpfel", "Bär", "Öl" }, orders.Select(o => o.Patient.Lastname));
        // Each request takes the Bsnr of the 8230 record that opens its frame, so both requests of
        // the first frame get 111111100.
        Assert.Equal(new[] { "111111100", "111111100", "222222200" }, orders.Select(o => o.Order.Bsnr));
    }

    [Fact]
    public void DetectsEncodingFromField9106()
    {
        var reader = new LdtReader();

        // Encoding.ASCII suffices because the built records contain only ASCII.
        Assert.True(reader.TryDetectEncoding(Encoding.ASCII.GetBytes(Record("8230", "9106", "4")), out var encoding));
        Assert.Equal("iso-8859-15", encoding.WebName);
        // An unrecognized 9106 value returns false and leaves the encoding null.
        Assert.False(reader.TryDetectEncoding(Encoding.ASCII.GetBytes(Record("8230", "9106", "9")), out encoding));
        Assert.Null(encoding);
    }

    [Fact]
    public void ReadsSixDigitCardReadDateOfThisCenturyAs20xx()
    {
        var reader = new LdtReader();
        var record = reader.GetRecords(Record("8218", "4109", "240315")).Single();

        // The two-digit year 24 becomes 2024.
        Assert.Equal(new DateTime(2024, 3, 15), reader.LinesToOrderPrepare(record.Lines).Order.Insurance.LastReadTimeOfInsuranceCard);
    }

    /// <summary>
    /// The initializers fill objects that TransformData already creates; Requests gets one request,
    /// BB.
    /// </summary>
    private static TransformData Data() => new TransformData
    {
        Order = { OrderNo = "4711", SettlementType = SettlementType.PrivateGoae, CreationDateTime = new DateTime(2024, 3, 5, 14, 5, 9) },
        Patient = { Firstname = "Erika", Lastname = "Muster", Gender = Gender.Female, DateOfBirth = new DateZero(1980, 3, 5), ExternalId = "P1" },
        Requests = { new TransformDataRequest { Ident = "BB", Name = "Blutbild" } }
    };

    [Fact]
    public void ExportsResultAsLdtFile()
    {
        var plugin = Load<IExportPlugin>("fenlaNex.Connect.LDT.Export.ExportPlugin");
        // The placeholders {nachname} and {id} are filled from the last name and the external id,
        // giving Muster_P1.ldt.
        plugin.SetConfiguration(new Dictionary<string, string> { { "OutputFolder", dir }, { "OutputFileName", "{nachname}_{id}.ldt" }, { "Lanr", "999999900" } });
        plugin.Start(invoker);

        plugin.HandleTransformData(Data());

        var file = Path.Combine(dir, "Muster_P1.ldt");
        var text = File.ReadAllText(file, Encoding.GetEncoding("ISO-8859-1"));
        // Each expected line follows the L rule: 013 is 9 plus the 4 characters of 8201, 011 fits
        // BB, and 010 fits the single W that Female is written as.
        Assert.Contains("01380008201\r\n", text);
        // Field 8311 carries the order number 4711.
        Assert.Contains("0138311" + "4711\r\n", text);
        Assert.Contains("0118410BB\r\n", text);
        Assert.Contains("0103110W\r\n", text);
        // The invoker has been told of exactly this file.
        Assert.Equal(file, Assert.Single(invoker.Files));
    }

    [Fact]
    public void ExportsOrderAs8218FileWithSettlementSuffixAndStaticLine()
    {
        var plugin = Load<IExportPlugin>("fenlaNex.Connect.LDT.Export.Export8218Plugin");
        // The suffix P is added to the order number of PrivateGoae orders. The static line adds
        // field 8490, with {Anforderungskuerzel} replaced by the request ident.
        plugin.SetConfiguration(new Dictionary<string, string>
        {
            { "OutputFolder", dir },
            { "SettlementTypeExtensionType_PrivateGoae", "P" },
            { "StaticLine_0", "{\"Field\":\"8490\",\"Value\":\"Tests {Anforderungskuerzel}\",\"Position\":1}" }
        });
        plugin.Start(invoker);

        plugin.HandleTransformData(Data());

        var text = File.ReadAllText(Assert.Single(invoker.Files), Encoding.GetEncoding("ISO-8859-1"));
        Assert.Contains("01380008218\r\n", text);
        // The order number with suffix, 4711P, has 5 characters, hence 014.
        Assert.Contains("0148310" + "4711P\r\n", text);
        // "Tests BB" has 8 characters, hence 017.
        Assert.Contains("0178490Tests BB\r\n", text);
        // The last line is 9202 carrying the text's total length in eight digits; 017 is 9 plus
        // those 8 digits.
        Assert.EndsWith($"0179202{text.Length:d8}\r\n", text);
    }

    [Fact]
    public void KeepsTheOrderOfTenOrMoreStaticLines()
    {
        var configuration = new Dictionary<string, string> { { "OutputFolder", dir } };
        // Eleven lines produce keys StaticLine_0 to StaticLine_10. Ordered as plain strings, _10
        // would sort right after _1, ahead of _2 to _9.
        for (var i = 0; i < 11; i++)
        {
            configuration["StaticLine_" + i] = $"{{\"Field\":\"8490\",\"Value\":\"Zeile {i}\",\"Position\":1}}";
        }
        var plugin = Load<IExportPlugin>("fenlaNex.Connect.LDT.Export.Export8218Plugin");
        plugin.SetConfiguration(configuration);
        plugin.Start(invoker);

        plugin.HandleTransformData(Data());

        var text = File.ReadAllText(Assert.Single(invoker.Files), Encoding.GetEncoding("ISO-8859-1"));
        Assert.True(text.IndexOf("Zeile 9\r\n") < text.IndexOf("Zeile 10\r\n"), text);
    }
}
