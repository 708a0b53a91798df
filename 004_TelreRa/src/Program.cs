using System;
using System.Threading;

namespace TelreRa
{
    /// <summary>
    /// The viewer that BridatoErrorClient starts: hosts BRIDATOErrorServer and shows each message
    /// until Ctrl+C.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            var fin = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; fin.Set(); };
            BRIDATOErrorServer.service.NouveauMessageDispo += Console.WriteLine;
            BRIDATOErrorServer.Start();
            Console.WriteLine("TelreRa prêt");
            fin.WaitOne();
            BRIDATOErrorServer.Stop();
        }
    }
}
