using BRIDATO.Diagnostics;
using Bridato.PaieExpert.WindowsService.Config;
using Bridato.UtilsDivers.Threading;
using BRIDATO.Util;
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using Microsoft.VisualBasic.Logging;
using BRIDATO.Log;

namespace Bridato.PaieExpert.WindowsService.Traitements
{
    /// <summary>
    /// Boucle de traitement exécutée dans un thread dédié
    /// </summary>
    internal abstract class BoucleTraitementSimple
    {
        /// <summary>
        /// le thread
        /// </summary>
        private readonly Thread thread;

        /// <summary>
        /// signal d'annulation
        /// </summary>
        protected readonly CancellationToken cancellationToken;

        /// <summary>
        /// la configuration de l'application
        /// </summary>
        protected readonly BRIDATOPaieConfiguration config;

        /// <summary>
        /// ovjet Lock du thread
        /// </summary>
        private readonly object threadLock = new object();

        #region abstract/virtual members
        /// <summary>
        /// le nom d'affichage du traitement
        /// </summary>
        protected abstract string NomAffichage { get; }

        /// <summary>
        /// cet évènement est executé avant que la boucle globale de traitement ne démarre (évènement unique par instance)
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        protected abstract void FaireAvantBoucleGlobale(CancellationToken ct);

        /// <summary>
        /// cet évènement est executé avant le traitement des dossiers
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="traitementTermine">Affecte une valeur booléenne pour déterminer si le traitement de base est déjà terminé</param>
        protected abstract void FaireAvantTraitements(CancellationToken ct, out bool traitementTermine);

