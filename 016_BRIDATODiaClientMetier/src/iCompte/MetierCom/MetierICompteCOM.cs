/*
 * Gives one process-wide gate to the accounting component. Building an instance takes a
 * single-slot semaphore and loads the native COM component, or a managed implementation when
 * loading fails. ExecuterFonctioniCompteCOM connects with the stored settings, copying the folder
 * and its company into the component's records, then runs the caller's delegate. Dispose
 * disconnects, frees the component and releases the semaphore, so each instance must be disposed
 * before another can be built.
 */
using System;
using System.Threading;
using ACDiCompteMetierCom;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.Util;


namespace BRIDATO.DiaClient.Metier.iCompte.MetierCom
{
    public class MetierICompteCOM : IDisposable
    {
        #region Variables
        private coACDiCompteMetierCom iCompteCom;

        /// <summary>
        /// Being static, it serializes every instance in the process; SemaphoreSlim is not
        /// reentrant, so building a second instance on the same thread before disposing the first
        /// blocks forever.
        /// </summary>
        private static readonly SemaphoreSlim _dllSemaphore = new SemaphoreSlim(1, 1); // 1-1 => Seul 1 utilisateur peut accéder à la section critique

        private readonly string _serveur;
        private readonly int _port;
        private readonly string _nomBase;
        private readonly string _user;
        private readonly string _password;

        private readonly BRIDATOEnrAdresse _dossier;
        private readonly bool _calculerBalance;
        private readonly bool _tracer;
        /// <summary>
        /// Tracks whether this instance still holds the semaphore, so Dispose and the failure path
        /// of ExecuterFonctioniCompteCOM release it at most once between them.
        /// </summary>
        private bool _semaphorePris;
        #endregion

        #region Constructeurs
        public MetierICompteCOM()
        {
            // Taken before loading, so loading and all later use happen while no other instance
            // holds the component.
            _dllSemaphore.Wait();
            _semaphorePris = true;
            try
            {
                iCompteCom = COMLoader.CreateInstance<coACDiCompteMetierCom>
                (
                     "iCompte\\acdicomptemetiercom.dll",
                     COMLoader.GetGuidAttribute<coACDiCompteMetierComClass>(),
                     COMLoader.GetGuidAttribute<coACDiCompteMetierCom>()
                 );
            }
            catch (Exception e)
            {
                // Hors de Windows 32 bits, ou sans la DLL, le composant est son implémentation gérée.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.ICompteMetier, $"ICOMPTE - composant natif indisponible ({e.Message}) : implémentation gérée");
                // Any exception from the loader lands here, and the managed implementation is used
                // in place of the native one.
                iCompteCom = new MetierICompteGere();
            }
        }

        /// <summary>
        /// this() runs first, so the semaphore is held before the settings are stored; the
        /// parameterless constructor leaves them null, so its execute calls stop at the
        /// missing-settings check.
        /// </summary>
        public MetierICompteCOM(string serveur, int port, string nomBase, string user, string password, BRIDATOEnrAdresse dossier, bool calculerBalance, bool tracer) : this()
        {
            _serveur = serveur;
            _port = port;
            _nomBase = nomBase;
            _user = user;
            _password = password;
            _dossier = dossier;
            _calculerBalance = calculerBalance;
            _tracer = tracer;
        }
        #endregion

        public void Dispose()
        {
            try
            {
                if (iCompteCom != null)
                {
                    iCompteCom.Deconnecter();

                    // Only a real COM object goes through the marshaller; the managed fallback is
                    // simply dropped when the reference is cleared.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(iCompteCom))
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(iCompteCom);
                    iCompteCom = null;
                }
            }
            finally
            {
                // In finally so the slot is freed even when Deconnecter throws; the flag skips the
                // release when the execute failure path already did it.
                if (_semaphorePris)
                {
                    _dllSemaphore.Release();
                    _semaphorePris = false;
                }
            }
        }

        public T ExecuterFonctioniCompteCOM<T>(Func<coACDiCompteMetierCom, T> action)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.ICompteMetier, $"ICOMPTE - Paramètres connexion => Serveur=[{_serveur}], Base=[{_nomBase}], User=[{_user}]");

