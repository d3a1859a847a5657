// Stand-in for the backend service and the Botpress server: serves their routes on a loopback URL
// from a seed file, keeping the data in memory.
using System;
using System.IO;
using System.Threading;

namespace Obsalin.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var server = new BackendServer(url, File.ReadAllText(seed));
            server.Start();
            Console.WriteLine("Listening on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
