/*
 * Reads and saves ADRESSE records, called dossiers here, for one database connection. Queries run
 * through SQLSelectEnregistrements or its AvecSecurite variant, which fill the inherited
 * enregistrements collection. Most methods then return that collection or its first row, so each
 * call replaces what the previous one loaded. getDossiers can add correspondents by merging its
 * result with one from BRIDATOTableAdr_cor. SauvegardeEnregistrement fills defaults, checks code,
 * name, société and genre, refuses a duplicate code for new records and stamps modification data,
 * then hands over to the base class. Three parameters read through BRIDATOParametres are cached
 * per instance by lazy private properties.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    internal class BRIDATOTableAdresse : BRIDATOTable<BRIDATOEnrAdresse>, IACDAutorisationsIIxviNex
    {
        #region Private fields

        /// <summary>
        /// Lazily loaded parameter caches. A null bool? means the parameter has not been read yet,
        /// and a string cache holding "" is read again on each access.
        /// </summary>
        private string _prefixCodeDefaut;
        private bool? _prefixCodeAuto;
        private bool? _autoriseEspaceCodeDossier;
        
        #endregion Private fields

        /// <summary>
        /// Highest collaborator level accepted by getPortefeuille, which reads columns COL_CODE_N1
        /// to COL_CODE_N15.
        /// </summary>
        public const int inbMaxCollab = 15;

        #region Constructors
        public BRIDATOTableAdresse(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Passes barchive to the base constructor; the public constructor calls the one-argument
        /// base constructor instead.
        /// </summary>
        internal BRIDATOTableAdresse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdresse);
        }
        #endregion Constructors

        #region Champs lies
        /// <summary>
        /// Linked-record arrays come from getArrayTableLie by key and are cast element by element.
        /// An element of another type makes Cast throw InvalidCastException when the array is
        /// built.
        /// </summary>
        public BRIDATOEnrSociete[] societes { get => getArrayTableLie("societes").Cast<BRIDATOEnrSociete>().ToArray(); }
        public BRIDATOEnrTitre[] titres { get => getArrayTableLie("titres").Cast<BRIDATOEnrTitre>().ToArray(); }

        #endregion Champs lies

        #region Public Methods
        public BRIDATOEnrGenre[] genres { get => getArrayTableLie("genres").Cast<BRIDATOEnrGenre>().ToArray(); }

        /// <summary>
        /// Runs the full getDossiers search with only the id set, then returns the first loaded
        /// row, or null when nothing matched. With bavecSecurite true, the search goes through
        /// SQLSelectEnregistrementsAvecSecurite.
        /// </summary>
        public BRIDATOEnrAdresse getDossier(long iAdrId, bool bavecSecurite = true)
        {
            BRIDATODossierFiltre filtre = new BRIDATODossierFiltre { adrId = iAdrId };
            getDossiers(filtre, bavecSecurite);
            return enregistrements.Count() > 0 ? enregistrements[0] : null;
        }

        /// <summary>
        /// Same lookup by code; if several rows share the code, the first one loaded is returned.
        /// </summary>
        public BRIDATOEnrAdresse getDossier(string sCodeDossier, bool bavecSecurite = true)
        {
            BRIDATODossierFiltre filtre = new BRIDATODossierFiltre { sAdrCode = sCodeDossier };
            getDossiers(filtre, bavecSecurite);
            return enregistrements.Count() > 0 ? enregistrements[0] : null;
        }

        /// <summary>
        /// Retourne l'enregistrement dont le code est le plus proche premier ou null si pas dassier 
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrAdresse getPremierDossier()
        {
            // An empty where clause, sorted by ADR_CODE ascending with LIMIT 1, loads only the row
            // with the lowest code.
            SQLSelectEnregistrementsAvecSecurite("", "ADR_CODE", "LIMIT 1");
            premierEnregistrementExist(out BRIDATOEnrAdresse adresse);
            return adresse;
        }

        /// <summary>
        /// Retourne l'enregistrement dont le code est le dernier ou null si pas de dossier 
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrAdresse getDernierDossier()
        {
            // Same query sorted ADR_CODE DESC, so the single row loaded has the highest code.
            SQLSelectEnregistrementsAvecSecurite("", "ADR_CODE DESC", "LIMIT 1");
            premierEnregistrementExist(out BRIDATOEnrAdresse adresse);
            return adresse;
        }

        public BRIDATOEnrAdresse getDossierSuivant(BRIDATOEnrAdresse adresse)
        {
            // Loads the nearest code strictly above the given record's, quoting it through
            // outilSQL.Quote. When none exists the given record is returned, so a caller stepping
            // forward stops on the last dossier instead of getting null. adresse must not be null,
            // since its sCode is read.
            SQLSelectEnregistrementsAvecSecurite("ADR_CODE >" + outilSQL.Quote(adresse.sCode), "ADR_CODE", "LIMIT 1");
            if (!premierEnregistrementExist(out BRIDATOEnrAdresse dossier))
            {
                dossier = adresse;
            }
            return dossier;
        }

        public BRIDATOEnrAdresse getDossierPrecedent(BRIDATOEnrAdresse adresse)
        {
            SQLSelectEnregistrementsAvecSecurite("ADR_CODE <" + outilSQL.Quote(adresse.sCode), "ADR_CODE DESC", "LIMIT 1");
            // No record with a smaller code returns the given record itself, never null; the query
            // sorts descending, so the row taken is the nearest code below.
            if (!premierEnregistrementExist(out BRIDATOEnrAdresse dossier))
            {
                dossier = adresse;
            }
            return dossier;
        }

        /// <summary>
        /// test si premier dossier existe non sorti
        /// </summary>
        /// <param name="adresse">le premier dossier ou null</param>
        /// <returns></returns>
        private bool premierDossier(out BRIDATOEnrAdresse adresse)
        {
            // A first row flagged by isSorti is treated as missing: adresse is set to null and
            // false is returned. Callers therefore see the same result for an absent dossier and a
            // sorti one.
            if (premierEnregistrementExist(out adresse) && adresse.isSorti()) { adresse = null; }
            return adresse != null;
        }

        public BRIDATOEnrAdresse[] getDossiers(long[] tabAdrId)
        {
            // Uses the default bavecSecurite of true in getDossiers.
            BRIDATODossierFiltre filtre = new BRIDATODossierFiltre { tabAdrId = tabAdrId };
            return getDossiers(filtre);
        }

        public int getNbDossiers(BRIDATODossierFiltre filtre, bool bavecSecurite = true)
        {
            if (!bavecSecurite)
                return SQLSelectEnregistrements(filtre.ToSqlQuery(cnx));
            return 0;
        }

        /// <summary>
        /// Retourne un tableau d'enregistrement Adresse en fonction des parcriteres renseignes dans filtre
        /// </summary>
        /// <param name="filtre">Filtre de recherche</param>
        /// <param name="bavecSecurite">Applique le filtre de sécurité</param>
        /// <returns>Tableau d'enregistrement Adresse</returns>
        public BRIDATOEnrAdresse[] getDossiers(BRIDATODossierFiltre filtre, bool bavecSecurite = true)
        {
            // bAvecCorresp is saved and set to false so the ADRESSE query is built from the filter
            // without it. It is set back to true before the Adr_cor query, so the caller's filter
            // ends with its original value unless an exception occurs in between.
            bool bAvecCorresp = filtre.bAvecCorresp;
            filtre.bAvecCorresp = false;

            string sLimit = "";
            // A positive limit becomes "LIMIT  0 , n", meaning up to n rows from offset 0. Zero or
            // a negative limit adds no LIMIT clause.
            if (filtre.limit > 0) sLimit = "LIMIT  0 , " + filtre.limit.ToString();
            string sOrderBy = "";
            if (!string.IsNullOrEmpty(filtre.sRecherche))
            {
                // With search text, rows whose code, name or town contain it are ranked by where
                // the match starts. Rows without a match get 9999 so they sort after all matches,
                // and ADR_CODE breaks ties. The search text goes through outilSQL.Quote each time
                // it appears.
                sOrderBy = "if(position(" + outilSQL.Quote(filtre.sRecherche) + " in concat(ADR_CODE," + outilSQL.Quote(" ") + ",ADR_NOM," + outilSQL.Quote(" ") + ",ADR_VILLE)) = 0,9999,position(" + outilSQL.Quote(filtre.sRecherche) + " in concat(ADR_CODE,ADR_NOM,ADR_VILLE))), ADR_CODE";
            }
            if (bavecSecurite)
                SQLSelectEnregistrementsAvecSecurite(filtre.ToSqlQuery(cnx), sOrderBy, sLimit);
            else
                SQLSelectEnregistrements(filtre.ToSqlQuery(cnx), sOrderBy, sLimit);
            // Without bAvecCorresp the result is simply enregistrements, in SQL order.
            if (bAvecCorresp)
            {
                filtre.bAvecCorresp = true;
                // A separate BRIDATOTableAdr_cor instance on the same connection runs the same
                // filter with bAvecCorresp true and returns BRIDATOEnrAdresse records.
                BRIDATOTableAdr_cor tadrcor = new BRIDATOTableAdr_cor(cnx);
                BRIDATOEnrAdresse[] tadr = tadrcor.getDossiers(filtre, bavecSecurite);
                // Keyed by idId; ToDictionary throws ArgumentException if that result holds the
                // same id twice.
                Dictionary<long, BRIDATOEnrAdresse> ht = tadr.ToDictionary(T => T.idId, T => T);
                // Addresses found by the ADRESSE query but absent from the Adr_cor result are
                // added with an empty adr_corresp array, so those records never carry null there.
                foreach (BRIDATOEnrAdresse adr in enregistrements)
                {
                    if (!ht.ContainsKey(adr.idId))
                    {
                        adr.adr_corresp = new BRIDATOEnrAdr_cor[] { };
                        ht.Add(adr.idId, adr);
                    }
                }
                // Dictionary order is not a sort order, so the search ranking is reapplied with
                // orderResearch and sCode, and the limit is applied again. For example, with limit
                // 10, 10 ADRESSE rows plus 3 others from Adr_cor merge into 13 records, which are
                // cut back to 10.
                tadr = ht.Values.ToArray();
                if (!string.IsNullOrEmpty(filtre.sRecherche))
                {
                    tadr = tadr.OrderBy(T => T.orderResearch(filtre.sRecherche)).ThenBy(T => T.sCode).ToArray();
                }
                if (filtre.limit > 0)
                {
                    tadr = tadr.Take(filtre.limit).ToArray();
                }
                // The merged array is returned, while enregistrements still holds only the ADRESSE
                // query's rows.
                return tadr;
            }
            return enregistrements;
        }

        public bool isDossierValide(string psCodeDossier, out BRIDATOEnrAdresse adresse)
        {
            // Looks up an exact code with the secured query. It returns false both when no row
            // matches and when the first row is sorti.
            SQLSelectEnregistrementsAvecSecurite("ADR_CODE=" + outilSQL.Quote(psCodeDossier));
            return premierDossier(out adresse);
        }

        public bool isDossierValide(long iAdrId, out BRIDATOEnrAdresse adresse)
        {
            // Same check by id. The id is written into the condition as a number, so it is not
            // quoted.
            SQLSelectEnregistrementsAvecSecurite("ADR_ID=" + iAdrId.ToString());
            return premierDossier(out adresse);
        }

        public bool isModuleIGedAutorise()
        {
            BRIDATOTableLicence_affectation table = new BRIDATOTableLicence_affectation(cnx);
            // The module check is made for the connection's adresseEnCours, not for any record of
            // this table.
            return table.isModuleAutorise(((IACDConnexionDia)cnx).adresseEnCours, BRIDATOTableLicence_affectation.ModuleISuite.iGed);
        }

        public bool isModuleIGedEmployeAutorise()
        {
            return true;
        }

        public bool isModuleIGedPaieAutorise()
        {
            return true;
        }

        /// <summary>
        /// Lock de la table adressse pour empecher toute insertion pendant création de dossier
        /// </summary>
        public void locktable()
        {
            getAzUUID("ADRESSE");
            using (ACDSQL cmd = new ACDSQL(cnx))
            {
                cmd.bdd.getLastInsertId();
            }
        }

        public override BRIDATOEnrAdresse SauvegardeEnregistrement(BRIDATOEnrAdresse enregistrement)
        {
            // The ADRESSE terminology label is read first because the error messages below are
            // built from it.
            string terminologieadresse = ((IACDConnexionDia)cnx).getTerminologie("ADRESSE", false);
            // A creation date that fails the YYYYMMDD check is replaced by today's date. Only in
            // that case is the creator code set, to the current collaborator's code or to "" when
            // there is no collaborator.
            if (!BRIDATODate.DateValide(enregistrement.dDateCreat, BRIDATODate.Format.YYYYMMDD))
            {
                enregistrement.dDateCreat = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.YYYYMMDD);
                enregistrement.sColCodeCreat = ((IACDConnexionDia)cnx).collabEnCours != null ? ((IACDConnexionDia)cnx).collabEnCours.sCode : "";
            }
            // With CODE_AUTO on and no code, the id comes from getAzUUID if it is still 0 and is
            // appended to the PREFIX_CODECLIENT prefix. For example, prefix "CL" and id 125 give
            // code "CL125".
            if (string.IsNullOrEmpty(enregistrement.sCode) && prefixCodeAuto)
            {
                if (enregistrement.idId == 0) { enregistrement.idId = getAzUUID(); }
                enregistrement.sCode = prefixCodeDefaut + enregistrement.idId.ToString();
            }
            // Defaults applied to any record: iNbechReg of 0 becomes 1, and an empty or "0"
            // sJFactauto becomes "1".
            if (enregistrement.iNbechReg == 0)
            {
                enregistrement.iNbechReg = 1;
            }
            if (string.IsNullOrEmpty(enregistrement.sJFactauto) || enregistrement.sJFactauto == "0")
            {
                enregistrement.sJFactauto = "1";
            }
            // Spaces are removed from the code unless AUTORISER_ESPACE_CODEDOSSIER is on, so "AB
            // 12" becomes "AB12". This runs before the required-code check, so a code made only of
            // spaces ends up "" and is rejected below.
            if (enregistrement.sCode.Contains(" ") && !autoriseEspaceCodeDossier)
            {
                enregistrement.sCode = enregistrement.sCode.Replace(" ", "");
            }

            if (string.IsNullOrEmpty(enregistrement.sCode))
            {
                throw new BRIDATOException("Le code du " + terminologieadresse + " est obligatoire!");
            }
            if (string.IsNullOrEmpty(enregistrement.sNom))
            {
                throw new BRIDATOException("Le nom du " + terminologieadresse + " est obligatoire!");
            }
            // A record without a société takes the current collaborator's société; if that is null
            // too, the next test throws. The genre has no such fallback.
            if (enregistrement.oSociete == null)
            {
                enregistrement.oSociete = ((IACDConnexionDia)cnx).collabEnCours.oSociete;
            }
            if (enregistrement.oSociete == null)
            {
                throw new BRIDATOException("Le code du " + ((IACDConnexionDia)cnx).getTerminologie("SOCIETE", false) + " est obligatoire!");
            }
            if (enregistrement.oGenre == null)
            {
                throw new BRIDATOException("Le code du " + ((IACDConnexionDia)cnx).getTerminologie("genre", false) + " est obligatoire!");
            }
            // The duplicate-code check applies only to records not loaded from the database. It
            // uses a new table object so this instance's enregistrements are not overwritten by
            // the lookup, and it calls SQLSelectEnregistrements rather than the AvecSecurite
            // variant.
            if (!string.IsNullOrEmpty(enregistrement.sCode) && !enregistrement.gestionEnr.bFromBDD)
            {
                BRIDATOTableAdresse tableadr = new BRIDATOTableAdresse(cnx);
                tableadr.SQLSelectEnregistrements("ADR_CODE = " + tableadr.outilSQL.Quote(enregistrement.sCode));
                if (tableadr.premierEnregistrementExist())
                {
                    throw new BRIDATOException("Le code du " + terminologieadresse + " saisi existe déjà. Veuillez saisir un autre code");
                }
            }



            if (!string.IsNullOrEmpty(enregistrement.sNumcompte))
            {
                string compte = "";
                BRIDATOParametres parametres = new BRIDATOParametres(cnx);
                if (enregistrement.oGenre.bClient)
                {
                    compte = parametres.getParamSociete("COMPTA", "PREFIXE_COMPTECLIENT", enregistrement.oSociete.sCode);
                }

                if (enregistrement.oGenre.bFournisseur)
                {
                    compte = parametres.getParamSociete("COMPTA", "PREFIXE_COMPTEFOURNISSEUR", enregistrement.oSociete.sCode);
                }
            }
            // Records loaded from the database are stamped with a modification date-time
            // (YYYYMMDDHHMM), a modification date (YYYYMMDD) and the current collaborator's code,
            // or "" when there is none.
            if (enregistrement.gestionEnr.bFromBDD)
            {
                enregistrement.dhDateheureModif = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.YYYYMMDDHHMM);
                enregistrement.dDateModif = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.YYYYMMDD);
                enregistrement.sColCodeModif = ((IACDConnexionDia)cnx).collabEnCours != null ? ((IACDConnexionDia)cnx).collabEnCours.sCode : "";
            }

            // Any exception thrown above means base.SauvegardeEnregistrement is never reached, so
            // nothing is saved.
            return base.SauvegardeEnregistrement(enregistrement);
        }

        public override BRIDATOEnrAdresse[] SauvegardeEnregistrements(BRIDATOEnrAdresse[] enregistrements)
        {
            foreach (BRIDATOEnrAdresse enrAdresse in enregistrements)
            {
                SauvegardeEnregistrement(enrAdresse);
            }
            return base.SauvegardeEnregistrements(enregistrements);
        }

        /// <summary>
        /// Dossiers (sous la sécurité de la connexion) répondant à tous les critères d'une liste :
        /// rubrique de l'adresse et valeurs admises séparées par des points-virgules ; un critère
        /// sur une rubrique inconnue de l'adresse n'est pas retenu.
        /// </summary>
        public BRIDATOEnrAdresse[] getDossiersListe(BRIDATOEnrListe_crit[] criteres)
        {
            // Each kept criterion becomes an IN condition over its ';'-separated values, and the
            // conditions are joined with AND. For example, sChamps "ADR_VILLE" with sValeur
            // "PARIS;LYON" gives an IN test on two values.
            string sWhere = string.Join(" AND ", criteres.Where(T => isRubriqueExiste(T.sChamps))
                .Select(T => outilSQL.construitConditionIn(T.sValeur.Split(';'), T.sChamps)));
            SQLSelectEnregistrementsAvecSecurite(sWhere);
            return enregistrements;
        }

        public BRIDATOEnrAdresse[] getPortefeuille(int niveau, BRIDATOEnrCollab collab, BRIDATODossierFiltre filtre = null)
        {
            // Levels outside 1 to inbMaxCollab (15) throw before any query. Level 3, for example,
            // selects rows where COL_CODE_N3 equals the collaborator's code.
            if (niveau > inbMaxCollab || niveau < 1)
            {
                throw new BRIDATOException("Le niveau de collaborateur invalide.");
            }
            string colname = "COL_CODE_N" + niveau.ToString();
            string sWhere = outilSQL.construitConditionEgal(collab.sCode, colname);
            // An optional filter is joined with AND after the level condition.
            if (filtre != null)
            {
                sWhere += " AND " + filtre.ToSqlQuery(cnx);
            }
            SQLSelectEnregistrementsAvecSecurite(sWhere);
            return enregistrements;
        }
        #endregion Public Methods

        #region Private Properties

        private string prefixCodeDefaut
        {
            get
            {
                // The prefix is read from parameter ADRESSE/PREFIX_CODECLIENT. Because the cache
                // test is IsNullOrEmpty, an empty parameter is fetched again on every access.
                if (string.IsNullOrEmpty(_prefixCodeDefaut))
                {
                    BRIDATOParametres p = new BRIDATOParametres(cnx);
                    _prefixCodeDefaut = p.getParam("ADRESSE", "PREFIX_CODECLIENT");
                }
                return _prefixCodeDefaut;
            }
        }

        private bool prefixCodeAuto
        {
            get
            {
                // CODE_AUTO is read once per table instance, so a later change of the parameter is
                // not seen by this instance.
                if (!_prefixCodeAuto.HasValue)
                {
                    BRIDATOParametres p = new BRIDATOParametres(cnx);
                    _prefixCodeAuto = p.getParamBool("ADRESSE", "CODE_AUTO");
                }
                return _prefixCodeAuto.Value;
            }
        }

        private bool autoriseEspaceCodeDossier
        {
            get
            {
                // Same one-time read for the space rule that SauvegardeEnregistrement applies to
                // codes.
                if (!_autoriseEspaceCodeDossier.HasValue)
                {
                    BRIDATOParametres p = new BRIDATOParametres(cnx);
                    _autoriseEspaceCodeDossier = p.getParamBool("DIVERS", "AUTORISER_ESPACE_CODEDOSSIER");
                }
                return _autoriseEspaceCodeDossier.Value;
            }
        }
        #endregion Private Properties
    }
}
