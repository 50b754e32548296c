using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ChannelService;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Jalrefen.Transform;
using fenlaNex.Connect.Jalrefen.Transform.Storage;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Models;
using fenlaNex.Connect.Jalrefen.Transform.Storage.Repository;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Components;
using Xunit;

public class JalrefenTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance per test, so each test has its own directory and database.
    /// </summary>
    private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalrefen-" + Guid.NewGuid())).FullName;
    private readonly TransformPlugin plugin = new TransformPlugin();
    private readonly DoctorInformation doctor = new DoctorInformation { Name = "Dr. Weiß", Lanr = "123456701", Bsnr = "987654300", Customer = "1000", Login = "praxis" };

    public void Dispose()
    {
        // The plugin is shut down before the directory holding its database is deleted.
        plugin.Shutdown();
        System.Threading.Thread.Sleep(500);
        ServicePointManager.ServerCertificateValidationCallback = null;
        Directory.Delete(dir, true);
    }

    [Fact]
    public void OrderGoesToTheChannelIsStoredAndItsResultComesBack()
    {
        // The CHANNEL stand-in on HTTPS with a certificate of its own, which this process trusts.
        var certificate = Program.LoadOrCreateCertificate(dir);
        ServicePointManager.ServerCertificateValidationCallback = (s, c, chain, errors) => c.GetCertHashString() == certificate.Thumbprint;
        var port = Loopback.FreePort();
        using (var server = new ChannelServer(port, certificate, new[] { "1000/praxis/geheim" }, new[] { "HB=Hämoglobin", "CRP=C-reaktives Protein" }, "LAB01", "Labor"))
        {
            server.Start();
            // The browser: Mono hands the URL to the first xdg-open on PATH; this one notes it.
            var bin = Directory.CreateDirectory(Path.Combine(dir, "bin")).FullName;
            // The script writes its first argument, the URL, to the file named by
            // CHANNEL_URL_FILE.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"$CHANNEL_URL_FILE\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // Prepending the folder makes this script the first xdg-open on PATH, and child
            // processes inherit both variables.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("CHANNEL_URL_FILE", Path.Combine(dir, "url.txt"));

            doctor.Url = $"https://127.0.0.1:{port}/";
            doctor.ChangePassword("geheim");
            var database = Path.Combine(dir, "db", "database.db");
            // The configuration dictionary comes from a TransformPlugin filled with the settings
            // and is then applied to the plugin under test. The doctor's URL and password must be
            // set before GetConfiguration is called.
            plugin.SetConfiguration(new TransformPlugin { Doctors = new[] { doctor }, DatabasePath = database, DelayTime = 1 }.GetConfiguration());
            var ready = new TaskCompletionSource<TransformData[]>();
            // TrySetResult keeps only the first event's data, so a later poll cannot make it
            // throw.
            plugin.TransformDataReady += (_, e) => ready.TrySetResult(e.Data);
            var invoker = new TestInvoker();
            plugin.Start(invoker);

            var order = new OrderPrepare();
            order.Order.Lanr = doctor.Lanr;
            order.Order.Bsnr = doctor.Bsnr;
            order.Order.FirstInducer = new OrderPrepareFirstInducer();
            order.Order.Icd10Codes.Add("E11.9");
            order.Patient.Lastname = "Müller";
            order.Patient.Firstname = "Jörg";
            order.Patient.DateOfBirth = new DateZero(1980, 3, 5);
            order.Patient.ExternalPatientId = "P17";
            // The asserts right after this call rely on the LDT having been sent and the order
            // stored by the time it returns.
            plugin.HandleImportData(new[] { order });

            // 0153101Müller is one LDT line: length 015 (3 length digits, 4 field digits, 6
            // characters, CR and LF), field 3101, value Müller.
            Assert.Contains("0153101Müller", Assert.Single(server.ReceivedLdt));
            using (var repository = new OrderRepository(database))
            {
                var stored = Assert.Single(repository.GetOrdersForDoctorForPolling(doctor));
                // The birth date DateZero(1980, 3, 5) is stored as text in day, month, year order:
                // 05031980.
                Assert.Equal("05031980", stored.Patient.BirthDateText);
            }
            // The doctor picks the tests on the CHANNEL page the browser was sent to (xdg-open runs
            // on its own, so its note may come a moment later).
            var urlFile = Path.Combine(dir, "url.txt");
            // Waits up to ten seconds for a non-empty note. The result is not checked, so a
            // missing file fails at the read below.
            System.Threading.SpinWait.SpinUntil(() => File.Exists(urlFile) && new FileInfo(urlFile).Length > 0, 10000);
            var url = File.ReadAllText(urlFile).Trim();
            Assert.Contains("Jörg Müller", new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(url));
            // The order id is the text after the last '=' in the URL. Choosing HB and CRP there is
            // what completes the order the plugin polls for.
            new WebClient().DownloadString($"https://127.0.0.1:{port}/channel/submit?order={url.Split('=').Last()}&test=HB&test=CRP");

            // On timeout, the failure message lists what the plugin tried to show.
            Assert.True(ready.Task.Wait(30000), string.Join("\n", invoker.Messages));
            var result = Assert.Single(ready.Task.Result);
            Assert.Equal("Müller", result.Patient.Lastname);
            Assert.Equal(new DateZero(1980, 3, 5), result.Patient.DateOfBirth);
            Assert.Equal("E11.9", result.Order.Diagnosis);
            // The requests keep the order in which the tests were submitted.
            Assert.Equal(new[] { "HB:Hämoglobin", "CRP:C-reaktives Protein" }, result.Requests.Select(x => x.Ident + ":" + x.Name));
        }
    }

    [Fact]
    public void StoredOrderIsPolledUntilTheSessionIsDoneThenHandedOnAndDeleted()
    {
        var database = Path.Combine(dir, "database.db");
        // Each block opens its own repository, so later blocks read what was saved rather than
        // objects held by an earlier context.
        using (var repository = new OrderRepository(database))
        {
            // BirthDateText 00001980 has zeros for day and month and is read back as
            // DateZero(1980, 0, 0).
            repository.AddOrder(new MOrder
            {
                DoctorLanr = doctor.Lanr, DoctorBsnr = doctor.Bsnr, Token = "t1", Status = OrderStatus.Open, InitialContent = "LDT",
                Patient = new MPatient { Lastname = "Müller", BirthDateText = "00001980" },
                LogData = new List<MOrderLogData> { new MOrderLogData { DateTime = DateTime.Now, Text = "Erstellt" } },
            });
        }
        using (var repository = new OrderRepository(database))
        {
            // Lanr and Bsnr both decide which doctor polls an order.
            Assert.Empty(repository.GetOrdersForDoctorForPolling(new DoctorInformation { Lanr = doctor.Lanr, Bsnr = "111111100" }));
            // An open order is not yet due for final processing.
            Assert.Empty(repository.GetOrdersForDoctorsForFinalProcessing(doctor));
            var order = Assert.Single(repository.GetOrdersForDoctorForPolling(doctor));
            Assert.Equal(new DateZero(1980, 0, 0), order.Patient.DateOfBirth);
            Assert.Equal("Erstellt", Assert.Single(order.LogData).Text);
            // Clearing AdditionalRequestAvailable is what moves the order from the polling list to
            // the final-processing list, as the next block shows.
            order.AdditionalRequestAvailable = false;
            repository.SaveChanges();
        }
        using (var repository = new OrderRepository(database))
        {
            Assert.Empty(repository.GetOrdersForDoctorForPolling(doctor));
            // Single checks that the order is there before it is deleted; the empty list after
            // SaveChanges shows the delete reached the database.
            repository.DeleteOrder(Assert.Single(repository.GetOrdersForDoctorsForFinalProcessing(doctor)));
            repository.SaveChanges();
            Assert.Empty(repository.GetOrdersForDoctorsForFinalProcessing(doctor));
        }
    }

    [Fact]
    public void TheNextPollHandsTheOrderOnAfterAFailedOne()
    {
        // No CHANNEL listens on this port, so the first poll fails to log in.
        doctor.Url = $"https://127.0.0.1:{Loopback.FreePort()}/";
        doctor.ChangePassword("geheim");
        var database = Path.Combine(dir, "database.db");
        using (var repository = new OrderRepository(database))
        {
            repository.AddOrder(new MOrder
            {
                DoctorLanr = doctor.Lanr, DoctorBsnr = doctor.Bsnr, Token = "t1", Status = OrderStatus.Open, InitialContent = "LDT",
                Patient = new MPatient { Lastname = "Müller", BirthDateText = "05031980" },
                LogData = new List<MOrderLogData> { new MOrderLogData { DateTime = DateTime.Now, Text = "Erstellt" } },
                Results = new List<MOrderResult> { new MOrderResult { OrderNumber = "A1" } },
            });
        }
        plugin.SetConfiguration(new TransformPlugin { Doctors = new[] { doctor }, DatabasePath = database, DelayTime = 1 }.GetConfiguration());
        var ready = new TaskCompletionSource<TransformData[]>();
        plugin.TransformDataReady += (_, e) => ready.TrySetResult(e.Data);
        plugin.Start(new TestInvoker());
        // Leaves the plugin time for its polling to run against the closed port and fail before
        // the flag is changed.
        System.Threading.Thread.Sleep(3000);

        // The CHANNEL session ends; the next poll hands the order on.
        using (var repository = new OrderRepository(database))
        {
            // The failed polls left the order in the polling list; only now is its flag cleared.
            Assert.Single(repository.GetOrdersForDoctorForPolling(doctor)).AdditionalRequestAvailable = false;
            repository.SaveChanges();
        }
        // Up to ten seconds for the next poll to raise TransformDataReady.
        Assert.True(ready.Task.Wait(10000));
        Assert.Equal("Müller", Assert.Single(ready.Task.Result).Patient.Lastname);
    }

    [Fact]
    public void LegacyDatabaseGetsTheLatestSchemaAndSplitBirthDates()
    {
        var database = Path.Combine(dir, "legacy.db");
        using (var connection = new SQLiteConnection($"Data Source={database}"))
        {
            connection.Open();
            // Creates the old layout: MOrders without Status, and MPatients with a single
            // DateOfBirth datetime column holding one patient.
            new SQLiteCommand("CREATE TABLE MOrders (Id integer PRIMARY KEY); CREATE TABLE MPatients (Id integer PRIMARY KEY, DateOfBirth datetime); INSERT INTO MPatients (DateOfBirth) VALUES ('1984-03-07 00:00:00')", connection).ExecuteNonQuery();
        }
        using (var context = new DataContext(database))
        {
            // Initialize(true) forces initialization, and with it the migration of the existing
            // file.
            context.Database.Initialize(true);
            // The single datetime 1984-03-07 must now be split into year, month and day columns.
            Assert.Equal(new long[] { 1984, 3, 7 }, context.Database.SqlQuery<long>("SELECT DateOfBirth_Year FROM MPatients UNION ALL SELECT DateOfBirth_Month FROM MPatients UNION ALL SELECT DateOfBirth_Day FROM MPatients").ToArray());
            // Selecting Status only succeeds once the migration has added the column; the table
            // has no rows, hence 0.
            Assert.Equal(0, context.Database.SqlQuery<int>("SELECT Status FROM MOrders").Count());
        }
    }

    private class TestInvoker : global::TestInvoker
    {
        /// <summary>The plugin's dialogs are confirmed as a user would: OK once they show.</summary>
        public override void InvokeOnMainThread(Action action)
        {
            // Whenever the message loop goes idle, sets DialogResult OK on every open form, which
            // closes a modal dialog shown by the action.
            EventHandler confirm = (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(x => x.DialogResult = DialogResult.OK);
            Application.Idle += confirm;
            // The handler is removed afterwards, so it only affects forms that open while this
            // action runs.
            try { action(); }
            finally { Application.Idle -= confirm; }
        }
    }
}
