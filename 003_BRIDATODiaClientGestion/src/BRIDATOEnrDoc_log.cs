using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Représente le journal qui enregistre les accès sur l'objet "Doc_log" 
    /// </summary>
    [BRIDATOAttributTableBdd("DOC_LOG", false)]
    public class BRIDATOEnrDoc_log : BRIDATOEnr
    {
        /// <summary>
        /// Date et heure du log sous forme DateTime 
        /// </summary>
        private Nullable<DateTime> _dateheure = null;

        /// <summary>
        /// DOCLOG_ID is flagged as the key column, unlike every other column of DOC_LOG.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOCLOG_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 90)]
        private Int64 private_idId = 0;

        [BRIDATOAttributRubriqueBdd("DOC_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 90)]
        private Int64 private_idDoc = 0;

        [BRIDATOAttributRubriqueBdd("DOCLOG_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 90)]
        private Int32 private_iType = 0;

        /// <summary>
        /// The date is kept as an 8-character string and the time, below, as a 4-character string,
        /// matching the column sizes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOCLOG_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 90, 8)]
        private String private_dDate = "";

        [BRIDATOAttributRubriqueBdd("DOCLOG_HEURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLIdentity, true, false, 90, 4)]
        private String private_hHeure = "";

        /// <summary>
        /// The collaborator, address and web user are loaded through foreign keys on
        /// DOC_LOG.COL_CODE, ADR_ID and WUSER_ID.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabs", "DOC_LOG.COL_CODE", "COLLAB.COL_CODE", 0, 90)]
        private BRIDATOEnrCollab private_oCollab = null;

        [BRIDATOAttributCleExterneBdd("adresses", "DOC_LOG.ADR_ID", "ADRESSE.ADR_ID", 0, 470)]
        private BRIDATOEnrAdresse private_oAdresse = null;

        [BRIDATOAttributCleExterneBdd("webuser_isuites", "DOC_LOG.WUSER_ID", "WEBUSER_ISUITE.WUSER_ID", 0, 470)]
        private BRIDATOEnrWebuser_isuite private_oWebuser_isuite = null;

        /// <summary>
        /// Accède à la date et à l'heure du log sous forme DateTime 
        /// </summary>
        public Nullable<DateTime> dateheure
        {
            get
            {
                try
                {
                    // A value set explicitly takes precedence over dDate and hHeure. Once set,
                    // later changes to those two fields no longer show here until dateheure is set
                    // back to null.
                    if (_dateheure != null)
                        return _dateheure;
                     // The 8-character date and 4-character time are concatenated into one
                     // 12-character timestamp and parsed in the AMJ timestamp format.
                     return BRIDATODate.DateChaineVersDateTime(this.dDate + this.hHeure, BRIDATODate.Format.BRIDATOTimeStampAMJ);
                  
                }
                catch
                {
                    // Any parse failure, for example from an empty date or time, yields null
                    // rather than an exception.
                    return null;
                }
            }
            set
            {
                // Setting this does not touch dDate, hHeure or the modification history, so it is
                // never saved to the database.
                _dateheure = value;
            }
        }

        /// <summary>
        /// Constructeur d'instance
        /// </summary>
        public BRIDATOEnrDoc_log() : base() { }

        //pour éviter de récupérer les noms de champs dans les clauses SQL
        /// <summary>
        /// Accède à la classe de gestion des enregistrements du type actuel
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDoc_log);
        }
        #region ToString
        /// <summary>
        /// Accède à l'identifiant unique du log
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return this.private_idId.ToString();
        }
        #endregion
        #region champs de l'enregistrement
        /// <summary>
        /// Accède à l'identifiant unique du log
        /// </summary>
        public Int64 idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // A change is recorded only when the value really differs. Assigning the same
                // value leaves the record unchanged.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Accède à l'identifiant unique du document archivé concerné par le log
        /// </summary>
        public Int64 idDoc
        {
            get
            {
                return this.private_idDoc;
            }
            set
            {
                if (value != private_idDoc)
                {
                    private_idDoc = value;
                    AjouteHistoriqueModification("private_idDoc");
                }
            }
        }

        /// <summary>
        /// Accède à la date du log renseigné sous format BRIDATODate.Format.BRIDATODateAMJ
        /// </summary>
        public String dDate
        {
            get
            {
                return private_dDate;
            }
            set
            {
                // Null is normalised to an empty string, so null and "" count as the same value
                // and clearing never throws.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDate)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Only a non-empty new value is checked. An invalid date throws and leaves
                        // both the field and the history unchanged.
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.BRIDATODateAMJ))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date du log) ");
                        }
                    }
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        /// <summary>
        /// Accède à l'Heure du log renseigné sous format BRIDATOHeure.Format.BRIDATOTime
        /// </summary>
        public String hHeure
        {
            get
            {
                return private_hHeure;
            }
            set
            {
                // Null is normalised to an empty string, just as for the date.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_hHeure)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Only a non-empty new value is checked. An invalid time throws before
                        // anything is stored.
                        if (!BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.BRIDATOTime))
                        {
                            throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure du log) ");
                        }
                    }
                    private_hHeure = value;
                    AjouteHistoriqueModification("private_hHeure");
                }
            }
        }


        /// <summary>
        /// Accède au code type du log : BRIDATOEnumGestionDocLogType.iType
        /// </summary>        
        public Int32 iType
        {
            get
            {
                return this.private_iType;
            }
            set
            {
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// Accède au collaborateur ayant effectué l'action concernée par l'objet "DOC_LOG"
        /// </summary>
        public BRIDATOEnrCollab oCollab
        {
            get
            {
                return this.private_oCollab;
            }
            set
            {
                // References are compared, not contents, so assigning a different instance of the
                // same collaborator still records a change.
                if (value != private_oCollab)
                {
                    private_oCollab = value;
                    AjouteHistoriqueModification("private_oCollab");
                }
            }
        }


        /// <summary>
        /// Accède à l'adresse ayant effectué l'action concernée par l'objet "DOC_LOG"
        /// </summary>
        public BRIDATOEnrAdresse oAdresse
        {
            get
            {
                return this.private_oAdresse;
            }
            set
            {
                if (value != private_oAdresse)
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }


        /// <summary>
        /// Accède à l'internaute ayant effectué l'action concernée par l'objet "DOC_LOG"
        /// </summary>
        public BRIDATOEnrWebuser_isuite oWebuser_isuite
        {
            get
            {
                return this.private_oWebuser_isuite;
            }
            set
            {
                if (value != private_oWebuser_isuite)
                {
                    private_oWebuser_isuite = value;
                    AjouteHistoriqueModification("private_oWebuser_isuite");
                }
            }
        }
        #endregion

    }
}
