using System;
//--------------------------------------------
// Table PARAM_IMPORT (DOSSIER)
//--------------------------------------------

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PARAM_IMPORT", false, false)]
    public class BRIDATOEnrParam_import : BRIDATO.SQL.BRIDATOEnr
    {
        #region variables
        /// <summary>
        /// Autoincremented key; 0 marks a record that has not been saved, which EntiteToEnr relies
        /// on.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PIM_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTOINCREMENT, true, false, 1, 0)]
        private int    private_iId			= 0;	// PIM : Id
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PIM_CLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 30)]
        private string private_sCle		 	= "";	// PIM : Nom de la clé
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PIM_VALEUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 30)]
        private string private_sValeur 		= "";	// PIM : Valeur du paramètre
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PIM_DATE_IMPORT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 8)]
        private DateTime private_dDateImport = new DateTime();	// PIM : Date d'import du paramètre
        /// <summary>
        /// The database default is 0, the same as the field's starting value.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIM_CODE_IHM", false, "0", true, false, 1, 0)]
        private int private_iLimCodeIhm = 0;	// LIM : 0=Aucun, 1=Addict NG, 2=Interface ancien them, 3=Interface nouveau theme, 4=Interface sur table

        #endregion
        //---------- Constructeur --------------------------
        public BRIDATOEnrParam_import()
            : base()
        {
        }
        //---------- Retourne le type de la table ----------
        public override Type getTypeBRIDATOTable()
        {
            return (typeof(BRIDATOTableParam_import));
        }
        //----------Fonction --------------------------
        public override string ToString()
        {
            // Unsaved records all show "0".
            return private_iId.ToString();
        }

        #region propriétés
        //---------- Saisie du champ PIM_ID : Id ----------
        public int iId
        {
            get { return private_iId; }
            set
            {
                // The change is logged only when the value differs.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
        //---------- Saisie du champ PIM_CLE : Nom de la clé ----------
        public string sCle
        {
            get { return private_sCle; }
            set
            {
                // Null becomes "", so the key name is never null and null on an empty key logs
                // nothing.
                if (value == null) value = "";
                //--------- Ajustement à la longueur du champ dans la table SQL ---------
                if (value != private_sCle)
                {
                    // Always true after the null swap; the cut to 30 matches the PIM_CLE width.
                    if (value != null)
                        if (value.Length > 30)
                            value = value.Substring(0, 30);
                    // The trimmed text is stored, so a 45-character key keeps its first 30
                    // characters.
                    private_sCle = value;
                    AjouteHistoriqueModification("private_sCle");
                }
            }
        }
        //---------- Saisie du champ PIM_VALEUR : Valeur du paramètre ----------
        public string sValeur
        {
            get { return private_sValeur; }
            set
            {
                // Null becomes "", so the value is never null.
                if (value == null) value = "";
                //--------- Ajustement à la longueur du champ dans la table SQL ---------
                if (value != private_sValeur)
                {
                    // Cuts to 30 characters, the PIM_VALEUR width. Longer values lose their tail
                    // without any error.
                    if (value != null)
                        if (value.Length > 30)
                            value = value.Substring(0, 30);
                    private_sValeur = value;
                    AjouteHistoriqueModification("private_sValeur");
                }
            }
        }
        //---------- Saisie du champ PIM_DATE_IMPORT : Date d'import du paramètre ----------
        public DateTime dDateImport
        {
            get { return private_dDateImport; }
            set
            {
                // DateTime compares ticks only, so a change of Kind alone is not stored or logged.
                if (value != private_dDateImport)
                {
                    private_dDateImport = value;
                    AjouteHistoriqueModification("private_dDateImport");
                }
            }
        }
        //---------- Saisie du champ LIM_CODE_IHM : 0=Aucun, 1=Addict NG, 2=Interface ancien them, 3=Interface nouveau theme, 4=Interface sur table ----------
        public int iLimCodeIhm
        {
            get { return private_iLimCodeIhm; }
            set
            {
                // The code is stored as given; nothing here limits it to 0 to 4.
                if (value != private_iLimCodeIhm)
                {
                    private_iLimCodeIhm = value;
                    AjouteHistoriqueModification("private_iLimCodeIhm");
                }
            }
        }
        #endregion

    }
}
