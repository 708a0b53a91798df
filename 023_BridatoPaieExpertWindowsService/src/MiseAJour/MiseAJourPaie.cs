/*
 * Coordinates updates of the payroll calculation service and of its parametrage database, with
 * every update attempt and every read of the outcome serialized through one reader/writer lock
 * that guards the shared last result. InstallerParametrageLivre runs only while no result has yet
 * been recorded, and installs the highest-versioned zip shipped in a Parametrage folder beside the
 * executable. MettreAjourParametrage asks DiaClient for the latest online version, compares it
 * with the running assembly and the installed parametrage, then downloads, unpacks and installs
 * it. Installation extracts the zip to a throwaway folder, optionally swaps the engine DLL,
 * restores the c_paieacd database and records the new version. ResMaj and ResultatMaj are
 * value-equal result records whose default value means "no update yet".
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BRIDATO.PaieExpert.Calcul.Cache;
using Bridato.UtilsDivers;
using Bridato.UtilsDivers.Threading;
using Bridato.PaieExpert.WindowsService.Config;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATO.DiaClient.Metier.EspaceClient.Enum;
using BRIDATO.DiaClient.Metier.EspaceClient.Model;
using BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour;
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul.Delphi;
using BRIDATO.SQL;
using BRIDATO.Util;
using Ionic.Zip;

namespace Bridato.PaieExpert.WindowsService.MiseAJour
{
	/// <summary>
	/// Contient les méthodes pour la mise à jour du service et des paramétrages. Une mise à jour du programme déclenche aussi une mise à jour du paramétrage.
	/// </summary>
	internal static class MiseAJourPaie
	{
		/// <summary>
		/// Version of the running service assembly, compared with the online version to decide
		/// whether the service itself is up to date.
		/// </summary>
		private static readonly Version versionProgramme = Assembly.GetAssembly(typeof(MiseAJourPaie)).GetName().Version;
		private static readonly Int64 progIdBRIDATOPaieService = (long)BRIDATOEnumProgramme.BRIDATOPaieService24; // ID du programme sur le site web, dans la bdd DiaClient
		private static readonly long progIdParametrageBRIDATOPaie = (long)BRIDATOEnumProgramme.BRIDATOPaieParametrage;
		/// <summary>
		/// Shared outcome of the last attempt; it is read and written only while holding verrouMaj,
		/// and its default value means nothing has run yet.
		/// </summary>
		private static ResultatMaj resultatDerniereMaj = default(ResultatMaj);
		private static readonly BRIDATOReaderWriterLock verrouMaj = new BRIDATOReaderWriterLock("VerouMiseAJourPaie");
		/// <summary>
		/// 300000 ms, so writers wait up to five minutes for the lock.
		/// </summary>
		private const int TimeoutDefautMilliseconde = 300000;
		public const string BridatoPaieProgrammeParametrage = "Paramétrage d'Acdpaie";
		public const string BridatoPaieProgrammeService = "BRIDATOPaieService";

		/// <summary>
		/// Récupère le résultat de la dernière mise à jour
		/// </summary>
		public static ResultatMaj GetResultatDerniereMiseAJour(int millisecondTimeout)
		{
			// Takes only the reader lock, so several callers can read at once but never while an
			// update holds the writer lock; with no recorded result it returns a KO result with an
			// empty message.
			try
			{
				verrouMaj.AcquireReaderLock(millisecondTimeout);
				try
				{
					return resultatDerniereMaj == default(ResultatMaj) ? ResultatMaj.CreerKo(string.Empty) : resultatDerniereMaj;
				}
				finally
				{
					verrouMaj.ReleaseReaderLock();
				}
			}
			catch (ApplicationException)
			{
				// An ApplicationException raised while acquiring the lock is reported as a KO
				// result saying the wait expired, instead of propagating.
				return ResultatMaj.CreerKo("délais d'attente expiré");
			}
		}

		/// <summary>
		/// Installation du paramétrage livré avec le service
		/// </summary>
		public static ResultatMaj InstallerParametrageLivre(string serveurDia, string schemaDia, BRIDATOBddDiaClientCnx.BRIDATOCompteSystem compteSysDia, BRIDATOPaieConfiguration config)
		{
			// Permet de retourne le résultat de la mise à jour sans avoir renseigné le résultat du programme, repris ensuite par la mise à jour du programme
			ResultatMaj CreerResultatMaj(EtatMaj etat, string msg)
			{
				// stockerDate is false, so DateHeure stays DateTime.MinValue; in
				// MettreAjourParametrage, DateTime.Now minus MinValue is never below
				// DureeEntreDeuxMaj, so a later online update is not held back by this result.
				return new ResultatMaj(etat, msg, new ResMaj(EtatMaj.Inconnu, "Version du programme non contrôlée"), false);
			}

			verrouMaj.AcquireWriterLock(TimeoutDefautMilliseconde);
			try
			{
				// Any earlier result, whatever its outcome, makes this a no-op, so the shipped
				// parametrage is considered at most once per process before other updates.
				if (resultatDerniereMaj != default(ResultatMaj))
					return resultatDerniereMaj;

				//L'idée est de pouvoir fournir avec le programme, un paramétrage à installer
				//On peut ainsi avoir pour un programme d'installation, un paramétrage qui soit à peu près en lien avec les
				//fonctionnalité fournie avec le Service, et ainsi le paramétrage de base est présent !
				var dir = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), "Parametrage"));
				if (!dir.Exists)
					return resultatDerniereMaj = CreerResultatMaj(EtatMaj.Inconnu, "Aucun paramétrage livré avec le service");

				Version versionALivrer = null;
				FileInfo paramLivre = null;

				//On cherche la dernière version présente, format majeur.mineur.release.build
				foreach (var item in dir.GetDirectories("*.*.*.*"))
				{
					// The regex keeps only names of four dot-separated integers, so new Version
					// below cannot throw on names such as "a.b.c.d" that pass the wildcard.
					if (Regex.IsMatch(item.Name, @"^(\d+)(\.\d+){3}$"))
					{
						var v = new Version(item.Name);
						if (versionALivrer == null || versionALivrer < v)
						{
							versionALivrer = v;
							// The zip is taken only from the highest version folder; if that
							// folder holds none, paramLivre ends up null and nothing is installed,
							// even if an older folder has a zip.
							paramLivre = item.GetFiles("*.zip").FirstOrDefault();
						}
					}
				}

				if (versionALivrer == null || paramLivre == null)
					return resultatDerniereMaj = CreerResultatMaj(EtatMaj.Inconnu, "Aucune version de paramétrage livrée avec le service");

				using (var cnxDia = new BRIDATOBddDiaClientCnx(serveurDia, schemaDia, compteSysDia.user, compteSysDia.password, config.Environnement))
				{
					cnxDia.ConnectSystem();

					//Contrôle de la version installée
					var metierParamAPaie = new BRIDATOMetierParamServiceBRIDATOPaie(cnxDia);
					var param = metierParamAPaie.RecupererModeleServiceBRIDATOPaieCalcul(config.Environnement);
					string versionParamInstallee = param.VersionParametrage;
					if (!string.IsNullOrEmpty(versionParamInstallee) && new Version(versionParamInstallee) >= versionALivrer)
						return resultatDerniereMaj = CreerResultatMaj(EtatMaj.Inconnu, "La version installée est supérieure ou identique à la version livrée");

					// LienTelechargement points at the local zip, so
					// InstallerMiseAjourParametrage's File.Exists check passes without any
					// download.
					var prog = new DerniereVersion { Version = versionALivrer.ToString(), LienLisezMoi = "", Date = "", IdProgramme = progIdParametrageBRIDATOPaie, LienTelechargement = paramLivre.FullName };

					try
					{
						//Installation du paramétrage
						var resu = InstallerMiseAjourParametrage(prog, BridatoPaieProgrammeParametrage, cnxDia, config.RepertoireTemporaire, config);
						return resultatDerniereMaj = CreerResultatMaj(resu.Etat, resu.Message);
					}
					catch (Exception ex)
					{
						// Installation errors give PasAJour, while errors before it (connection,
						// reading the installed version) fall to the outer catch and give Inconnu.
						resultatDerniereMaj = CreerResultatMaj(EtatMaj.PasAJour, "Echec de l'installation du paramétrage livré.");
						BridatoTrace.TraceWarning(resultatDerniereMaj.Parametrage.Message + " | " + ex.Message);
						return resultatDerniereMaj;
					}
				}
			}
			catch (Exception ex)
			{
				resultatDerniereMaj = CreerResultatMaj(EtatMaj.Inconnu, "Erreur lors de l'installation du paramétrage livré.");
				BridatoTrace.TraceWarning(resultatDerniereMaj.Parametrage.Message + " | " + ex.Message);
				return resultatDerniereMaj;
			}
			finally
			{
				// Released in finally so early returns and exceptions never leave the writer lock
				// held.
				verrouMaj.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// controle si il est possible de faire une mise à jour en fonction de la configuration et de la dernière mise à jour
		/// </summary>
		public static bool AutoriserMiseAjour(ResultatMaj aControler, BRIDATOPaieConfiguration config) => !config.BloquerMAJ && (aControler == default(ResultatMaj) || DateTime.Now - aControler.DateHeure > config.DureeEntreDeuxMaj);

		/// <summary>
		/// Mise à jour du paramétrage
		/// </summary>
		public static ResultatMaj MettreAjourParametrage(string serveurDia, string schemaDia, BRIDATOBddDiaClientCnx.BRIDATOCompteSystem compteSysDia, BRIDATOPaieConfiguration config)
		{
			verrouMaj.AcquireWriterLock(TimeoutDefautMilliseconde);
			try
			{
				// Checked before the time window, so blocking always overwrites the stored result
				// with a fresh KO.
				if (config.BloquerMAJ)
					return resultatDerniereMaj = ResultatMaj.CreerKo("Les mises à jour sont bloquées");

				// Within DureeEntreDeuxMaj of the last dated result, the cached result is returned
				// and DiaClient is not contacted.
				if (resultatDerniereMaj != default(ResultatMaj) && DateTime.Now - resultatDerniereMaj.DateHeure < config.DureeEntreDeuxMaj)
					return resultatDerniereMaj; //Pas besoin ! Trop tôt !

				using (var cnxDia = new BRIDATOBddDiaClientCnx(serveurDia, schemaDia, compteSysDia.user, compteSysDia.password, config.Environnement))
				{
					cnxDia.ConnectSystem();

					// On vérifie si le contrat et le numéro client sont renseignés pour utiliser les scripts Sql
					string numContrat = cnxDia.parametres.getParam("INSTALL", "NUMERO_CONTRAT", false);
					string numClient = cnxDia.parametres.getParam("INSTALL", "NUMERO_CLIENT", false);
					// Both INSTALL parameters are required; numContrat is also sent when asking
					// for the latest version.
					if (string.IsNullOrEmpty(numContrat) || string.IsNullOrEmpty(numClient))
						return resultatDerniereMaj = ResultatMaj.CreerKo("Mise à jour impossible. Le numéro de client et de contrat ne sont pas renseignés dans DiaClient");

					//Contrôle de la version installée
					var metierParamAPaie = new BRIDATOMetierParamServiceBRIDATOPaie(cnxDia);
					var param = metierParamAPaie.RecupererModeleServiceBRIDATOPaieCalcul(config.Environnement);
					string versionParamInstallee = param.VersionParametrage;

					//On en profite pour réupérer la version en ligne afin d'en controler la validité
					var metierVersion = new BRIDATOMetierVersion(cnxDia);
					// Blocks synchronously on the async call while the writer lock is held, so
					// readers wait for the network round trip.
					var versionParam = metierVersion.RecupererDerniereVersion(progIdBRIDATOPaieService, numContrat).GetAwaiter().GetResult();

					//On en profite pour controler si une mise à jour du service est nécéssaire
					var resMajProg = VerifierMajProgramme(versionParam.Version);

					if (!string.IsNullOrEmpty(versionParamInstallee) && new Version(versionParam.Version) <= new Version(versionParamInstallee))
						return resultatDerniereMaj = new ResultatMaj(EtatMaj.AJour, "Le Paramétrage BRIDATO Paie est à jour", resMajProg);

					//Le service doit être à jour pour permettre une mise à jour du paramétrage
					if (resMajProg.Etat != EtatMaj.AJour)
						return resultatDerniereMaj = new ResultatMaj(EtatMaj.PasAJour, "Mise à jour impossible.", resMajProg);

					try
					{
						// Replaces versionParam with a copy whose LienTelechargement is the local
						// file in RepertoireTemporaire.
						versionParam = TelechargerProgramme(versionParam, config.RepertoireTemporaire);
					}
					catch (Exception ex)
					{
						resultatDerniereMaj = new ResultatMaj(EtatMaj.PasAJour, "Echec du téléchargement de la mise à jour de paramétrage BRIDATO Paie.", resMajProg);
						BridatoTrace.TraceWarning(resultatDerniereMaj.Parametrage.Message + " | " + ex.Message);
						return resultatDerniereMaj;
					}

					try
					{
						var resu = InstallerMiseAjourParametrage(versionParam, BridatoPaieProgrammeService, cnxDia, config.RepertoireTemporaire, config);
						// Preloads the cache only after installation returned normally;
						// RestaurerBaseParametrage invalidates it on a successful restore.
						CacheCPaieBRIDATO.Precharger(cnxDia);
						return resultatDerniereMaj = new ResultatMaj(resu.Etat, resu.Message, resMajProg);
					}
					catch (Exception ex)
					{
						resultatDerniereMaj = new ResultatMaj(EtatMaj.PasAJour, "Echec de l'installation de la mise à jour de paramétrage BRIDATO Paie.", resMajProg);
						BridatoTrace.TraceWarning(resultatDerniereMaj.Parametrage.Message + " | " + ex.Message);
						return resultatDerniereMaj;
					}
				}
			}
			catch (Exception ex)
			{
				// Any error outside the inner try blocks, such as a connection failure, is
				// recorded as KO for both parts, and the time window then applies to it like any
				// other result.
				resultatDerniereMaj = ResultatMaj.CreerKo("Erreur lors de la mise à jour.");
				BridatoTrace.TraceWarning(resultatDerniereMaj.Parametrage.Message + " | " + ex.Message);
				return resultatDerniereMaj;
			}
			finally
			{
				verrouMaj.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Vérifie si la version du programme est à jour
		/// </summary>
		private static ResMaj VerifierMajProgramme(string version)
		{
			// Any version string that Version cannot parse, including null, is caught and reported
			// as Inconnu instead of failing the update.
			try
			{
				var versionLigne = new Version(version);
				// A service newer than the online version gives Inconnu, which
				// MettreAjourParametrage treats like an outdated service and refuses to install.
				if (versionProgramme < versionLigne)
					return new ResMaj(EtatMaj.PasAJour, "Une mise à jour du service de calcul BRIDATO Paie est disponible.");
				else if (versionProgramme > versionLigne)
					return new ResMaj(EtatMaj.Inconnu, $"La version du service de calcul BRIDATO Paie installée ({versionProgramme}) est supérieur à la dernière version disponible en ligne ({version}).");
				else
					return new ResMaj(EtatMaj.AJour, "Le service de calcul BRIDATO Paie est à jour.");
			}
			catch (Exception e)
			{
				var res = new ResMaj(EtatMaj.Inconnu, "Erreur lors de la vérification de la mise à jour du programme.");
				BridatoTrace.TraceWarning(res.Message + " | " + e.Message);
				return res;
			}
		}

		/// <summary>
		/// Mise à jour de la base du programme
		/// </summary>
		private static ResMaj InstallerMiseAjourParametrage(DerniereVersion versionProgramme, string nomProgramme, BRIDATOBddDiaClientCnx cnxDia, string repertoireTravail, BRIDATOPaieConfiguration config)
		{
			// Inside this method versionProgramme is the DerniereVersion parameter and hides the
			// static assembly version field.
			if (versionProgramme == null) throw new ArgumentNullException(nameof(versionProgramme));

			// The program id's enum description must equal nomProgramme ignoring case, and the
			// link must be an existing local file, so this runs only after a download or with a
			// shipped zip.
			if (!BRIDATOChaine.getEnumDescription((BRIDATOEnumProgramme) versionProgramme.IdProgramme).Equals(nomProgramme, StringComparison.OrdinalIgnoreCase) ||
			    string.IsNullOrEmpty(versionProgramme.LienTelechargement) || !File.Exists(versionProgramme.LienTelechargement)
				)
				throw new ArgumentException(nameof(versionProgramme));

			if (string.IsNullOrWhiteSpace(repertoireTravail) || !Directory.Exists(repertoireTravail))
				throw new DirectoryNotFoundException();

			using (var zip = new ZipFile(versionProgramme.LienTelechargement))
			{
				// A GUID-named subfolder keeps concurrent or leftover extractions apart; the
				// finally below deletes it with its contents on every path.
				var dirZip = new DirectoryInfo(Path.Combine(repertoireTravail, Guid.NewGuid().ToString()));
				dirZip.Create();
				try
				{
					zip.ExtractAll(dirZip.FullName, ExtractExistingFileAction.OverwriteSilently);

					//Controle de la présence d'éléments à mettre à jour. Qu'ils soient présent ne signife pas qu'une nouvelle version est disponible
					var dllMoteur = dirZip.GetFiles("BridatoMoteurPaie.dll").FirstOrDefault();
					// The engine DLL is optional; if present and its replacement fails, the
					// database is not restored.
					if (dllMoteur != null && !AppelMoteurPaie.MettreAJourDll(dllMoteur.FullName))
						return new ResMaj(EtatMaj.PasAJour, "Echec de l'installation de la dll moteur");

					var gz = dirZip.GetFiles("c_paieacd.gz").FirstOrDefault();
					if (gz != null)
					{
						// remplacer is true, so an existing c_paieacd database is dropped before
						// the restore.
						var res = RestaurerBaseParametrage(gz, cnxDia, true, config);
						//Même si le fichier est installé, on ne met à jour le paramétrage que si l'installation a fonctionné
						if (res.Etat == EtatMaj.AJour)
							new BRIDATOMetierParamServiceBRIDATOPaie(cnxDia).MettreAjourVersionParametrage(config.Environnement, versionProgramme.Version);
						// The stored parametrage version is advanced only when the restore reports
						// AJour, so a failed restore is retried on the next update.
						return res;
					}

					// A ce stade, aucune mise à jour trouvée, on est à jour !
					return new ResMaj(EtatMaj.AJour, "Mise à jour installée avec succès");
				}
				finally
				{
					dirZip.Delete(true);
				}
			}
		}

		/// <summary>
		/// Restores the c_paieacd database from a gz dump on the common server of the configured
		/// environment, using the DiaClient system account; remplacer decides whether an existing
		/// database is dropped or kept.
		/// </summary>
		private static ResMaj RestaurerBaseParametrage(FileInfo gz, BRIDATOBddDiaClientCnx cnxDia, bool remplacer, BRIDATOPaieConfiguration config)
		{
			if (cnxDia == null) throw new ArgumentNullException(nameof(cnxDia));
			if (!gz.Exists) throw new FileNotFoundException();

			var cpt = cnxDia.RecupCompteSystem();

			using (BRIDATOOutilsMySql maj = new BRIDATOOutilsMySql(cpt.user, cpt.password, cnxDia.RecupererEnvironnementPaie(config.Environnement).sSrvcommunAcdpaie))
			{
				//On retire directement la base si l'utilisateur l'a demandé
				bool baseExisteDeja;
				// The non-short-circuit & always evaluates IsBaseExiste, so baseExisteDeja is
				// definitely assigned before being read on the next line.
				if (!remplacer & (baseExisteDeja = maj.IsBaseExiste("c_paieacd")))
					return new ResMaj(EtatMaj.Inconnu, "Une base c_paieacd est déjà présente");
				if (remplacer && baseExisteDeja && !maj.SuppressionBase("c_paieacd"))
					return new ResMaj(EtatMaj.PasAJour, "Suppression de la base c_paieacd existante impossible");

				//on rentore la mise à jour trouvée dans le zip
				if (maj.Restauration(new BRIDATOOutilsMySqlFiltreRestauration {fichier = gz, mode = BRIDATOEnumMode.Remplace, nomBase = "c_paieacd"}))
				{
					// Invalidated only after a successful restore so that later reads are not
					// served from the cache built on the old database.
					CacheCPaieBRIDATO.Invalider(cnxDia);
					return new ResMaj(EtatMaj.AJour, "c_paieacd mis à jour avec succès");
				}

				return new ResMaj(EtatMaj.PasAJour, "Echec de restauration de la base c_paieacd");
			}
		}

		/// <summary>
		/// Télécharge pour le programme la dernière mise à jour
		/// </summary>
		///<returns>Retourne le nom du fichier téléchargé</returns>
		public static DerniereVersion TelechargerProgramme(DerniereVersion prog, DirectoryInfo directory, bool telechargerLisezMoi = false)
		{
			string nomProgramme = BRIDATOChaine.getEnumDescription((BRIDATOEnumProgramme) prog.IdProgramme);
			// The readme name follows the same pattern as the main file, with a Lisezmoi suffix
			// and the readme link's extension; empty when not requested.
			string nomLisezMoi = telechargerLisezMoi ? Path.Combine(directory.FullName, nomProgramme + "." + prog.Version + ".Lisezmoi" + Path.GetExtension(prog.LienLisezMoi)) : string.Empty;
			DerniereVersion version = new DerniereVersion
			{
				Version = prog.Version,
				LienTelechargement = Path.Combine(directory.FullName, nomProgramme + "." + prog.Version + Path.GetExtension(prog.LienTelechargement)),
				LienLisezMoi = nomLisezMoi,
				Date = prog.Date,
				IdProgramme = prog.IdProgramme
			};

			try
			{
				TelechargerFichier(prog.LienTelechargement, version.LienTelechargement);
			}
			catch (Exception e)
			{
				// Any download failure reaches the caller as an ArgumentNullException built from
				// e.Source; MettreAjourParametrage catches it as a download failure.
				throw new ArgumentNullException(e.Source);
			}

			if (!string.IsNullOrEmpty(nomLisezMoi))
			{
				try
				{
					TelechargerFichier(prog.LienLisezMoi, version.LienLisezMoi);
				}
				catch
				{
					// When only the readme fails, the returned object has no LienTelechargement,
					// so InstallerMiseAjourParametrage would reject it.
					return new DerniereVersion {Version = prog.Version, LienLisezMoi = nomLisezMoi, IdProgramme = prog.IdProgramme, Date = prog.Date};
				}
			}

			return version;
		}

		/// <summary>
		/// Télécharge le fichier et attend la fin du transfert ; un échec lève une exception.
		/// </summary>
		private static void TelechargerFichier(string url, string destination)
		{
			// succes and message are written by the FinTransfert handler before it sets the event,
			// and are read only after Wait returns.
			bool succes = false;
			string message = null;
			using (var fin = new System.Threading.ManualResetEventSlim())
			{
				var http = new BRIDATOHttp();
				http.FinTransfert += (ok, msg) => { succes = ok; message = msg; fin.Set(); };
				http.TelechargerFichier(url, destination);
				fin.Wait();
			}
			// The message reported by the transfer becomes the exception message.
			if (!succes)
				throw new Exception(message);
		}

		/// <summary>
		/// Télécharge pour  le programme la dernière mise à jour
		/// </summary>
		///<returns>Retourne le nom du fichier téléchargé</returns>
		public static DerniereVersion TelechargerProgramme(DerniereVersion prog, string directory, bool telechargerLisezMoi = false) => TelechargerProgramme(prog, new DirectoryInfo(directory), telechargerLisezMoi);
	}

	/// <summary>
	/// Pair of state and message with value equality on both fields; default(ResMaj) has state
	/// Inconnu and a null message.
	/// </summary>
	internal readonly struct ResMaj
	{
		public readonly string Message;
		public readonly EtatMaj Etat;

		public ResMaj(EtatMaj e, string m)
		{
			this.Etat = e;
			this.Message = m;
		}

		public override bool Equals(object obj)
		{
			if (obj is ResMaj o)
			{
				return o.Etat == this.Etat && o.Message == this.Message;
			}

			return false;
		}

		public override int GetHashCode() => this.Etat.GetHashCode() + this.Message.GetHashCode();

		public static bool operator ==(ResMaj left, ResMaj right) => left.Equals(right);

		public static bool operator !=(ResMaj left, ResMaj right) => !left.Equals(right);
	}

	/// <summary>
	/// Outcome of one update attempt for the parametrage and the program, stamped when created;
	/// equality covers all three fields, which is how default(ResultatMaj) detects "no result yet".
	/// </summary>
	internal readonly struct ResultatMaj
	{
		public readonly ResMaj Parametrage;
		public readonly ResMaj Programme;
		public readonly DateTime DateHeure;

		public ResultatMaj(EtatMaj etatParam, string MessageParam, EtatMaj etatProg, string messageProg, bool stockerDate = true)
		{
			this.Parametrage = new ResMaj(etatParam, MessageParam);
			this.Programme = new ResMaj(etatProg, messageProg);
			// MinValue marks a result excluded from the time window between two updates, as
			// explained at the InstallerParametrageLivre helper.
			this.DateHeure = stockerDate ? DateTime.Now : DateTime.MinValue;
		}

		public ResultatMaj(EtatMaj etatParam, string MessageParam, ResMaj rProg, bool stockerDate = true) : this(etatParam, MessageParam, rProg.Etat, rProg.Message, stockerDate)
		{
		}

		/// <summary>
		/// Puts the same message in both parts with state Inconnu, so a failure shows whichever
		/// part is read.
		/// </summary>
		public static ResultatMaj CreerKo(string message, bool stockerDate = true) => new ResultatMaj(EtatMaj.Inconnu, message, EtatMaj.Inconnu, message, stockerDate);

		public override bool Equals(object obj)
		{
			if (obj is ResultatMaj o)
			{
				return this.Parametrage == o.Parametrage && this.Programme == o.Programme && this.DateHeure == o.DateHeure;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.Parametrage.GetHashCode() + this.Programme.GetHashCode() + this.DateHeure.GetHashCode();
		}

		public static bool operator ==(ResultatMaj left, ResultatMaj right) => left.Equals(right);

		public static bool operator !=(ResultatMaj left, ResultatMaj right) => !left.Equals(right);
	}

	/// <summary>
	/// Values are ordered -1, 0, 1, and Inconnu is the zero value that default instances hold.
	/// </summary>
	public enum EtatMaj
	{
		PasAJour = -1,
		Inconnu = 0, //Erreur en gros !
		AJour = 1,
	}
}
