using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace BRIDATOTests.Commun
{
    /// <summary>Lanceur des doublures de service (stubs/) des tests.</summary>
    static class Doublures
    {
        /// <summary>Lance python3 stubs/&lt;script&gt; --port PORT [options] sur un port libre ; rend son URL.</summary>
        internal static string Doublure(string script, List<Process> lancees, string options = "")
        {
            // Port 0 makes the system pick a free port; the listener is stopped so python can bind
            // it, though another process could take it in between.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(racine, "stubs"))) racine = Path.GetDirectoryName(racine);
            string dossier = Path.Combine(Path.GetTempPath(), "doublure_" + port);
            // Stubs whose name contains "cecurity" also get a per-port temporary --dir.
            lancees.Add(Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(racine, "stubs", script)} --port {port}" + (script.Contains("cecurity") ? " --dir " + dossier : "") + " " + options) { UseShellExecute = false }));
            // Up to 100 attempts 100 ms apart, about 10 seconds, before giving up.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return "http://127.0.0.1:" + port; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            throw new Exception(script + " n'écoute pas sur " + port);
        }
    }
}
