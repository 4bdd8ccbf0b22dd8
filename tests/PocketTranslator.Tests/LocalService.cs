using System;
using System.Net;
using System.Net.Sockets;
using TranslatorPro.Translator.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketTranslator.Tests
{
    /// <summary>
    /// Starts the service stand-in on a free loopback port and points TRANSLATOR_SERVICE_URL at it.
    /// </summary>
    public sealed class LocalService : IDisposable
    {
        readonly HttpListener listener;

        public LocalService()
        {
            int port = FreePort();
            listener = TranslatorService.Program.Start(port);
            Environment.SetEnvironmentVariable(ServiceUrl.Setting, "http://127.0.0.1:" + port);
        }

        /// <summary>
        /// Points the app at a loopback port where nothing answers.
        /// </summary>
        public static void PointAtNothing()
        {
            Environment.SetEnvironmentVariable(ServiceUrl.Setting, "http://127.0.0.1:" + FreePort());
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Stop();
            Environment.SetEnvironmentVariable(ServiceUrl.Setting, null);
        }
    }
}
