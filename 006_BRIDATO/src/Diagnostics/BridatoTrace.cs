using System.Diagnostics;

namespace BRIDATO.Diagnostics
{
    /// <summary>
    /// Trace des programmes BRIDATO, écrite dans les écouteurs de System.Diagnostics.Trace ;
    /// ForcerFlush vide les écouteurs après chaque message.
    /// </summary>
    public static class BridatoTrace
    {
        public static bool ForcerFlush { get; set; }

        public static void TraceError(string message)
        {
            Trace.TraceError(message);
            if (ForcerFlush) Flush();
        }

        public static void TraceWarning(string message)
        {
            Trace.TraceWarning(message);
            if (ForcerFlush) Flush();
        }

        public static void TraceInformation(string message)
        {
            Trace.TraceInformation(message);
            if (ForcerFlush) Flush();
        }

        public static void Flush()
        {
            Trace.Flush();
        }
    }
}
