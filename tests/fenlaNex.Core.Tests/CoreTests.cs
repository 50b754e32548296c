using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Components;
using Newtonsoft.Json;
using Xunit;

public class CoreTests
{
    [Fact]
    public void OrderPrepareRoundTripsAsRestClientSendsIt()
    {
        var order = new OrderPrepare();
        order.Patient.Lastname = "Muster";
        order.Patient.Gender = Gender.Female;
        // Day 0 marks an unknown day. It must survive the round trip as DayZero rather than turn
        // into a real date.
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
    public void EnumDisplayNameComesFromWebResources()
    {
        // GetName resolves through the attribute's resource type. The expected English text
        // assumes a culture that resolves to these resources.
        var display = (DisplayAttribute)typeof(AccountType).GetField(nameof(AccountType.PrivatePatient)).GetCustomAttributes(typeof(DisplayAttribute), false)[0];

        Assert.Equal("Private patient", display.GetName());
    }
}
