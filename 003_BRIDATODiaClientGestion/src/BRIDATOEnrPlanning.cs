/*
 * Holds one row of the PLANNING table as a record object: each private field carries an attribute
 * naming its column, or the foreign key it follows, and each public property wraps one field.
 * Setters turn null into an empty string, check dates and hours before storing, and cut long text
 * to the length given in the column attribute. They call AjouteHistoriqueModification with the
 * private field name only when the value actually differs, so re-assigning a loaded value leaves
 * no entry. Two computed flags compare idRegroupement with idId, and getTypeBRIDATOTable ties the
 * record to BRIDATOTablePlanning.
 */
using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des plannning
    /// </summary>
    [BRIDATOAttributTableBdd("PLANNING")]
    public class BRIDATOEnrPlanning : BRIDATOEnr
    {
        /// <summary>
        /// The linked collaborator and correspondent arrays and the all-day flag are plain public
        /// fields with no column attribute, so assigning them never goes through
        /// AjouteHistoriqueModification.
        /// </summary>
        public BRIDATOEnrPlanning_collab[] planning_collabs;
        public BRIDATOEnrPlanning_corresp[] planning_corresps;
        public Boolean bAllDay;

        #region mode/modele

        /// <summary>
        /// True when the grouping id equals the record's own id. Example: idId 42 with
        /// idRegroupement 42 gives true, and a fresh record with both still at 0 also gives true.
        /// </summary>
        public Boolean bModele { get { return idRegroupement == idId; } }

        /// <summary>
        /// True for any strictly positive grouping id, while 0 or a negative value gives false. The
        /// fresh record above therefore has bModele true but bPeriodique false.
        /// </summary>
        public Boolean bPeriodique { get { return idRegroupement > 0; } }

        #endregion mode/modele
        #region logique

        /// <summary>
        /// Clé primaire
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6)]
        private long private_idId = 0;
        /// <summary>
        /// Date de début
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DATE_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 8)]
        private string private_dDateDeb = "";
        /// <summary>
        /// Heure de début
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_HEURE_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 4)]
        private string private_hHeureDeb = "";
        /// <summary>
        /// Date de fin
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DATE_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 8)]
        private string private_dDateFin = "";
        /// <summary>
        /// Heure de fin
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_HEURE_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 4)]
        private string private_hHeureFin = "";
        /// <summary>
        /// r
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DUREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 154)]
        private double private_r = 0.0;
        /// <summary>
        /// idLcharge
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LCHARGE_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6)]
        private long private_idLcharge = 0;
        /// <summary>
        /// oTache
        /// </summary>
        [BRIDATOAttributCleExterneBdd("taches", "PLANNING.TACHE_CODE", "TACHE.TACHE_CODE", BRIDATOAttributCleExterneBdd.Sens.Aller, 6)]
        private BRIDATOEnrTache private_oTache = null;
        /// <summary>
        /// oCategorie_tache
        /// </summary>
        [BRIDATOAttributCleExterneBdd("categorie_taches", "PLANNING.CATEG_CODE", "CATEGORIE_TACHE.CATEG_CODE", BRIDATOAttributCleExterneBdd.Sens.Aller, 6)]
        private BRIDATOEnrCategorie_tache private_oCategorie_tache = null;
        /// <summary>
        /// oCollab CREATEUR
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabsCREATEUR", "PLANNING.COL_CODE_CREATEUR", "COLLAB.COL_CODE", BRIDATOAttributCleExterneBdd.Sens.Aller, 6)]
        private BRIDATOEnrCollab private_oCollabCREATEUR = null;
        /// <summary>
        /// Date de création
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DATE_CREATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 8)]
        private string private_dDateCreation = "";
        /// <summary>
        /// Heure de création
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_HEURE_CREATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 4)]
        private string private_hHeureCreation = "";
        /// <summary>
        /// Objet du rendez-vous
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_OBJET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 50)]
        private string private_sObjet = "";
        /// <summary>
        /// Lieu du rendez-vous
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_LIEU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 50)]
        private string private_sLieu = "";
        /// <summary>
        /// s
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 6, 65536)]
        private string private_s = "";
        /// <summary>
        /// idRegroupement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_ID_REGROUPEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 40)]
        private long private_idRegroupement = 0;
        /// <summary>
        /// bConfirme
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_B_CONFIRME", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 44)]
        private Boolean private_bConfirme = false;
        /// <summary>
        /// oAdresse
        /// </summary>
        [BRIDATOAttributCleExterneBdd("adresses", "PLANNING.ADR_ID", "ADRESSE.ADR_ID", BRIDATOAttributCleExterneBdd.Sens.Aller, 6)]
        private BRIDATOEnrAdresse private_oAdresse = null;
        /// <summary>
        /// Date et heure de la dernière modification
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_DATEHEURE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 19, 14)]
        private string private_dhDateheureModif = "";
        /// <summary>
        /// oCollab MODIF
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabsMODIF", "PLANNING.COL_CODE_MODIF", "COLLAB.COL_CODE", BRIDATOAttributCleExterneBdd.Sens.Aller, 19)]
        private BRIDATOEnrCollab private_oCollabMODIF = null;
        /// <summary>
        /// The two flags below, mapped to PLA_B_PRIVE and PLA_B_ENVOYE_DANS_PAIE, are exposed
        /// further down through properties with expression-bodied getters and the same
        /// compare-then-record setter as the other columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_B_PRIVE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 51)]
        private Boolean private_bPrive = false;
        /// <summary>
        /// Changed only through bEnvoyeDansPaie, which adds a modification entry only when the new
        /// value differs from the stored one.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLA_B_ENVOYE_DANS_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AucuneValeur, true, false, 271)]
        private Boolean private_bEnvoyeDansPaie = false;

        #endregion logique
        #region constructeur
        #region fonctions génériques
        /// <summary>
        /// Leaves every field at its declared default: ids and the double at 0, text empty, linked
        /// records null and flags false. No setter has run yet at this point.
        /// </summary>
        public BRIDATOEnrPlanning()
        {
        }

        /// <summary>
        /// Links this record type to its table class, BRIDATOTablePlanning.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePlanning);
        }

        /// <summary>
        /// Returns the primary key as text. For example, idId 1234 gives "1234", and a record never
        /// given an id gives "0".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        #endregion fonctions génériques
        #endregion constructeur
        #region accesseurs
        /// <summary>
        /// Primary key accessor. Assigning the current value is ignored; any other value is stored
        /// and recorded under "private_idId". Changing it also changes what bModele reports.
        /// </summary>
        public Int64 idId
        {
            get
            {
                return private_idId;
            }
            set
            {
                // The comparison comes before the assignment so that setting a value identical to
                // the loaded one does not mark the record as modified.
                if (value != this.private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        /// <summary>
        /// Start date. Null and empty both become "", which clears the date without any check;
        /// every other value must pass BRIDATODate.DateValide in ISO8601 format.
        /// </summary>
        public String dDateDeb
        {
            get
            {
                return private_dDateDeb;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateDeb)
                {
                    // The check runs before the assignment, so when
                    // BRIDATOEnrExceptionDateInvalide is thrown the stored date and the
                    // modification history stay as they were. It runs only for a value that
                    // differs from the current one.
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO8601)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de début) ");
                    private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }
        /// <summary>
        /// Start hour, checked by BRIDATOHeure.HeureValide. The same rule applies as for the dates:
        /// an empty value clears the hour without a check.
        /// </summary>
        public String hHeureDeb
        {
            get
            {
                return private_hHeureDeb;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_hHeureDeb)
                {
                    // Throws BRIDATOEnrExceptionHeureInvalide before storing, leaving the previous
                    // hour in place.
                    if (!String.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value)) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de début) ");
                    private_hHeureDeb = value;
                    AjouteHistoriqueModification("private_hHeureDeb");
                }
            }
        }
        /// <summary>
        /// End date, with the same rules as dDateDeb. Nothing in this setter compares it with the
        /// start date or start hour.
        /// </summary>
        public String dDateFin
        {
            get
            {
                return private_dDateFin;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateFin)
                {
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO8601)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de fin) ");
                    private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }
        /// <summary>
        /// End hour. It is validated like hHeureDeb and is independent of the other three start and
        /// end values.
        /// </summary>
        public String hHeureFin
        {
            get
            {
                return private_hHeureFin;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_hHeureFin)
                {
                    if (!String.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value)) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de fin) ");
                    private_hHeureFin = value;
                    AjouteHistoriqueModification("private_hHeureFin");
                }
            }
        }
        /// <summary>
        /// Wraps private_r, which the attribute maps to PLA_DUREE. The double is compared with !=,
        /// so any difference, however small, is stored and recorded.
        /// </summary>
        public Double r
        {
            get
            {
                return private_r;
            }
            set
            {
                if (value != this.private_r)
                {
                    private_r = value;
                    AjouteHistoriqueModification("private_r");
                }
            }
        }
        /// <summary>
        /// Stored as given, with 0 as the declared default; no range check is made here.
        /// </summary>
        public Int64 idLcharge
        {
            get
            {
                return private_idLcharge;
            }
            set
            {
                if (value != this.private_idLcharge)
                {
                    private_idLcharge = value;
                    AjouteHistoriqueModification("private_idLcharge");
                }
            }
        }
        /// <summary>
        /// Linked task record, followed through TACHE_CODE. Assigning null is accepted and counts
        /// as a change when a task was set before.
        /// </summary>
        public BRIDATOEnrTache oTache
        {
            get
            {
                return private_oTache;
            }
            set
            {
                if (value != this.private_oTache)
                {
                    private_oTache = value;
                    AjouteHistoriqueModification("private_oTache");
                }
            }
        }
        /// <summary>
        /// Linked task category, followed through CATEG_CODE, with the same null and change rules
        /// as oTache.
        /// </summary>
        public BRIDATOEnrCategorie_tache oCategorie_tache
        {
            get
            {
                return private_oCategorie_tache;
            }
            set
            {
                if (value != this.private_oCategorie_tache)
                {
                    private_oCategorie_tache = value;
                    AjouteHistoriqueModification("private_oCategorie_tache");
                }
            }
        }
        /// <summary>
        /// Collaborator joined through COL_CODE_CREATEUR. It is a separate link from oCollabMODIF,
        /// although both point at COLLAB.COL_CODE.
        /// </summary>
        public BRIDATOEnrCollab oCollabCREATEUR
        {
            get
            {
                return private_oCollabCREATEUR;
            }
            set
            {
                if (value != this.private_oCollabCREATEUR)
                {
                    private_oCollabCREATEUR = value;
                    AjouteHistoriqueModification("private_oCollabCREATEUR");
                }
            }
        }
        /// <summary>
        /// Creation date. It follows the start-date rules: empty clears it, and anything else must
        /// be a valid ISO8601 date or the setter throws.
        /// </summary>
        public String dDateCreation
        {
            get
            {
                return private_dDateCreation;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateCreation)
                {
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.ISO8601)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date création) ");
                    private_dDateCreation = value;
                    AjouteHistoriqueModification("private_dDateCreation");
                }
            }
        }
        /// <summary>
        /// Creation hour, checked with BRIDATOHeure.HeureValide before it is stored.
        /// </summary>
        public String hHeureCreation
        {
            get
            {
                return private_hHeureCreation;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_hHeureCreation)
                {
                    if (!String.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value)) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure création) ");
                    private_hHeureCreation = value;
                    AjouteHistoriqueModification("private_hHeureCreation");
                }
            }
        }
        /// <summary>
        /// Subject text, held to the 50 characters declared in its column attribute.
        /// </summary>
        public String sObjet
        {
            get
            {
                return private_sObjet;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sObjet)
                {
                    // Example: a 60-character subject is stored as its first 50 characters. The
                    // comparison with the stored value is made on the text before it is cut.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
                    private_sObjet = value;
                    AjouteHistoriqueModification("private_sObjet");
                }
            }
        }
        /// <summary>
        /// Place text, cut to 50 characters in the same way as sObjet.
        /// </summary>
        public String sLieu
        {
            get
            {
                return private_sLieu;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sLieu)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50);
                    private_sLieu = value;
                    AjouteHistoriqueModification("private_sLieu");
                }
            }
        }
        /// <summary>
        /// Wraps private_s, which the attribute maps to PLA_MEMO. Text is cut at 65536 characters,
        /// the same length declared in that column's attribute.
        /// </summary>
        public String s
        {
            get
            {
                return private_s;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_s)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
        }
        /// <summary>
        /// This value drives bModele and bPeriodique. Setting it to the record's own positive id
        /// makes both true; setting it to 0 makes bPeriodique false, and bModele stays true only
        /// while idId is also 0.
        /// </summary>
        public Int64 idRegroupement
        {
            get
            {
                return private_idRegroupement;
            }
            set
            {
                if (value != this.private_idRegroupement)
                {
                    private_idRegroupement = value;
                    AjouteHistoriqueModification("private_idRegroupement");
                }
            }
        }
        /// <summary>
        /// Confirmation flag. A history entry is added only when the flag actually flips.
        /// </summary>
        public Boolean bConfirme
        {
            get
            {
                return private_bConfirme;
            }
            set
            {
                if (value != this.private_bConfirme)
                {
                    private_bConfirme = value;
                    AjouteHistoriqueModification("private_bConfirme");
                }
            }
        }
        /// <summary>
        /// Linked address record, followed through ADR_ID.
        /// </summary>
        public BRIDATOEnrAdresse oAdresse
        {
            get
            {
                return private_oAdresse;
            }
            set
            {
                if (value != this.private_oAdresse)
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }
        /// <summary>
        /// Unlike the other date and hour fields, this value is not validated. It is only cut to 14
        /// characters, so a 16-character value keeps its first 14.
        /// </summary>
        public String dhDateheureModif
        {
            get
            {
                return private_dhDateheureModif;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dhDateheureModif)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    private_dhDateheureModif = value;
                    AjouteHistoriqueModification("private_dhDateheureModif");
                }
            }
        }
        /// <summary>
        /// Collaborator joined through COL_CODE_MODIF, kept apart from the creator link.
        /// </summary>
        public BRIDATOEnrCollab oCollabMODIF
        {
            get
            {
                return private_oCollabMODIF;
            }
            set
            {
                if (value != this.private_oCollabMODIF)
                {
                    private_oCollabMODIF = value;
                    AjouteHistoriqueModification("private_oCollabMODIF");
                }
            }
        }
        /// <summary>
        /// Private flag. Written on one line, but it behaves like the other setters: it records
        /// "private_bPrive" only on change.
        /// </summary>
        public bool bPrive { get => private_bPrive; set {
                if (value != this.private_bPrive)
                {
                    private_bPrive = value;
                    AjouteHistoriqueModification("private_bPrive");
                }

            }
        }

        /// <summary>
        /// Flag mapped to PLA_B_ENVOYE_DANS_PAIE. It records "private_bEnvoyeDansPaie" only when
        /// the value flips.
        /// </summary>
        public bool bEnvoyeDansPaie { get => private_bEnvoyeDansPaie; set { 
                if (value != this.private_bEnvoyeDansPaie)
                {
                    private_bEnvoyeDansPaie = value;
                    AjouteHistoriqueModification("private_bEnvoyeDansPaie");
                }

            } }
        #endregion accesseurs
    }
}
