using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    ///	Enregistrement de la table WEB_IDENTITY
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_IDENTITY")]
    public class BRIDATOEnrWeb_identity : BRIDATOEnr
    {
        #region Variables d'instance privées

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 0)]
        private long private_idId;			//	Identifiant 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_I_MODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 0)]
        private int private_iMode;			//	mode que l''on souhaite recevoir

        /// <summary>
        /// Public field with no column attribute; it is not part of the record's mapped columns and
        /// records no change.
        /// </summary>
        public Dictionary<string, string> Items;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_UUID", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 100)]
        private string private_sUuid = "";			//	Identifiant unique
        /// <summary>
        /// Stored as text of length 8, matching the last attribute argument, not as a DateTime.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_DATE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 8)]
        private string private_dDate = "";			//	Date de création 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_HEURE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 4)]
        private string private_hHeure = "";			//	Heure de création 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WID_IP", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 50, 100)]
        private string private_sIp = "";			//	IP 

        #endregion
        #region constructeur

        /// <summary>
        ///	Constructeur d'BRIDATOEnrWeb_identity (<see cref = "BRIDATOEnrWeb_identity" /> class)
        /// 
        ///</summary>
        public BRIDATOEnrWeb_identity()
        {
        }

        #endregion
        #region Public methodes

        ///<summary>
        /// Retourne la définition de la table ayant l'enregistrement en cours 
        /// 
        ///</summary>
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableWeb_identity));
        }



        ///<summary>
        /// Méthode permettant d'afficher l'identifiant de l'enregistrement
        /// 
        ///</summary>
        public override string ToString()
        {
            return (private_idId.ToString());
        }

        #endregion

        #region Public properties

        /// <summary>
        ///	Accesseur de la donnée 'idId'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Identifiant 
        /// </summary>
        public long idId
        {
            get
            {
                return (private_idId);
            }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'sUuid'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Identifiant unique
        ///	String de longueur maximum = 100
        /// </summary>
        public string sUuid
        {
            get
            {
                return (private_sUuid);
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison runs before truncation, so a 101-character string whose first 100
                // characters equal the stored value still records a modification.
                if (value != private_sUuid)
                {
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100) value = value.Substring(0, 100);
                    private_sUuid = value;
                    AjouteHistoriqueModification("private_sUuid");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'dDate'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Date de création
        ///	String de longueur maximum = 8
        /// </summary>
        public string dDate
        {
            get
            {
                return (private_dDate);
            }
            set
            {
                // Null and empty become "", which skips validation and clears the date.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_dDate)
                {
                    // An invalid date throws before the assignment, so the old value and the
                    // history are kept.
                    if (!String.IsNullOrEmpty(value))
                        if (!BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMSMMAA)) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de la création de la session) ");
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'hHeure'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Heure de création 
        /// </summary>
        public string hHeure
        {
            get
            {
                return (private_hHeure);
            }
            set
            {
                // Null and empty become "", which skips validation and clears the time.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_hHeure)
                {
                    // An invalid time throws before the assignment, so the old value and the
                    // history are kept; the column length is 4, matching the HHMM format.
                    if (!String.IsNullOrEmpty(value))
                        if (!BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM)) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de création de la session) ");
                    private_hHeure = value;
                    AjouteHistoriqueModification("private_hHeure");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'sIp'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	IP 
        ///	String de longueur maximum = 100
        /// </summary>
        public string sIp
        {
            get
            {
                return (private_sIp);
            }
            set
            {
                // An empty value clears the IP without any check of its format.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sIp)
                {
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 100) value = value.Substring(0, 100);
                    private_sIp = value;
                    AjouteHistoriqueModification("private_sIp");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'iMode'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	mode que l''on souhaite recevoir
        /// </summary>
        public int iMode
        {
            get
            {
                return (private_iMode);
            }
            set
            {
                // Like every setter here, the change is recorded under the private field's name.
                if (value != private_iMode)
                {
                    private_iMode = value;
                    AjouteHistoriqueModification("private_iMode");
                }
            }
        }
    }

    #endregion
}
