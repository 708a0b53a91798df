using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic.Logging;

namespace Bridato.UtilsDivers.Threading
{
    /// <summary>
    /// Ecouteur de trace qui écrit chaque message dans le fichier de journal du traitement en cours :
    /// chaque thread de traitement déclare le sien au démarrage (AlerterDemarrageThread), et ce fichier
    /// suit le contexte d'exécution du thread (AsyncLocal). Un message émis hors de tout traitement
    /// déclaré va dans le fichier du premier déclaré (celui du service).
    /// </summary>
    internal sealed class AsyncLocalFileLogTraceListener : TraceListener
    {
        private static readonly AsyncLocal<FileLogTraceListener> fichierCourant = new AsyncLocal<FileLogTraceListener>();
        private static FileLogTraceListener fichierParDefaut;

        /// <summary>
        /// Déclare le fichier de journal du thread : [exe].[nom du thread]-[date].log dans le répertoire
        /// donné, filtré par le filtre donné, limité à nbOctetsMax octets.
        /// </summary>
        public static void AlerterDemarrageThread(Thread thread, DirectoryInfo repertoire, LogFileCreationScheduleOption planification,
            TraceOptions options, TraceFilter filtre, long nbOctetsMax)
        {
            string nom = Path.GetFileNameWithoutExtension(System.Environment.GetCommandLineArgs()[0]);
            var fichier = new FileLogTraceListener(thread.Name)
            {
                Location = LogFileLocation.Custom,
                CustomLocation = repertoire.FullName,
                BaseFileName = string.IsNullOrEmpty(thread.Name) ? nom : nom + "." + thread.Name,
                LogFileCreationSchedule = planification,
                TraceOutputOptions = options,
                Filter = filtre,
                MaxFileSize = nbOctetsMax,
                AutoFlush = true
            };
            fichierCourant.Value = fichier;
            Interlocked.CompareExchange(ref fichierParDefaut, fichier, null);
        }

        private static TraceListener Fichier => fichierCourant.Value ?? fichierParDefaut;

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
            => Fichier?.TraceEvent(eventCache, source, eventType, id, message);

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
            => Fichier?.TraceEvent(eventCache, source, eventType, id, format, args);

        public override void Write(string message) => Fichier?.Write(message);

        public override void WriteLine(string message) => Fichier?.WriteLine(message);

        public override void Flush() => Fichier?.Flush();
    }
}
