using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    ///	Enregistrement de la table WEB_CONNEXION
    /// </summary>
    [BRIDATOAttributTableBdd("WEB_CONNEXION")]
    public class BRIDATOEnrWeb_connexion : BRIDATOEnr
    {
        #region Variables d'instance privées

        /// <summary>
        /// The second argument is true only on this column among the record's columns, and its
        /// value is what ToString shows.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_ID", true, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 0)]
        private long private_idId;			//	Id 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_I_OPTION", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 0)]
        private int private_iOption;			//	Option de configuration client
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_B_MOBILE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 0)]
        private bool private_bMobile;				//	Connexion mobile ?
        /// <summary>
        /// This is the only column tagged with the BRIDATOTimestamp constant instead of the
        /// default one.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_TIMESTP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.BRIDATOTimestamp, true, false, 551, 0)]
        private DateTime private_timestpTimestp;	//	TimeStamp de la dernière modification de l'enregistrement
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_ADR_ID", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 0)]
        private long private_idAdr;			//	Adresse du client
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_WUSER_ID", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 0)]
        private long private_idWuser;			//	identifiant web de l'utilisateur
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("WCNX_COL_CODE", false, default(BRIDATOAttributRubriqueBdd.ACDSQLConst), true, false, 551, 10)]
        private string private_sCol = "";			//	Code du commercial


        #endregion
        #region constructeur

        /// <summary>
        ///	Constructeur d'BRIDATOEnrWeb_connexion (<see cref = "BRIDATOEnrWeb_connexion" /> class)
        /// 
        ///</summary>
        public BRIDATOEnrWeb_connexion()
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
            // Links the record to its table definition; a table class renamed or swapped must also
            // be changed here.
            return (typeof(BRIDATOTableWeb_connexion));
        }



        ///<summary>
        /// Méthode permettant d'afficher l'identifiant de l'enregistrement
        /// 
        ///</summary>
        public override string ToString()
        {
            // Shows only the id, so two unsaved records, both at 0, print the same text.
            return (private_idId.ToString());
        }

        #endregion

        #region Public properties

        /// <summary>
        ///	Accesseur de la donnée 'idId'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	
        /// </summary>
        public long idId
        {
            get
            {
                return (private_idId);
            }
            set
            {
                // The change is recorded only when the value really differs, so setting the same
                // value again adds nothing to the history.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name given is the private field's name, not the property's, and must
                    // match the field if the field is renamed.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'iOption'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Option de configuration client
        /// </summary>
        public int iOption
        {
            get
            {
                return (private_iOption);
            }
            set
            {
                if (value != private_iOption)
                {
                    private_iOption = value;
                    AjouteHistoriqueModification("private_iOption");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'bMobile'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Connexion mobile ?
        /// </summary>
        public bool bMobile
        {
            get
            {
                return (private_bMobile);
            }
            set
            {
                if (value != private_bMobile)
                {
                    private_bMobile = value;
                    AjouteHistoriqueModification("private_bMobile");
                }
            }
        }

        /// <summary>
        ///	Accesseur de la donnée 'timestpTimestp'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        /// </summary>
        public DateTime timestpTimestp
        {
            get
            {
                return (private_timestpTimestp);
            }
            set
            {
                // DateTime equality compares ticks alone, so a value that differs only in Kind
                // counts as unchanged.
                if (value != private_timestpTimestp)
                {
                    private_timestpTimestp = value;
                    AjouteHistoriqueModification("private_timestpTimestp");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'idAdr'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Adresse du client
        /// </summary>
        public long idAdr
        {
            get
            {
                return (private_idAdr);
            }
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'sCol'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        ///	Code du commercial
        ///	String de longueur maximum = 10
        /// </summary>
        public string sCol
        {
            get
            {
                return (private_sCol);
            }
            set
            {
                // Null and empty are both stored as "", so the field is never null and switching
                // between them records nothing.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison runs before truncation: with "ABCDEFGHIJ" stored, setting
                // "ABCDEFGHIJKL" stores the same 10 characters yet still records a modification.
                if (value != private_sCol)
                {
                    if (!String.IsNullOrEmpty(value))
                        if (value.Length > 10) value = value.Substring(0, 10);
                    private_sCol = value;
                    AjouteHistoriqueModification("private_sCol");
                }
            }
        }


        /// <summary>
        ///	Accesseur de la donnée 'idWuser'... 
        ///	Responsable de la mise à jour automatique des informations pour chaque modification du champ
        /// </summary>
        public long idWuser
        {
            get
            {
                return (private_idWuser);
            }
            set
            {
                if (value != private_idWuser)
                {
                    private_idWuser = value;
                    AjouteHistoriqueModification("private_idWuser");
                }
            }
        }
    }

    #endregion
}
