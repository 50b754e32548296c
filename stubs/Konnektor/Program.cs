// Stand-in for the TI Konnektor (a hardware box in the practice network that commands the card
// terminals). Start: mono Konnektor.exe [port]; the port comes from the setting Port otherwise.
using System;
using System.Configuration;
using System.Threading;

namespace Konnektor
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8095");
            using (var server = new KonnektorServer(port, ConfigurationManager.AppSettings["PinPadEntry"] ?? "123456"))
            {
                server.Start();
                Console.WriteLine($"Konnektor stand-in: http://127.0.0.1:{port}/connector.sds");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
