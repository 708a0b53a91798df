using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Classe BRIDATOEnr.
    /// </summary>
    [BRIDATOAttributTableBdd("INFOS_FENETRE", false, false)]
    public class BRIDATOEnrInfos_fenetre : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Constructeur d'enregistrement non chargé.
        /// </summary>
        public BRIDATOEnrInfos_fenetre() : base()
        { }

        /// <summary>
        /// Renvoie le type BRIDATOTable.
        /// </summary>
        /// <returns>Le type BRIDATOTable</returns>
        public override Type getTypeBRIDATOTable()
        {
            // Ties this record to its table class, which must handle INFOS_FENETRE.
            return typeof(BRIDATOTableInfos_fenetre);
        }

        /// <summary>
        /// Surcharge du ToString pour avoir la clé primaire.
        /// </summary>
        /// <returns>La chaîne de caractère.</returns>
        public override string ToString()
        {
            // Only the key is shown; records with equal iId print the same.
            return $"{iId}";
        }

        #region Variables

        /// <summary>Instancie un nouveau champ iId de type Int32.</summary>
        [BRIDATOAttributRubriqueBdd("IF_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false)]
        private Int32 private_iId;

        /// <summary>Instancie un nouveau champ sFenetre de type String.</summary>
        [BRIDATOAttributRubriqueBdd("IF_FENETRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 16)]
        private String private_sFenetre = "";

        /// <summary>Instancie un nouveau champ sInfo de type String.</summary>
        [BRIDATOAttributRubriqueBdd("IF_INFO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 255)]
        private String private_sInfo = "";

        /// <summary>Instancie un nouveau champ sInfoSup de type String.</summary>
        [BRIDATOAttributRubriqueBdd("IF_INFO_SUP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Null, true, false, 1, 0)]
        private String private_sInfoSup = "";
    

        #endregion
    
        #region Accesseurs
        /// <summary>
        /// IF_CODE : clé primaire de la table.
        /// </summary>
        public Int32 iId
        {
            get
            {
                return private_iId;
            }

            set
            {
                // The same value again adds no history entry.
                if (value != private_iId)
                {
                    private_iId = value;

                    // The history key is the private field's name as text; it must follow any
                    // rename of the field.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// IF_FENETRE : fenêtre concernée.
        /// </summary>
        public String sFenetre
        {
            get
            {
                return private_sFenetre;
            }

            set
            {
                // Null becomes "", so the window name is never null and null and "" are the same
                // value.
                if (string.IsNullOrEmpty(value))
                    value = "";

                // Compared before trimming, so a longer string whose first 16 chars equal the
                // stored value still adds a history entry.
                if (value != private_sFenetre)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 16 chars, the IF_FENETRE column length; "ABCDEFGHIJKLMNOPQ" is stored as
                        // "ABCDEFGHIJKLMNOP".
                        if (value.Length > 16)
                            value = value.Substring(0, 16);
                    }

                    private_sFenetre = value;

                    AjouteHistoriqueModification("private_sFenetre");
                }
            }
        }

        /// <summary>
        /// IF_INFO : information de la fenêtre.
        /// </summary>
        public String sInfo
        {
            get
            {
                return private_sInfo;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sInfo)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // 255 chars, the IF_INFO column length; the rest is dropped with no error.
                        if (value.Length > 255)
                            value = value.Substring(0, 255);
                    }

                    private_sInfo = value;

                    AjouteHistoriqueModification("private_sInfo");
                }
            }
        }

        /// <summary>
        /// IF_INFO_SUP : information supplémentaire de la fenêtre.
        /// </summary>
        public String sInfoSup
        {
            get
            {
                return private_sInfoSup;
            }

            set
            {
                // Same null handling as the other strings: stored and returned as "".
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sInfoSup)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > Int32.MaxValue)
                            value = value.Substring(0, Int32.MaxValue - 1);
                    }

                    private_sInfoSup = value;

                    AjouteHistoriqueModification("private_sInfoSup");
                }
            }
        }
        #endregion
    }
}
