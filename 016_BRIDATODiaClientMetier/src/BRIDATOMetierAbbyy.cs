/*
 * Keeps a monthly page counter per machine as an encrypted certificate, and reads and writes the
 * GED service status held as JSON in the parameter table. The certificate is stored twice, as a
 * LICENCE memo row keyed by machine name and as a .cnt file named after the database, host and
 * port, and the two copies must match. InitialisationCertificats, LireCertificatCompteur and
 * IncrementerCertificatCompteur each take a named system mutex before touching either copy. When a
 * month ends, the previous total is sent to the customer space; a failed send leaves a .xcnt copy
 * that EnvoyerAncienCompteur retries later. The service methods all go through RecupererStatut and
 * return null, "" or false when the JSON is missing or cannot be parsed.
 */
#region

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.EspaceClient;
using BRIDATO.Util;
using static BRIDATO.Util.BRIDATOInformationClient;
using BRIDATO.Util.Parametres;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using BRIDATO.Log;
using static BRIDATO.DiaClient.Metier.BRIDATOMetierAbbyy.CertificatCompteur;
using BRIDATO.SQL;
using System.IO;
using System.Threading;

#endregion

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierAbbyy : BRIDATOMetierDia
    {
        /// <summary>
        /// Created on first use by MutexCompteur and then reused, so every lock and release in this
        /// instance goes to the same handle.
        /// </summary>
        private Mutex _mutex;
        private Mutex MutexCompteur
        {
            // The mutex name comes from NomFichierCnt, so processes on this machine working on the
            // same database, host and port share one lock, while other databases get their own.
            get { return _mutex?? (_mutex = new Mutex(false, "Mutex" + "_" + CertificatCompteur.NomFichierCnt(cnxDia))); }
        }

        public BRIDATOMetierAbbyy(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        { }

        public IACDEnrParametre RecupererLicenceAbbyy()
        {
            BRIDATOTableParametre param = new BRIDATOTableParametre(cnxDia);
            return param.RecupererParametre("LICENCE", "LICENCE_ABBYYPLUS", null, null);
        }

        /// <summary>
        /// Checks the database and file copies against each other, binds the certificate to this
        /// machine, rolls the counter over at a month change, and saves the result back to both
        /// copies. With avecMajEspaceClient set, it also refreshes the customer-space information.
        /// </summary>
        public void InitialisationCertificats(bool avecMajEspaceClient=false)
        {
            string certifBdd;
            string certifFichier = null;
            bool prendreLock = false;
            bool compteurNonRetiré = true;
            try
            {
                // Waits at most 30 seconds and then carries on without the lock. prendreLock
                // records the outcome so that finally releases only a mutex this call owns.
                prendreLock = MutexCompteur.WaitOne(30000);
                // Vérification du certificat dans la base de donnée
                BRIDATOTableParametre param = new BRIDATOTableParametre(cnxDia);
                certifBdd = param.RecupererParametreMemo(ParamSection, ParamCle);
                try
                {
                    // A missing or unreadable file leaves certifFichier null, which the cases
                    // below treat as no file copy.
                    if (System.IO.File.Exists(CertificatCompteur.CheminFichierCnt(cnxDia)))
                    {
                        certifFichier = System.IO.File.ReadAllText(CertificatCompteur.CheminFichierCnt(cnxDia));
                    }
                }
                catch { }

                CertificatCompteur certifCompteur = new CertificatCompteur();
                // Four cases follow. If neither copy exists, a fresh certificate starts and its
                // start date is sent. If only one copy exists, that copy is read. If both exist,
                // they must be identical. A copy that cannot be decrypted is replaced by a reset
                // certificate with a zero counter.
                if (string.IsNullOrEmpty(certifBdd) && string.IsNullOrEmpty(certifFichier))
                // création certificat si bdd et fichier vide
                {
                    certifCompteur.Reinitialiser(cnxDia);
                    EnvoyerDateDebutEspaceClient(certifCompteur);
                }
                else if (string.IsNullOrEmpty(certifBdd))
                // lecture fichier si fichier non vide et bdd vide
                {
                    if (!certifCompteur.LireCertificat(certifFichier))
                    {
                        certifCompteur.Reinitialiser(cnxDia);
                    }
                }
                else if (string.IsNullOrEmpty(certifFichier))
                // lecture bdd si fichier vide et bdd non vide
                {
                    if (!certifCompteur.LireCertificat(certifBdd))
                        certifCompteur.Reinitialiser(cnxDia);
                }
                else
                // fichier et bdd non vide alors check que les deux soit identique
                {
                    // Differing copies raise a licence error instead of picking one, so a file or
                    // row edited on its own side blocks use.
                    if (!string.Equals(certifBdd, certifFichier))
                        throw new BRIDATOException("Erreur de licence, veuillez contacter l'assistance pour obtenir un code de déblocage.");
                    // The two strings are equal at this point, so the second read only runs after
                    // the first has failed on the same text.
                    if (!certifCompteur.LireCertificat(certifBdd) && !certifCompteur.LireCertificat(certifFichier))
                        certifCompteur.Reinitialiser(cnxDia);
                }

                // contrôle du serveur Abbyy et mise à jour des informations de la base si elles ne correspondent plus
                if (!string.Equals(certifCompteur.ServeurAbbyyNom, Environment.MachineName.ToUpper()))
                    throw new BRIDATOException("Erreur de licence, veuillez contacter l'assistance pour obtenir un code de déblocage.");
                // The line above rejects a certificate made on another machine. A reset
                // certificate always passes that check, because Reinitialiser writes the current
                // machine name. A change of database name, host or port is only refreshed here and
                // not rejected, unlike in LireCertificatCompteur.
                if (!string.Equals(certifCompteur.NomBdd, cnxDia.Base.ToUpper()) || !BddHostEquivalent(certifCompteur) || certifCompteur.ServeurBddPort != cnxDia.port)
                    certifCompteur.MiseAJourInfosServeur(cnxDia);

                // envoi sur espace du certificat du mois d'avant et réinitialisation du compteur.
                DateTime dateBdd = cnxDia.getDateHeureServer();
                // DateModification is the last save time, so a save in month 3 followed by this
                // call in month 4 of the same year sends month 3's total and starts again from
                // zero; a later year always counts as a new month.
                if (certifCompteur.DateModification.Year < dateBdd.Year ||
                    (certifCompteur.DateModification.Year == dateBdd.Year && certifCompteur.DateModification.Month < dateBdd.Month))
                {
                    // Stays true unless the month-end send fails. A failed send skips retrying the
                    // .xcnt files in this call, because the copy just made would fail the same
                    // way.
                    compteurNonRetiré = EnvoyerCompteurEspaceClient(certifCompteur);
                    certifCompteur.Reinitialiser(cnxDia);
                }

                // reenvoyer les envoi du compteur qui n'ont pas été validé.
                if (compteurNonRetiré)
                    EnvoyerAncienCompteur();

                // mise à jour des informations de l'espace client.
                if (avecMajEspaceClient)
                    new BRIDATOMetierInfosClients(cnxDia, "https://www.portail-editeur.example/").MajInfoEspaceClient(BRIDATOEnumProgramme.BRIDATODiaClientUIViaLibre, 0, null);

                // génération du certificat à sauvegarder.
                string nouveauCertificat = certifCompteur.GenererCertificat(cnxDia);
                // Both copies receive the same string, which keeps the equality check above
                // passing on the next start.
                param.SauvegarderParametreMemo(ParamSection, ParamCle, nouveauCertificat);
                System.IO.File.WriteAllText(CertificatCompteur.CheminFichierCnt(cnxDia), nouveauCertificat);
            }
            finally
            {
                if (prendreLock) 
                    MutexCompteur.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns the current certificate without saving it. Unlike InitialisationCertificats, any
        /// mismatch with the database, host, port or machine raises the licence error.
        /// </summary>
        public CertificatCompteur LireCertificatCompteur()
        {
            string certifBdd;
            string certifFichier = null;
            bool prendreLock = MutexCompteur.WaitOne(30000);
            try
            {
                BRIDATOTableParametre param = new BRIDATOTableParametre(cnxDia);
                certifBdd = param.RecupererParametreMemo(ParamSection, ParamCle);
                try
                {
                    certifFichier = System.IO.File.ReadAllText(CertificatCompteur.CheminFichierCnt(cnxDia));
                }
                catch { }
                // Only two copies that are both present and differ are rejected; one copy alone is
                // accepted.
                if (!string.IsNullOrEmpty(certifBdd) && !string.IsNullOrEmpty(certifFichier) && !string.Equals(certifBdd, certifFichier))
                    throw new BRIDATOException("Erreur de licence, veuillez contacter l'assistance pour obtenir un code de déblocage.");
                CertificatCompteur certifCompteur = new CertificatCompteur();
                // The database copy is tried first and the file second. If neither can be read, a
                // zeroed certificate for the current connection is used, and it passes the checks
                // below.
                if (!certifCompteur.LireCertificat(certifBdd) && !certifCompteur.LireCertificat(certifFichier))
                    certifCompteur.Reinitialiser(cnxDia);

                // contrôle que le certificat correspond au serveur et à la base
                if (!string.Equals(certifCompteur.NomBdd, cnxDia.Base.ToUpper()) || !BddHostEquivalent(certifCompteur) || certifCompteur.ServeurBddPort != cnxDia.port ||
                    !string.Equals(certifCompteur.ServeurAbbyyNom, Environment.MachineName.ToUpper()))
                  throw new BRIDATOException("Erreur de licence, veuillez contacter l'assistance pour obtenir un code de déblocage.");
                return certifCompteur;
            }
            finally
            {
                if (prendreLock)
                    MutexCompteur.ReleaseMutex();
            }
        }

        /// <summary>
        /// Compares the stored database host with the current connection's short host name. A
        /// stored name longer than the current one is cut at its first dot in place, so "DB01.CORP"
        /// against "DB01" matches, and the cut form is what GenererCertificat writes on the next
        /// save. The comparison is case-sensitive.
        /// </summary>
        private bool BddHostEquivalent(CertificatCompteur cc)
        {
            string cnxHost = RecupererHostName(cnxDia.nomserveur);
            if (cc.ServeurBddHost.Length > cnxHost.Length)
            {
                int dotIdx = cc.ServeurBddHost.IndexOf('.');
                cc.ServeurBddHost = dotIdx > 0 ? cc.ServeurBddHost.Substring(0, dotIdx) : cc.ServeurBddHost;
            }
            return cc.ServeurBddHost.Equals(cnxHost);
        }

        /// <summary>
        /// Adds value pages to this machine's counter and saves both copies. Only the database copy
        /// is read here; the file is overwritten without being compared.
        /// </summary>
        public CertificatCompteur IncrementerCertificatCompteur(long value)
        {
            bool prendreLock = MutexCompteur.WaitOne(30000);
            try
            {
                BRIDATOTableParametre param = new BRIDATOTableParametre(cnxDia);
                string certifBdd = param.RecupererParametreMemo(ParamSection, ParamCle) ?? string.Empty;

                DateTime dateBdd = cnxDia.getDateHeureServer();
                CertificatCompteur certifCompteur = new CertificatCompteur();
                // An unreadable row or an older month first sends the previous total and then
                // resets, so the increment always goes into the current month's counter.
                if (!certifCompteur.LireCertificat(certifBdd) ||
                    certifCompteur.DateModification.Year < dateBdd.Year || (certifCompteur.DateModification.Year == dateBdd.Year && certifCompteur.DateModification.Month < dateBdd.Month))
                {
                    EnvoyerCompteurEspaceClient(certifCompteur);
                    certifCompteur.Reinitialiser(cnxDia);
                }

                // The Compteur setter never lowers the value: with a counter of 40, adding 5 gives
                // 45, while a negative value leaves 40.
                certifCompteur.Compteur += value;
                string nouveauCertificat = certifCompteur.GenererCertificat(cnxDia);
                param.SauvegarderParametreMemo(ParamSection, ParamCle, nouveauCertificat);
                System.IO.File.WriteAllText(CertificatCompteur.CheminFichierCnt(cnxDia), nouveauCertificat);
                // Runs after the save, so the retries do not delay the stored increment.
                EnvoyerAncienCompteur();
                return certifCompteur;
            }
            finally
            {
                if (prendreLock)
                    MutexCompteur.ReleaseMutex();
            }
        }

        /// <summary>
        /// Retries every .xcnt file in the counter folder, whatever database it was written for. A
        /// file is deleted only after a successful send or a zero count. Any error leaves the file
        /// in place for the next call.
        /// </summary>
        private void EnvoyerAncienCompteur()
        {
            // Verification des anciens compteurs et envoi si non validé.
            string[] fichiers = Directory.GetFiles(CheminDossierCnt, "*.xcnt");
            foreach (var f in fichiers)
            {
                try
                {
                    string cert = System.IO.File.ReadAllText(f);
                    CertificatCompteur certif = new CertificatCompteur();
                    // The result is not checked; an unreadable file yields a zero counter, which
                    // EnvoyerCompteurEspaceClient accepts as sent, so the file is deleted.
                    certif.LireCertificat(cert);
                    if (EnvoyerCompteurEspaceClient(certif, true))
                        System.IO.File.Delete(f);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Récupérer le nombre de pages utilisées par Abbyy applicatif suivant les options lancement.
        /// </summary>
        public long RecupererCompteurTotal(DateTime? dateMoisAnnee = null, CertificatCompteur nouveauCpt = null)
        {
            // With the remaining-pages option active, the total comes from the certificate rows of
            // all machines. Without it, the total is ABBYY_PAGE_TOTAL minus ABBYY_PAGE_RESTANTE.
            int nbPage = 0;
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.aOptionDia_Abbyy_PageRestantes))
                nbPage = cnxDia.RecupererOptionNbUnit(BRIDATOEnumOption.aOptionDia_Abbyy_PageRestantes);

            if (nbPage > 0) // retourne le nombre de pages récupérées dans les certifs
            {
                DateTime nowBdd = dateMoisAnnee == null ? cnxDia.getDateHeureServer() : (DateTime)dateMoisAnnee;

                // récupération des certificats
                List<CertificatCompteur> listeCertifs = new List<CertificatCompteur>();
                using (ACDSQL sql = new ACDSQL(cnx))
                {
                    // Each machine has its own ABBYY_COMPTEUR_ row, so the sums below add up the
                    // pages of all machines on this database.
                    sql.Exec("SELECT PAR_MEMO FROM parametre WHERE PAR_SECTION='LICENCE' AND PAR_ENTREE LIKE 'ABBYY_COMPTEUR_%' GROUP BY PAR_ENTREE");
                    while (sql.Suivant())
                    {
                        try
                        {
                            CertificatCompteur certifCompteur = new CertificatCompteur();
                            // The result is ignored, so an unreadable memo still adds a
                            // certificate with default values and a zero counter.
                            certifCompteur.LireCertificat(sql.Col());
                            listeCertifs.Add(certifCompteur);
                        }
                        catch { }
                    }
                }
                // Without nouveauCpt, only certificates dated in the same month as nowBdd count.
                // For example, two machines at 120 and 80 in that month give 200.
                if (nouveauCpt == null)
                {
                    // Si date actuelle, retourner le nombre current du mois.
                    return listeCertifs.Where(T => T.DateModification.Year == nowBdd.Year && T.DateModification.Month == nowBdd.Month).
                        Sum(T => T.Compteur);
                }

                // A certificate already dated after the requested month means that month has been
                // superseded, and 0 is returned so that nothing is sent for it.
                if (listeCertifs.Any(T => T.DateModification.Year > nowBdd.Year || (T.DateModification.Year == nowBdd.Year && T.DateModification.Month > nowBdd.Month)))
                    return 0; // option obsolete pour le mois actuel

                // Si date mois N, retourner le nombre du mois.
                int annee = listeCertifs.Max(T => T.DateModification.Year);
                // The latest month found across all certificates becomes nouveauCpt's date, so the
                // sent total is labelled with the month it actually counts.
                int mois = listeCertifs.Where(x => x.DateModification.Year == annee).Max(x => x.DateModification.Month);
                nouveauCpt.DateModification = new DateTime(annee, mois, 1);
                return listeCertifs.Where(T => T.DateModification.Year == annee && T.DateModification.Month == mois).Sum(T => T.Compteur); ;
            }
            int tot, rest;
            // For example, a total of 1000 and 250 remaining give 750 used pages. Either value
            // missing or not numeric gives 0.
            if (int.TryParse(cnxDia.parametres.getParam("LICENCE", "ABBYY_PAGE_TOTAL"), out tot) &&
                int.TryParse(cnxDia.parametres.getParam("LICENCE", "ABBYY_PAGE_RESTANTE"), out rest))
                return tot - rest;

            return 0;
        }

        // renvoyer le nombre de pages maximal, version 12.2 utilise l'option pour l'inverse.
        public long RecupererLimiteCompteur(int version = 0)
        {
            // Version 12 gets the option value as it is, even 0. Version 11 ignores the option.
            // Any other version uses the option when it is at least 1. Otherwise ABBYY_PAGE_TOTAL
            // is used, and if that is not numeric the result is nbPage.
            int nbPage = 0;
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.aOptionDia_Abbyy_PageRestantes))
                nbPage = cnxDia.RecupererOptionNbUnit(BRIDATOEnumOption.aOptionDia_Abbyy_PageRestantes);
            if (version == 12)
                return nbPage;
            else if (version == 11)
                nbPage = 0;

            // renvoie 0 si pas d'option
            int nbTotPage;
            if (nbPage < 1 && int.TryParse(cnxDia.parametres.getParam("LICENCE", "ABBYY_PAGE_TOTAL"), out nbTotPage))
                return nbTotPage;
            return nbPage;
        }

        /// <summary>
        /// Sends the certificate's start timestamp under a key built from the machine name, in
        /// yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        private void EnvoyerDateDebutEspaceClient(CertificatCompteur certif)
        {
            try
            {
                List<DataRubriqueValeur> rubriqueValeur = new List<DataRubriqueValeur>() { new DataRubriqueValeur("ABBYY_CONSO_DEMARRAGE_" + certif.ServeurAbbyyNom, string.Format("{0:yyyy-MM-dd HH:mm:ss}", certif.DateModification)) };
                BRIDATOMetierInfosClients miseAJourInformationsClients = new BRIDATOMetierInfosClients(cnxDia, cnxDia.parametres.getParam("ESPACE_CLIENT", "URL"));
                miseAJourInformationsClients.MajInfoEspaceClient(BRIDATOEnumProgramme.BRIDATODiaClientUIViaLibre, 0, rubriqueValeur);
            }
            catch (Exception) { }  // Les problèmes de mises à jour espace client ne doivent pas interrompre le flux de travail
        }

        /// <summary>
        /// Returns true when the count was accepted or was zero. On a failed first send, the
        /// current .cnt file is copied to name.yyyyMM.xcnt before the caller resets it, so the copy
        /// still holds the month being closed.
        /// </summary>
        private bool EnvoyerCompteurEspaceClient(CertificatCompteur certif, bool rattrapage=false)
        {
            bool renvoi;
            try
            {
                CertificatCompteur certifCpt = new CertificatCompteur();
                // A retry sends the stored values unchanged. Otherwise the total is recomputed
                // from every machine's row, and certifCpt takes the month that total belongs to.
                if (rattrapage)  // certif en paramètre contient déjà compteur à envoyer
                {
                    certifCpt.DateModification = certif.DateModification;
                    certifCpt.Compteur = certif.Compteur;
                }
                else // se mettre au niveau des certifs dans la bdd pour la bonne date.
                    certifCpt.Compteur = RecupererCompteurTotal(certif.DateModification, certifCpt);
                // Nothing to report counts as success, which also lets EnvoyerAncienCompteur
                // delete an empty .xcnt file.
                if (certifCpt.Compteur == 0)
                    return true;

                List<DataRubriqueValeur> rubriqueValeur = new List<DataRubriqueValeur>()
                { new DataRubriqueValeur(string.Format("ABBYY_CONSO_{0:yyyyMM}", certifCpt.DateModification), certifCpt.Compteur.ToString()) };
                BRIDATOMetierInfosClients miseAJourInformationsClients = new BRIDATOMetierInfosClients(cnxDia, cnxDia.parametres.getParam("ESPACE_CLIENT", "URL"));
                // Waits synchronously for the send to finish. The key carries the month, for
                // example ABBYY_CONSO_YYYY03 for a count dated in month 3.
                renvoi = miseAJourInformationsClients.MajInfoEspaceClient(BRIDATOEnumProgramme.BRIDATODiaClientUIViaLibre, 0, rubriqueValeur).GetAwaiter().GetResult();
            }
            catch (Exception) { renvoi = false; }  // Les problèmes de mises à jour espace client ne doivent pas interrompre le flux de travail

            // Sauvegarde du certificat en dur la première et seulement la première fois
            if (!renvoi && !rattrapage)
                System.IO.File.Copy(CertificatCompteur.CheminFichierCnt(cnxDia), CertificatCompteur.CheminFichierCnt(cnxDia, string.Format("{0:yyyyMM}.xcnt", certif.DateModification)), true);
            return renvoi;
        }

        /// <summary>
        /// Récupère le nom d'un serveur, qu'il soit local ou distant, qu'il soit nommé ou sous forme d'adresse IP.
        /// </summary>
        public static string RecupererHostName(string serveur)
        {
            // Strips a trailing :port, so "db01:3306" becomes "db01" before lookup.
            int endpointIdx = serveur.LastIndexOf(':');
            serveur = endpointIdx > 0 ? serveur.Substring(0, endpointIdx) : serveur;
            // The resolved name is upper-cased, so values from here compare equal whatever case
            // was typed.
            string ip4 = ACDDNS.GetAddrInfoIpv4(serveur).HostName.ToUpper();

            // An address is kept in its parsed text form; a name is cut at its first dot, so
            // DB01.CORP.LOCAL becomes DB01.
            if (IPAddress.TryParse(ip4, out IPAddress ip))
                ip4 = ip.ToString();
            else
            {
                int dotIdx = ip4.IndexOf('.');
                ip4 = dotIdx > 0 ? ip4.Substring(0, dotIdx) : ip4;
            }

            return ip4;
        }

        public string RecupererServeurIAcquisition()
        {
            try
            {
                // On récupère le statut des services enregistré dans le paramètre ACDSERVICEGED
                Dictionary<string, BRIDATOModeleServiceGED> dicoServices = RecupererStatut();


                if (dicoServices == null)
                    return null;

                // On recherche dans le dictionnaire le 1er service qui a i-Acquisition démarré
                BRIDATOModeleServiceGED service = dicoServices.FirstOrDefault(entree => entree.Value.IAcquisition != null && entree.Value.IAcquisition.Demarre).Value;

                if (service == null)
                    return null;

                // The first entry in dictionary order with a running i-Acquisition wins, returned
                // as "server:port".
                return $"{service.Serveur}:{service.IAcquisition.Port}";
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.avert_IAcquisition, "Echec de la récupération du serveur et du port du serveur i-Acquisition : " + ex.Message);
                return null;
            }
        }

        public string RecupererVersionServiceGED()
        {
            try
            {
                Dictionary<string, BRIDATOModeleServiceGED> dicoServices = RecupererStatut();

                if (dicoServices == null)
                    return "";

                // Entries are compared as Version objects, so "10.2" ranks above "9.9". A
                // malformed version string or an empty dictionary throws here and gives "".
                return dicoServices.Max(service => new Version(service.Value.Version)).ToString();
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.avert_IAcquisition, "Echec de la récupération de la version du service GED : " + ex.Message);
                return "";
            }
        }

        public bool EstServiceDemarre()
        {
            try
            {
                Dictionary<string, BRIDATOModeleServiceGED> dicoServices = RecupererStatut();

                if (dicoServices == null)
                    return false;

                // True only if a started service also has OCRGED or OCRIdepot set; a started
                // service without either does not count.
                foreach (var serv in dicoServices.Values)
                {
                    if (serv.Demarre)
                    {
                        if (serv.OCRGED || serv.OCRIdepot)
                            return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.avert_IAcquisition, "Echec de la récupération de l'état du service GED : " + ex.Message);
                return false;
            }
        }

        public Dictionary<string, BRIDATOModeleServiceGED> RecupererStatut()
        {
            string servJson = cnxDia.parametres.getParamMemo("ACDSERVICEGED", "SERVICES");

            // An empty memo means no status has been written, which callers read as null.
            if (servJson == string.Empty)
                return null;

            try
            {
                Dictionary<string, BRIDATOModeleServiceGED> dicoServices = new Dictionary<string, BRIDATOModeleServiceGED>(StringComparer.OrdinalIgnoreCase);
                // Keys compare case-insensitively, so server names differing only in case map to
                // one entry.
                JsonConvert.PopulateObject(servJson, dicoServices, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                });
                return dicoServices;
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.avert_IAcquisition, "Echec de la lecture du paramètre ACDSERVICEGED/SERVICES : " + ex.Message);
                return null;
            }
        }

        public bool EcrireStatut(Dictionary<string, BRIDATOModeleServiceGED> statutServiceGED)
        {
            if (statutServiceGED == null)
                return false;

            try
            {
                // Uses the same settings as RecupererStatut, so a status written here reads back
                // with the same keys and escaping.
                string servJson = JsonConvert.SerializeObject(statutServiceGED, Formatting.None, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    StringEscapeHandling = StringEscapeHandling.EscapeNonAscii

                });
                cnxDia.parametres.setParamMemo("ACDSERVICEGED", "SERVICES", servJson);

                return true;
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.avert_IAcquisition, "Echec de l'écriture des données du paramètre ACDSERVICEGED/SERVICES : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Holds the fields that an encrypted certificate carries. Only the Compteur property
        /// guards its value; Reinitialiser and Copie write the backing field directly.
        /// </summary>
        public class CertificatCompteur
        {
            public static string ParamSection = "LICENCE";
            /// <summary>
            /// Built from the machine name when the class loads, so each machine reads and writes
            /// only its own row.
            /// </summary>
            public static string ParamCle = "ABBYY_COMPTEUR_" + Environment.MachineName.ToUpper();
            public static string CheminDossierCnt = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IXVINEX", "ServiceOCR");
            private long _compteur;

            public string NomBdd { get; set; }
            public string ServeurBddHost { get; set; }
            public int ServeurBddPort { get; set; }
            public string ServeurAbbyyNom { get; set; }
            public DateTime DateModification { get; set; }
            /// <summary>
            /// Keeps the larger of the old and new value: 30 set to 10 stays 30. Deserialization
            /// goes through this setter on a zero counter, so a negative stored value reads as 0.
            /// </summary>
            public long Compteur { get => _compteur; set => _compteur = value > _compteur ? value : _compteur; } // toujours incrémenter

            public CertificatCompteur() { }

            /// <summary>
            /// Decrypts, deserializes into a new object and copies the result over this one. Any
            /// exception returns false.
            /// </summary>
            public bool LireCertificat(string certificat)
            {
                try
                {
                    string str = BRIDATOCryptographie.BRIDATODecrypte(certificat, false);
                    this.Copie(JsonConvert.DeserializeObject<CertificatCompteur>(str));
                    return true;
                }
                catch (Exception) { return false; }
            }

            public string GenererCertificat(BRIDATOBddDiaClientCnx cnxDia)
            {
                try
                {
                    // Stamps the server time before serializing, so every save marks the current
                    // month for the rollover checks. A failure returns null, and that null is what
                    // gets saved.
                    this.DateModification = cnxDia.getDateHeureServer();
                    string str = JsonConvert.SerializeObject(this);
                    return BRIDATOCryptographie.BRIDATOCrypte(str, false);
                }
                catch (Exception) { return null; }
            }

            /// <summary>
            /// Sets the backing field because the setter cannot lower the counter.
            /// </summary>
            public void Reinitialiser(BRIDATOBddDiaClientCnx cnxDia)
            {
                this.MiseAJourInfosServeur(cnxDia);
                this._compteur = 0;
            }

            /// <summary>
            /// Fills the fields in the same forms the checks compare against: upper-cased database
            /// and machine names, and the short host from RecupererHostName.
            /// </summary>
            public void MiseAJourInfosServeur(BRIDATOBddDiaClientCnx cnxDia)
            {
                this.NomBdd = cnxDia.Base.ToUpper();
                this.ServeurBddHost = RecupererHostName(cnxDia.nomserveur);
                this.ServeurBddPort = cnxDia.port;
                this.ServeurAbbyyNom = Environment.MachineName.ToUpper();
                this.DateModification = cnxDia.getDateHeureServer();
            }

            public static string NomFichierCnt(BRIDATOBddDiaClientCnx cnxDia)
            {
                // Characters not allowed in file names become '_': base "compta", host "DB01" and
                // port 3306 give ABBYY_COMPTA_DB01_3306.
                return Regex.Replace($"ABBYY_{cnxDia.Base.ToUpper()}_{RecupererHostName(cnxDia.nomserveur)}_{cnxDia.port}", "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]", "_");
            }

            public static string CheminFichierCnt(BRIDATOBddDiaClientCnx cnxDia, string extension = "cnt")
            {
                // The extension is appended after a dot, so passing "YYYYMM.xcnt" gives
                // name.YYYYMM.xcnt, which the *.xcnt search finds.
                return System.IO.Path.Combine(CheminDossierCnt, $"{NomFichierCnt(cnxDia)}.{extension}");
            }

            /// <summary>
            /// Copies the counter through the field, so reading an older certificate can lower it,
            /// unlike the setter.
            /// </summary>
            private void Copie(CertificatCompteur cc)
            {
                NomBdd = cc.NomBdd;
                ServeurBddHost = cc.ServeurBddHost;
                ServeurBddPort = cc.ServeurBddPort;
                ServeurAbbyyNom = cc.ServeurAbbyyNom;
                DateModification = cc.DateModification;
                _compteur = cc._compteur;
            }
        }
    }
}
