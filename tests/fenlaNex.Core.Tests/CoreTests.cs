/*
 * Unit tests of the core library: JSON round trip of an order as the REST client sends it, parsing
 * of dates with unknown parts, request and response handling of REST calls, and an enum display
 * name. ServeOnce runs a REST call against a one-shot HttpListener on a free loopback port,
 * answering with fixed JSON and handing back the request body. The tests then assert on either the
 * sent body or the parsed response.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Api.V2.Request.Result;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using fenlaNex.Core.Rest;
using fenlaNex.Core.Service.V1.AdditionalCommunication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

public class CoreTests
{
    [Fact]
    public void OrderPrepareRoundTripsAsRestClientSendsIt()
    {
        var order = new OrderPrepare();
        order.Patient.Lastname = "Muster";
        order.Patient.Gender = Gender.Female;
        // Day 0 marks an unknown day, which must survive the round trip as DayZero.
        order.Patient.DateOfBirth = new DateZero(1980, 5, 0);
        order.Order.Diagnosis.Add("J06.9");
        order.Order.OrderRequests.Add(new OrderPrepareOrderRequest { Form = "LAB", Requests = new System.Collections.Generic.List<string> { "BB" } });

        // RestCoreFramework.CallRestFunction sends JsonConvert.SerializeObject(requestObject) with default settings.
        var back = JsonConvert.DeserializeObject<OrderPrepare>(JsonConvert.SerializeObject(order));

        Assert.Equal("Muster", back.Patient.Lastname);
        Assert.Equal(Gender.Female, back.Patient.Gender);
        Assert.Equal(1980, back.Patient.DateOfBirth.Year);
        Assert.Equal(5, back.Patient.DateOfBirth.Month);
        Assert.True(back.Patient.DateOfBirth.DayZero);
        Assert.Equal(new[] { "J06.9" }, back.Order.Diagnosis);
        Assert.Equal("BB", Assert.Single(back.Order.OrderRequests).Requests[0]);
    }

    [Fact]
    public void DateWithUnknownYearKeepsItUnknown()
    {
        // A year of 0000 must parse as unknown, keeping month and day.
        var date = DateZero.Parse("15.05.0000", new CultureInfo("de-DE"));

        Assert.True(date.YearZero);
        Assert.Equal(0, date.Year);
        Assert.Equal(5, date.Month);
        Assert.Equal(15, date.Day);
    }

    [Fact]
    public void ResultCounterSendsThePatientIds()
    {
        // An empty JSON answer is enough here, since only the sent body is checked.
        string body = ServeOnce("{}", framework => framework.Result.GetResultCounter(ResultCounterMask.None, patientIds: new[] { 3, 4 }));

        Assert.Equal(new[] { 3, 4 }, JObject.Parse(body)["PatientIds"].ToObject<int[]>());
    }

    [Fact]
    public void AdditionalCommunicationByIdReadsTheChannel()
    {
        GetByIdResponse response = null;
        // Type 2 in the response is expected to read as the Fax channel.
        ServeOnce("{\"Status\":0,\"AdditionalCommunication\":{\"Id\":7,\"OrderId\":12,\"Type\":2,\"Value\":\"0711 123\"}}",
            framework => response = framework.AdditionalCommunication.GetById(7));

        var channel = Assert.IsType<GetByIdResponse.AdditionalCommunicationInfo>(response.AdditionalCommunication);
        Assert.Equal(7, channel.Id);
        Assert.Equal(12, channel.OrderId);
        Assert.Equal(GetByIdResponse.AdditionalCommunicationType.Fax, channel.Type);
        Assert.Equal("0711 123", channel.Value);
    }

    /// <summary>Runs the call against a loopback server that answers its one request with the JSON; returns the body the call sent.</summary>
    private static string ServeOnce(string responseJson, Action<RestCoreFramework> call)
    {
        // The listener is started before the call so the request cannot arrive before anyone
        // listens.
        int port = Loopback.FreePort();
        var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        try
        {
            // The one request is handled on a background task, since GetContext blocks while the
            // call runs on the test thread.
            var served = Task.Run(() =>
            {
                var context = server.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(responseJson);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
                return body;
            });
            call(new RestCoreFramework(new Uri($"http://127.0.0.1:{port}/")));
            // Result waits until the request has been answered and yields its body.
            return served.Result;
        }
        finally
        {
            // The listener is closed even when the call throws.
            server.Close();
        }
    }

    [Fact]
    public void EnumDisplayNameComesFromWebResources()
    {
        // The Display attribute is read from the enum field itself.
        var display = (DisplayAttribute)typeof(AccountType).GetField(nameof(AccountType.PrivatePatient)).GetCustomAttributes(typeof(DisplayAttribute), false)[0];

        Assert.Equal("Private patient", display.GetName());
    }
}
