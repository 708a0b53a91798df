/*
 * Runs the payroll Windows service. OnStart reads the configuration file named by the -FILE
 * command-line parameter, writes a startup report, sets up tracing, opens the local WCF bulletin
 * simulation host, marks the service model as started in the management database, and then starts
 * the background loops the configuration enables. Every loop shares the one cancellation token
 * owned by this instance, and the static host is shared by the whole class. OnStop cancels that
 * token, which synchronously runs ArreterLesTraitements to close the host, wait for the loops and
 * mark the model as stopped. AjouterMessageJournal appends to a plain report file that does not
 * depend on the trace listeners, so it works before tracing is configured.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;
using System.ServiceModel;
using Bridato.PaieExpert.WindowsService.Traitements;
using Bridato.PaieExpert.WindowsService.Traitements.Dossier;
using System.Management;
using Microsoft.VisualBasic.Logging;
using Bridato.UtilsDivers.Threading;
using Bridato.PaieExpert.WindowsService.Config;
using BRIDATO.Util;
using BRIDATO.Log;
using BRIDATO.Diagnostics;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using BRIDATO.DiaClient.Metier;

namespace Bridato.PaieExpert.WindowsService
{
    public partial class ServiceBridatoPaie : ServiceBase
    {
        /// <summary>
        /// les paramètres de configuration
        /// </summary>
        BRIDATOPaieConfiguration config;

        /// <summary>
        /// l'hôte du service de simulation de bulletins
        /// </summary>
        private static ServiceHost serviceHost = null;

        /// <summary>
        /// gestion de l'annulation des threads
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Chemin du fichier de journal de l'installateur (si existant)
        /// </summary>
        private string fichierJournal;

        /// <summary>
        /// constructeur
        /// </summary>
        public ServiceBridatoPaie()
        {
            // InitializeComponent sets ServiceName, which AjouterMessageJournal uses to build its
            // fallback report path.
            this.InitializeComponent();

            // Registered once here so that Cancel in OnStop runs ArreterLesTraitements on the
            // stopping thread before Cancel returns; any failure inside it is caught there and
            // only reported.
            this.cancellationTokenSource.Token.Register(this.ArreterLesTraitements);
        }

        /// <summary>
        /// demarrer le service
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Any exception from the steps below reaches the two catches at the end, which set
            // ExitCode to 1 and rethrow so the service fails to start.
            try
            {
                // Parameters come from the process command line, not from the OnStart args, so the
                // -FILE value must be in the service's launch command; Skip(1) drops the
                // executable path.
                Parametres p = new Parametres(Environment.GetCommandLineArgs().Skip(1));
                if (String.IsNullOrEmpty(p.FichierConfig))
                {
                    throw new Exception(String.Format("Ce service nécessite le paramètre d'exécution suivant pour pouvoir être lancé : " +
                        "\r\n-{0}=\"chemin du fichier\"", "FILE"));
                }
                // Until fichierJournal is set on the next line it is null, so a failure here is
                // reported in the fallback file under the common application data folder.
                this.config = BRIDATOPaieConfiguration.Deserialiser(p.FichierConfig);
                this.fichierJournal = Path.Combine(this.config.RepertoireProgramData, "install.rpt");
                // The report is deleted on each start, so install.rpt only holds the messages of
                // the latest start and of the stop that follows it.
                if (File.Exists(this.fichierJournal)) File.Delete(this.fichierJournal);
                this.AjouterMessageJournal(
                    String.Format("Démarrage du service le {0:dd-MM-yyyy} à {1:HH:mm:ss.fff}", DateTime.Now, DateTime.Now),
                    "Fichier de configuration : " + p.FichierConfig);
                // The inner try/finally writes whatever lines were collected before a WMI query
                // failed; the outer catch then adds a line with the error message, so a partial
                // hardware report never blocks the start.
                try
                {
                    List<string> infos = new List<string>();
                    try
                    {
                        infos.Add("--------");
                        infos.Add("système");
                        infos.Add("--------");

                        infos.Add($"OS : {RuntimeInformation.OSDescription} ({RuntimeInformation.OSArchitecture})");
                        infos.Add($"Version .NET : {RuntimeInformation.FrameworkDescription}");

                        // Mémoire RAM
                        using (var searcher = new ManagementObjectSearcher("SELECT TotalVisibleMemorySize, FreePhysicalMemory FROM Win32_OperatingSystem"))
                        {
                            foreach (ManagementObject obj in searcher.Get())
                            {
                                // WMI gives these sizes in kilobytes, so dividing by 1024 gives
                                // megabytes: 16777216 KB is reported as 16384 Mo. Each returned
                                // row adds one line.
                                infos.Add($"Mémoire RAM totale : {Convert.ToUInt64(obj["TotalVisibleMemorySize"]) / 1024} Mo | " +
                                    $"Mémoire RAM libre : {Convert.ToUInt64(obj["FreePhysicalMemory"]) / 1024} Mo");
                            }
                        }

                        // Processeur
                        using (var searcher = new ManagementObjectSearcher("SELECT Name, MaxClockSpeed, NumberOfCores, NumberOfLogicalProcessors FROM Win32_Processor"))
                        {
                            foreach (ManagementObject obj in searcher.Get())
                            {
                                infos.Add($"Processeur : {obj["Name"]} | Cadence max : {obj["MaxClockSpeed"]} MHz | " +
                                    $" Coeurs physiques : {obj["NumberOfCores"]} | Threads logiques : {obj["NumberOfLogicalProcessors"]}");
                            }
                        }

                        // Disque
                        using (var searcher = new ManagementObjectSearcher("SELECT Model, MediaType, InterfaceType, Size, Status FROM Win32_DiskDrive"))
                        {
                            foreach (ManagementObject obj in searcher.Get())
                            {
                                // Size is in bytes and divided by 1024³ with integer division, so
                                // 500107862016 bytes gives 465 Go; a drive with no size is shown
                                // as -1.
                                long sizeGo = obj["Size"] != null ? Convert.ToInt64(obj["Size"]) / (1024L * 1024L * 1024L) : -1;
                                infos.Add($"Disque : {obj["Model"]} | Type : {obj["MediaType"]} | Interface : {obj["InterfaceType"]} | " +
                                          $"Capacité : {sizeGo} Go | Status : {obj["Status"]}");
                            }
                        }

                        // Garbage Collector
                        infos.Add($"Garbage Collector : {(System.Runtime.GCSettings.IsServerGC ? "server" : "workstation")}");
                    }
                    finally
                    {
                        if (infos.Count > 0) this.AjouterMessageJournal(infos.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    this.AjouterMessageJournal("Toutes les informations systèmes n'ont pas pu être récupérées", ex.Message);
                }
                try
                {
                    //Extraction des informations de version de l'application
                    string cheminExecutable = Environment.GetCommandLineArgs()[0];
                    // Argument 0 of the command line is taken as the executable path; any failure
                    // in this block only writes a fixed message and the start goes on.
                    FileVersionInfo fi = FileVersionInfo.GetVersionInfo(cheminExecutable);
                    DateTime dtm = File.GetLastWriteTime(cheminExecutable);
                    this.AjouterMessageJournal(new String[] {
                        "--------",
                        "Processus",
                        "--------",
                        String.Format("Version de fichier : {0} / Version de produit : {1} / Date de dernière modification {2:dd/MM/yyyy HH:mm}", fi.FileVersion, fi.ProductVersion, dtm),
                        String.Format("Architecture processus : {0}", System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture),
                        "--------"
                    });
                }
                catch
                {
                    this.AjouterMessageJournal("Echec de récupération des informations de version");
                }
                // Runs before the trace listeners are replaced; a missing RepertoireProgramData
                // makes Directory.GetFiles throw, which aborts the start through the catches
                // below.
                this.NettoyerAncienLogs();
                // ajustement de la priorité du processus associé au service
                if (this.config.Priorite != ProcessPriorityClass.Normal)
                {
                    // The priority is only changed when the configuration asks for something other
                    // than Normal, so a Normal setting leaves the process at whatever priority it
                    // already has.
                    System.Diagnostics.Process processus = System.Diagnostics.Process.GetCurrentProcess();
                    processus.PriorityClass = this.config.Priorite;
                    this.AjouterMessageJournal(String.Format("Priorité du processus : {0}", this.config.Priorite));
                }
                // forcer, en fonction à la fois de la configuration et du tracer Dia, le niveau de trace du framework
                BridatoTrace.ForcerFlush = this.config.Tracer || this.config.TracerBoucle || this.config.TracerSimulation;
                // alias du formalisme BRIDATO vers la trace .NET Framework
                BRIDATOLog.callbackLog += (m, c, msg) =>
                {
                    // Messages are dropped unless both their metier and their classe are listed in
                    // the configuration; ERR entries are traced as errors, all others as
                    // information, each formatted as "metier | classe | message".
                    if (!this.config.EnumLogMetier.Contains(m) || !this.config.EnumLogClasse.Contains(c))
                        return;
                    if (c == BRIDATOEnumLogClasse.ERR)
                    {
                        BridatoTrace.TraceError(String.Format("{0} | {1} | {2}", m, c, msg));
                        return;
                    }
                    BridatoTrace.TraceInformation(String.Format("{0} | {1} | {2}", m, c, msg));
                };
                // le support de journalisation Threadée
                Trace.Listeners.Clear();
                // Clearing first removes the default listeners, so trace output only goes to the
                // asynchronous file listener.
                Trace.Listeners.Add(new AsyncLocalFileLogTraceListener());
                // Registers the service's main thread with that listener, writing daily files in
                // RepertoireProgramData and passing NbOctectsMaxLog; Tracer adds Information to
                // the Critical, Error and Warning levels that are always kept. The loops register
                // their own threads when they start.
                AsyncLocalFileLogTraceListener.AlerterDemarrageThread(Thread.CurrentThread, new DirectoryInfo(this.config.RepertoireProgramData),
                    LogFileCreationScheduleOption.Daily, TraceOptions.None, new EventTypeFilter(this.config.Tracer
                    ? SourceLevels.Critical | SourceLevels.Error | SourceLevels.Information | SourceLevels.Warning
                    : SourceLevels.Critical | SourceLevels.Error | SourceLevels.Warning), config.NbOctectsMaxLog);

                // démarrage de la simulation de bulletins
                if (!this.config.ExecuterSimulationBulletin)
                    this.AjouterMessageJournal("Simulation de bulletin désactivée");
                else
                {
                    // The simulation trace state shown here depends on Tracer or TracerSimulation.
                    this.AjouterMessageJournal("Démarrage  de la simulation de bulletin",
                        "Tracer (Simulation) " + (this.config.Tracer || this.config.TracerSimulation ? "activé" : "desactivé"));
                    // serviceHost is static, so a host left open by an earlier start in this
                    // process is closed before a new one is created.
                    if (serviceHost != null)
                        serviceHost.Close();
                    // Only the port after the colon in ServeurService is used; the endpoint always
                    // listens on localhost, and a value without a colon makes serveurEtPort[1] throw.
                    var serveurEtPort = config.ServeurService.Split(':');
                    serviceHost = new
                        ServiceHost(typeof(ServiceWCF.ServicePaieCalcul),
                                new Uri("net.tcp://localhost:" + serveurEtPort[1]
                                    + "/ServicePaieCalcul")
                                    );
                    // The host accepts calls from here on; a failure to open throws and stops the
                    // start through the catches below.
                    serviceHost.Open();
                }

                // Récupération du modèle et mise à jour véersion , démarrage et enregeistrement en bdd du modèle
                this.AjouterMessageJournal(String.Format("Connexion à la base de gestion : {0} / {1}", this.config.SrvDia, this.config.BaseDia),
                    String.Format("utilisateur : {0}", this.config.Utilisateur));

                // This connection is set to handle reconnection; the database work here runs
                // before any loop is started, so if the model cannot be read or saved, no loop
                // runs.
                using (var metierSys = new BRIDATOBddDiaClientCnx(this.config.SrvDia, this.config.BaseDia, this.config.Utilisateur, this.config.MotDePasseDecrypte, this.config.Environnement) { bgereReconnection = true })
                {
                    metierSys.ConnectSystem();

                    BRIDATO.DiaClient.Metier.BridatoPaie.BRIDATOMetierParamServiceBRIDATOPaie bridatoMetierParamServicePaieCalcul = new BRIDATOMetierParamServiceBRIDATOPaie(metierSys);
                    var modele = bridatoMetierParamServicePaieCalcul.RecupererModeleServiceBRIDATOPaieCalcul(this.config.Environnement);
                    // A missing model, for example when the configured Environnement has no
                    // matching entry, stops the start with this message.
                    if (modele == null) throw new NullReferenceException("EXCEPTION : modeleService null. Vérifiez les paramètres en base ou la cohérence d'environnement avec la configuration locale");

                    //Mise à jour de la version du service
                    FileVersionInfo fi = FileVersionInfo.GetVersionInfo(AppDomain.CurrentDomain.BaseDirectory + "\\" + AppDomain.CurrentDomain.FriendlyName);
                    // The version stored in the model is the FileVersion of the file found from
                    // the application base directory and the domain's friendly name.
                    modele.Version = fi.FileVersion;
                    // true.ToString() stores the text "True"; ArreterLesTraitements later sets
                    // this flag back through MettreAJourDemarreServiceBRIDATOPaieCalcul.
                    modele.Demarre = true.ToString();

                    //Sauvegarde du modèle
                    bridatoMetierParamServicePaieCalcul.SauvegarderModeleServiceBRIDATOPaieCalcul(modele, "");
                    // The model is saved first, then the version is saved on its own.
                    bridatoMetierParamServicePaieCalcul.SauvegarderVersionServiceBRIDATOPaie(modele.Version);
                }

                // démarrage du moteur de calcul
                if (!this.config.ExecuterCalculBulletin)
                    this.AjouterMessageJournal("Calcul de bulletins désactivé");
                else
                {
                    this.AjouterMessageJournal("Démarrage du calcul de bulletins",
                        "Tracer (Boucle) " + (this.config.Tracer || this.config.TracerBoucle ? "activé" : "desactivé"));
                    // Each loop gets a thread name and the shared token; InitialiserInstance
                    // starts its thread at once, so the loop runs alongside the rest of OnStart.
                    BoucleBulletin.InitialiserInstance(this.config, "BoucleCalcul", this.cancellationTokenSource.Token);
                }
                // Logged whether or not the bulletin loop is enabled; the DSN steps also receive
                // MaxTourBoucle.
                this.AjouterMessageJournal("Nombre de bulletins à calculer avant changement de dossier : " + this.config.MaxTourBoucle);

                // démarrage du calcul de DSN
                if (!this.config.ExecuterCalculDsn)
                    this.AjouterMessageJournal("Calcul de DSN désactivé");
                else
                {
                    // The DSN and télédéclaration reports show Tracer or TracerBoucle, not
                    // TracerSimulation.
                    this.AjouterMessageJournal("Démarrage du calcul de DSN",
                        "Tracer (DSN) " + (this.config.Tracer || this.config.TracerBoucle ? "activé" : "desactivé"));
                    BoucleDsn.InitialiserInstance(this.config, "BoucleDSN", this.cancellationTokenSource.Token);
                }

                // démarrage de la télédéclaration
                if (!this.config.ExecuterTeledeclaration)
                    this.AjouterMessageJournal("Télédéclaration désactivée");
                else
                {
                    this.AjouterMessageJournal("Démarrage des télédéclarations",
                        "Tracer (Télédéclaration) " + (this.config.Tracer || this.config.TracerBoucle ? "activé" : "desactivé"));
                    BoucleTeledeclaration.InitialiserInstance(this.config, "Teledeclaration", this.cancellationTokenSource.Token);
                }

                // controle des ressources système en place et démarrage
                if (this.config.ControlesSysteme != EnumLogSysteme.Aucun)
                {
                    this.AjouterMessageJournal("Démarrage du contrôle d'utilisation des ressources système");
                    // Any value other than Aucun starts the monitoring loop, which waits
                    // SecondesAttenteControlesSysteme seconds between reports instead of
                    // SecondesAttenteBoucle.
                    BoucleControleUtilisationSysteme.InitialiserInstance(this.config, "ControleSysteme", this.cancellationTokenSource.Token);
                }

                // Only reached when every enabled part started without throwing.
                this.AjouterMessageJournal("le service est démarré");
            }
            catch (System.IO.FileNotFoundException e)
            {
                // ExitCode 1 is set before the rethrow so the failure shows in the service's exit
                // code; the missing file's name is logged with the message.
                this.ExitCode = 1;
                this.AjouterMessageJournal(e.Message, e.FileName);
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is logged with its message only and rethrown the same way.
                this.ExitCode = 1;
                this.AjouterMessageJournal(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Deletes this program's log files in RepertoireProgramData last written before midnight
        /// five days ago: run on the 10th at 14:00, the limit is the 5th at 00:00, so a file
        /// written on the 4th at 23:59 is deleted and one written on the 5th at 08:00 is kept.
        /// </summary>
        private void NettoyerAncienLogs()
        {
            // Does nothing before the configuration is loaded.
            if (this.config == null)
                return;
            DateTime dtLimite;
            bool bRencontrerErreur;
            dtLimite = DateTime.Now.AddDays(-5).Date;
            bRencontrerErreur = false;
            // The pattern is the executable name without its extension followed by *.log.
            foreach (var fichier in Directory.GetFiles(this.config.RepertoireProgramData, Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs().First()) + "*.log"))
            {
                try
                {
                    FileInfo fi = new FileInfo(fichier);
                    if (fi.LastWriteTime < dtLimite)
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                    // A file that cannot be read or deleted is skipped; the loop goes on and a
                    // single summary message is written at the end.
                    bRencontrerErreur = true;
                }
            }
            if (bRencontrerErreur)
            {
                this.AjouterMessageJournal("Le nettoyage des anciens log a rencontré une erreur et n'a pas pu être executé en totalité");
            }
        }

        /// <summary>
        /// arreter le service
        /// </summary>
        protected override void OnStop()
        {
            this.AjouterMessageJournal("Demande d'arrêt du service");

            // Cancel runs ArreterLesTraitements synchronously through the constructor's
            // registration and the loops see the cancelled token, so the stop message below is
            // written only after the stop steps have returned.
            this.cancellationTokenSource.Cancel();

            this.AjouterMessageJournal(String.Format("Service arrêté le {0:dd-MM-yyyy} à {1:HH:mm:ss.fff}", DateTime.Now, DateTime.Now));
        }

        /// <summary>
        /// Arrêter les traitements en cours
        /// </summary>
        private void ArreterLesTraitements()
        {
            try
            {
                // The host is closed and set to null so a later start creates a fresh one; a
                // failure while closing it is logged and the loops are still stopped.
                if (serviceHost != null)
                    serviceHost.Close();
                serviceHost = null;
            }
            catch (Exception ex)
            {
                this.AjouterMessageJournal("erreur lors de l'arrêt de l'hote de service : ", ex.Message);
            }

            try
            {
                // Each StopperTraitementInstance does nothing for a loop that was never
                // initialised; otherwise it wakes the loop and blocks until its thread has
                // stopped, so these loops end one after another in this order.
                BoucleDsn.StopperTraitementInstance();
                BoucleBulletin.StopperTraitementInstance();
                BoucleTeledeclaration.StopperTraitementInstance();
                BoucleControleUtilisationSysteme.StopperTraitementInstance();

                // Once the loops are stopped, the model for the configured environment is marked
                // as not started, using a new system connection.
                using (var metierSys = new BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx(this.config.SrvDia, this.config.BaseDia,
                    this.config.Utilisateur, this.config.MotDePasseDecrypte, this.config.Environnement)
                    )
                {
                    metierSys.ConnectSystem();

                    BRIDATOMetierParamServiceBRIDATOPaie bridatoMetierParamServicePaieCalcul = new BRIDATOMetierParamServiceBRIDATOPaie(metierSys);
                    bridatoMetierParamServicePaieCalcul.MettreAJourDemarreServiceBRIDATOPaieCalcul(this.config.Environnement, false);
                }

                using (var metierSys = new BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx(this.config.SrvDia, this.config.BaseDia,
                    this.config.Utilisateur, this.config.MotDePasseDecrypte, this.config.Environnement)
                    )
                {
                    metierSys.ConnectSystem();

                    BRIDATOMetierParamServiceBRIDATOPaie bridatoMetierParamServicePaieCalcul = new BRIDATOMetierParamServiceBRIDATOPaie(metierSys);
                    bridatoMetierParamServicePaieCalcul.MettreAJourDemarreServiceBRIDATOPaieCalcul(this.config.Environnement, false);
                }
            }
            catch (Exception ex)
            {
                // A failure here is only reported; the stop steps after the failing call are not
                // run.
                this.AjouterMessageJournal("erreur lors de l'arrêt du moteur de calcul : ", ex.Message);
            }
        }

        /// <summary>
        /// journaliser directement les informations
        /// </summary>
        /// <param name="lignes">les informations à journaliser</param>
        private void AjouterMessageJournal(params string[] lignes)
        {
            // Lines go to install.rpt once the configuration is loaded, otherwise to ServiceName
            // plus "_install.rpt" in a folder under the common application data folder;
            // AppendAllLines creates the file but not its folder, so a missing folder makes the
            // call throw.
            File.AppendAllLines(!String.IsNullOrEmpty(this.fichierJournal) ? this.fichierJournal :
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "IxviNex", "BRIDATOPaieService", this.ServiceName + "_install.rpt"),
                lignes);
        }
    }
}
