/*
 * Hosts one error-message service over unsecured net.tcp on localhost and lets other processes
 * push text messages to it. BRIDATOErrorServer wraps the shared BridatoErrorService instance in a
 * ServiceHost at ServiceUri plus PipeName; Start opens it and Stop closes it.
 * BridatoErrorClient.NouveauMessage starts the TelreRa viewer if it is not running, then lazily
 * builds the address and proxy. It keeps them in static fields shared by all threads and sends the
 * message through them, rebuilding both after a failure.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;
using System.Globalization;

namespace TelreRa
{
    internal static class BRIDATOErrorPipeParametre
    {
        // net.tcp on localhost: Mono's net.pipe binding does not carry the duplex session calls.
        public static readonly Uri ServiceUri = new Uri("net.tcp://localhost:8739/Pipe");
        public static readonly string PipeName = "Command";
    }

    public static class BRIDATOErrorServer
    {
        /// <summary>
        /// The host is given this same instance, so handlers attached through the service property
        /// receive every message that arrives over the endpoint.
        /// </summary>
        private static BridatoErrorService _service = new BridatoErrorService();
        private static ServiceHost _host = null;

        public static BridatoErrorService service
        {
            get
            {
                return _service;
            }
        }

        public static void Start()
        {
            // Handing the host an object instead of a type requires a single-instance service,
            // which BridatoErrorService declares in its ServiceBehavior attribute.
            _host = new ServiceHost(_service, BRIDATOErrorPipeParametre.ServiceUri);

            _host.AddServiceEndpoint(
                        typeof(IBridatoErrorService),
                        new NetTcpBinding(SecurityMode.None),
                        BRIDATOErrorPipeParametre.PipeName);

            _host.Open();
        }

        public static void Stop()
        {
            if (_host != null && _host.State != System.ServiceModel.CommunicationState.Closed)
            {
                _host.Close();
                // Clearing the field makes a second Stop do nothing; Start creates a new host each
                // time.
                _host = null;
            }

        }
    }

    public static class BridatoErrorClient
    {
        private static EndpointAddress ServiceAddress;
        private static IBridatoErrorService ServiceProxy;
        /// <summary>
        /// Each thread has its own count, so one thread's retry depth does not limit another
        /// thread's sends.
        /// </summary>
        [ThreadStatic]
        private static int _essais;

        public static void NouveauMessage(string message)
        {
            #region Check if viewer opened
            // The viewer is found by process name only, so any process named TelreRa counts as
            // running.
            var viewers = Process.GetProcessesByName("TelreRa");
            if (viewers.Length < 1)
            {
                Process.Start("TelreRa.exe");
                // This waits only until the process exists, not until its endpoint listens; the 50
                // ms pause and the send retries below cover that gap.
                while (Process.GetProcessesByName("TelreRa").Length < 1)
                {
                    Thread.Sleep(10);
                }
                Thread.Sleep(50);
            }
            #endregion

            #region Check if service address is set
            if (ServiceAddress == null)
            {
                // Loops until both the address and the proxy are built; only building them is
                // checked here, and whether the viewer answers shows up at the send below.
                while (!reinitialiseConnection())
                {
                    Thread.Sleep(10);
                }
            }
            #endregion
            
            #region Try to send message
            try
            {
                ServiceProxy.NouveauMessage(message);
            }
            catch (Exception)
            {
                // On any send failure the proxy is dropped and the call recurses, relaunching the
                // viewer if needed; after 100 retries 100 ms apart the failure is passed to the caller.
                ServiceAddress = null;
                ServiceProxy = null;
                // The count is the current recursion depth: calls at depths 0 to 99 retry, so the
                // first failing call at depth 100 rethrows, after 101 failed attempts in all.
                if (_essais >= 100) throw;
                _essais++;
                try
                {
                    Thread.Sleep(100);
                    NouveauMessage(message);
                }
                finally
                {
                    // Undoing the increment as each level unwinds brings the count back to zero
                    // after any outcome, so the next top-level call gets the full 100 retries.
                    _essais--;
                }
            }
            #endregion
        }

        private static bool reinitialiseConnection()
        {
            try
            {
                ServiceAddress = getNewEndPoint();
                ServiceProxy = getNewServiceProxy();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private static IBridatoErrorService getNewServiceProxy()
        {
            return ChannelFactory<IBridatoErrorService>.CreateChannel(new NetTcpBinding(SecurityMode.None), ServiceAddress);
        }

        private static EndpointAddress getNewEndPoint()
        {
            return new EndpointAddress(string.Format(CultureInfo.InvariantCulture,
                        "{0}/{1}",
                        BRIDATOErrorPipeParametre.ServiceUri.OriginalString,
                        BRIDATOErrorPipeParametre.PipeName));
        }
    }
}