            if (string.IsNullOrWhiteSpace(_serveur) || string.IsNullOrWhiteSpace(_nomBase)|| string.IsNullOrWhiteSpace(_user)|| string.IsNullOrWhiteSpace(_password))
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.ICompteMetier, $"ICOMPTE - Paramètres connexion manquants");
                // Missing settings do not throw: the string "{ }" is returned through an object
                // cast to T, which only succeeds when T is string.
                return (T)(object)"{ }";
            }

            string serveur = _serveur;
            // Port 3306 and non-positive ports are left off; any other is appended, e.g. server
            // "db" with port 3307 becomes "db:3307".
            if ((_port > 0) && (_port != 3306))
                serveur = string.Format("{0}:{1}", serveur, _port);

            try
            {
                ConnecterBase(serveur, _nomBase, _user, _password, _calculerBalance, _dossier, _tracer);
                return action.Invoke(iCompteCom);
            }
            catch (Exception e)
            {
                // Failures from connecting and from the delegate both land here: the session is
                // closed and the semaphore released at once, and the error is rethrown as a
                // BRIDATOException carrying only the message.
                iCompteCom.Deconnecter();
                if (_semaphorePris)
                {
                    _dllSemaphore.Release();
                    _semaphorePris = false;
                }
                throw new BRIDATOException(e.Message);
            }
        }

        private void ConnecterBase(string serveur, string nomBase, string user, string password, bool CalculerBalance, BRIDATOEnrAdresse adresse, bool tracer)
        {
            try
            {
                // With no component loaded, the connection step does nothing.
                if (iCompteCom != null)
                {
                    RecordDossier vDossier = CopierDansRecordDossier(adresse);
                    RecordCabinet vCabinet = CopierDansRecordCabinet(adresse?.oSociete);

                    // A false return, like any exception from the copies or this call, is rethrown
                    // below with the connection error prefix.
                    if (!iCompteCom.ConnecterDataModule(serveur, nomBase, user, password, CalculerBalance, vCabinet, vDossier, tracer))
                        throw new BRIDATOException("Impossible de se connecter à la base de donnée !");
                }
            }
            catch (Exception e)
            {
                throw new BRIDATOException($"Erreur lors de la connexion à la base de données: {e.Message}");
            }
        }

        private RecordCabinet CopierDansRecordCabinet(BRIDATOEnrSociete societe)
        {
            // A null company gives a freshly constructed record with nothing copied instead of an
            // error.
            RecordCabinet vCabinet = new RecordCabinet();

            if (societe != null)
            {
                vCabinet.SocCode = societe.sCode;
                vCabinet.CabCode = societe.sPrefixeCpta;
                vCabinet.Rs = societe.sNom;
                vCabinet.Adr1 = societe.sAdr1;
                vCabinet.Adr2 = societe.sAdr2;
                vCabinet.Adr3 = societe.sAdr3;
                vCabinet.CodePostal = societe.sPostalCode;
                vCabinet.Bureau = societe.sVille;
                vCabinet.Tel1 = societe.sTel1;
                vCabinet.Tel2 = societe.sTel2;
                vCabinet.Fax = societe.sFax;
                vCabinet.Email = societe.sEmail;
                vCabinet.Expert = societe.sResponsabl;
                vCabinet.Siret = societe.sSiret;
            }

            return vCabinet;
        }

        private RecordDossier CopierDansRecordDossier(BRIDATOEnrAdresse adresse)
        {
            RecordDossier vDossier = new RecordDossier();

            if (adresse != null)
            {
                // Both the company code and the folder code take the folder's sCode.
                vDossier.SocCode = adresse.sCode;
                vDossier.Code = adresse.sCode;
                vDossier.Rs = adresse.sNom;
                vDossier.Adr1 = adresse.sAdr1;
                vDossier.Adr2 = adresse.sAdr2;
                vDossier.Adr3 = adresse.sAdr3;
                vDossier.CodePostal = adresse.sPostalCode;
                vDossier.Ville = adresse.sVille;
                vDossier.Siret = adresse.sSiret;
                vDossier.NafCode = adresse.sNafCode;
                vDossier.Frp = adresse.sFrp;
                vDossier.RegFiscal = adresse.sRegFiscal;
                vDossier.Imposition = adresse.sImposition;
                vDossier.TypeReg = adresse.sTypReg;
                vDossier.Cdi = adresse.sCdi;
                vDossier.Insp = adresse.sInsp;
                vDossier.TvaReg = adresse.sTvaReg;
                vDossier.Tel1 = adresse.sTel1;
                vDossier.Tel2 = adresse.sTel2;
                vDossier.Fax = adresse.sFax;
                vDossier.Email = adresse.sEmail;
                // Without a title, the short title is sent as an empty string.
                vDossier.Titre = adresse.oTitre != null ? adresse.oTitre.sCourt : string.Empty;
                vDossier.Prenom = adresse.sPrenom;
                // Convert.ToInt16 turns the flag into 1 for true and 0 for false.
                vDossier.Morale = Convert.ToInt16(adresse.bMorale);
            }

            return vDossier;
        }
    }
}