        /// <summary>
        /// Cet évènement est executé pendant la boucle, après le traitement des dossiers
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="traitementTermine">Passer à <term>true</term> si tout le traitement est terminé (permet d'échapper à la boucle pour ne pas jeter de ressources au final)</param>
        protected abstract void FaireTraitement(CancellationToken ct, ref bool traitementTermine);

        /// <summary>
        /// cet évènement est executé après tous les traitements
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="toutEstTraite">
        /// <term>true</term>si tous les traitements de la boucle qui vient de se terminer se sont tous correctement terminés; sinon <term>false</term>
        /// </param>
        protected abstract void FaireApresTraitements(CancellationToken ct, bool toutEstTraite);

        /// <summary>
        /// Niveau de trace : L'information est toujours journalisée.
        /// </summary>
        protected virtual SourceLevels NiveauTracer
        {
            // Information is traced only when tracing is enabled; otherwise warnings and errors
            // only.
            get { return this.config.Tracer || this.config.TracerBoucle ? SourceLevels.Information : SourceLevels.Warning; }
        }
        #endregion

        #region Constructeur
        protected BoucleTraitementSimple(BRIDATOPaieConfiguration config, string nomThread, CancellationToken cancellationToken)
        {
            this.config = config;
            this.cancellationToken = cancellationToken;
            // The thread is created but not started; Demarrer must be called, otherwise the
            // finalizer reports it.
            this.thread = new Thread(this.InternalExecuter) { Name = nomThread };
        }

        /// <summary>
        /// Destructeur
        /// </summary>
        ~BoucleTraitementSimple()
        {
            if (this.thread?.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                BridatoTrace.TraceError(this.NomAffichage + " : le traitement n'a jamais été démarré");
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Démarrer le thread de traitement
        /// </summary>
        protected void Demarrer()
        {
            // A thread can only be started once; a second call is only traced.
            if (this.thread.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                this.thread.Start();
            }
            else
            {
                BridatoTrace.TraceInformation("Le Thread " + this.thread.Name + " à été démarré plusieurs fois");
            }
        }

        /// <summary>
        /// Cet évènement est levé quand une exception est envoyée au thread (s'abonnner à CallBackExceptionOccured sur la classe de traitement pour passer ses propres instructions)
        /// </summary>
        /// <param name="e">L'exception envoyée au thread</param>
        /// <param name="infosTrace">Des informations que l'on souhaite tracer</param>
        protected virtual void GererException(Exception e, string infosTrace)
        {
            void TracerEx(string p, Exception erreur, int indent)
            {
                if (erreur == null)
                    return;
                // Line breaks are replaced so that each error stays on one trace line; inner
                // exceptions are indented by two more spaces per level.
                BridatoTrace.TraceError(infosTrace + new string(' ', indent) + p + erreur.Message.Replace("\r\n", "|"));
                var fex = erreur as System.ServiceModel.FaultException;
                if (fex != null)
                {
                    var mf = fex.CreateMessageFault();
                    if (mf.HasDetail)
                    {
                        // WCF fault details are read once and traced under the message: a string
                        // detail as its text, a detail of any other type as its XML.
                        var lecteur = mf.GetReaderAtDetailContents();
                        var serialiseur = new System.Runtime.Serialization.DataContractSerializer(typeof(string));
                        var detail = serialiseur.IsStartObject(lecteur) ? (string)serialiseur.ReadObject(lecteur) : lecteur.ReadOuterXml();
                        BridatoTrace.TraceError(infosTrace + new string(' ', indent + 2) + detail.Replace("\r\n", "|"));
                    }
                }
                if (erreur is AggregateException ex)
                {
                    foreach (var interne in ex.InnerExceptions)
                        TracerEx("", interne, indent + 2);
                }
                else
                {
                    if (erreur.InnerException != null)
                        TracerEx("", erreur.InnerException, indent + 2);
                }
            }
            infosTrace = (String.IsNullOrWhiteSpace(infosTrace) ? String.Empty : "[" + infosTrace + "]\t");
            TracerEx("Erreur lors de \"" + this.NomAffichage + "\" : ", e, 0);
        }

        /// <summary>
        /// Cet évènement retourne vrai si le thread peut continuer de tourner, en fonction du contrôle effectué par le thread appelant pour arrêter le thread
        /// </summary>
        /// <returns><term>true</term> si le thread de calcul doit continuer de tourner</returns>
        protected virtual bool GetContinuer()
        {
            // The loop runs only while the thread is running and no cancellation has been
            // requested.
            return this.thread.ThreadState == System.Threading.ThreadState.Running && !this.cancellationToken.IsCancellationRequested;
        }

        /// <summary>
        /// Cet évènement retourne le temps (en msecondes) que l'on attend entre chaque boucle, par défaut fonction du paramètre de configuration de base
        /// </summary>
        /// <returns>Le temps qui sera attendu entre chaque boucle</returns>
        protected virtual int LireMillisecondeAttenteBoucle()
        {
            return 1000 * this.config.SecondesAttenteBoucle;
        }

        /// <summary>
        /// Stopper le calcul
        /// </summary>
        public void Stopper()
        {
            // on réveille le thread s'il est en attente
            this.RelancerTraitement();

            // si le thread existe encore (il doit être arrêté sur cancellationToken.IsCancellationRequested), on attend sa fin
            if (this.thread.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                // This busy-waits until the thread reaches Stopped; it returns at once for a
                // thread never started.
                do
                {
                } while ((this.thread.ThreadState & System.Threading.ThreadState.Stopped) != System.Threading.ThreadState.Stopped);
            }
        }

        /// <summary>
        /// Relancer un traitement qui s'est mis en pause
        /// </summary>
        public void RelancerTraitement()
        {
            lock (this.threadLock)
            {
                // Pulse wakes a thread waiting in Monitor.Wait so that it checks the cancellation
                // at once.
                Monitor.Pulse(this.threadLock);
            }
        }
        #endregion

        /// <summary>
        /// Exécute les traitements sur les dossiers
        /// </summary>
        private void InternalExecuter()
        {
            // le support de journalisation Threadée
            AsyncLocalFileLogTraceListener.AlerterDemarrageThread(this.thread, new DirectoryInfo(this.config.RepertoireProgramData),
                LogFileCreationScheduleOption.Daily, TraceOptions.None, new EventTypeFilter(this.NiveauTracer), this.config.NbOctectsMaxLog);
            this.FaireAvantBoucleGlobale(this.cancellationToken);
            while (this.GetContinuer())
            {
                try
                {
                    bool bToutEstTraite;
                    // After a failure in FaireAvantTraitements the catch traces the error and the
                    // next pass starts after a short wait.
                    this.FaireAvantTraitements(this.cancellationToken, out bToutEstTraite);
                    try
                    {
                        // UNE TOUR DE BOUCLE DE TRAITEMENT
                        if (this.GetContinuer())
                            this.FaireTraitement(this.cancellationToken, ref bToutEstTraite);
                        else
                            bToutEstTraite = false;
                    }
                    finally
                    {
                        // The after step always runs, even when the pass throws or was skipped
                        // because of cancellation.
                        this.FaireApresTraitements(this.cancellationToken, bToutEstTraite);
                    }
                    if (!this.GetContinuer())
                        break;

                    // libération de la mémoire
                    System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                    // The large object heap is compacted once on each collection after a pass.
                    GC.Collect();

                    // Si tout est traité, attendre le délai de configuration, sinon attendre 2 secondes
                    bool sleepByNoBusyActivity = false;
                    if (bToutEstTraite)
                    {
                        lock (this.threadLock)
                        {
                            // The wait can be cut short by RelancerTraitement.
                            Monitor.Wait(this.threadLock, this.LireMillisecondeAttenteBoucle());
                            sleepByNoBusyActivity = true;
                        }
                    }
                    if (!sleepByNoBusyActivity)
                    {
                        lock (this.threadLock)
                        {
                            // When work remains, the next pass starts after two seconds.
                            Monitor.Wait(this.threadLock, 2000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in a pass is traced and the loop continues with the next pass
                    // after two seconds.
                    this.GererException(ex, String.Empty);
                    lock (this.threadLock)
                    {
                        // No wait once a stop is asked, since its pulse may already have been given.
                        if (this.GetContinuer())
                            Monitor.Wait(this.threadLock, 2000);
                    }
                }
            }
        }
    }
}
