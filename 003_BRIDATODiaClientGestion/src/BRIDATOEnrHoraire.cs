using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Table HORAIRE 
    /// </summary>
    [BRIDATOAttributTableBdd("HORAIRE", false)]
    public class BRIDATOEnrHoraire : BRIDATOEnr
        {

        /// <summary>
        /// The schedule header holds only a code and a label; periods and day rows refer to it
        /// through HOR_CODE.
        /// </summary>
        public BRIDATOEnrHoraire() { }

        /// <summary>
        /// Rend le type genérique de la table récupérable à partir d'un enregistrement
        /// </summary>
        /// <returns></returns>
        public override Type getTypeBRIDATOTable()
            {
            // Links the record to BRIDATOTableHoraire.
            return typeof(BRIDATOTableHoraire);
            }

        public override string ToString()
            {
            // Shows the schedule by its code.
            return private_sCode.ToString();
            }

        /// <summary>
        /// HOR_CODE is the key, truncated to 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HOR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 301, 10)]
        private string private_sCode = "";
        /// <summary>
        /// HOR_CODE : 
        /// </summary>
        public string sCode
            {
            get { return private_sCode; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sCode)
                    {
                    if (value != null)
                        {
                        if (value.Length > 10)//Troncature automatique
                            {
                            value = value.Substring(0, 10);
                            }
                        }
                    private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        /// <summary>
        /// The label is cut to 50 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("HOR_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 301, 50)]
        private string private_sLibelle = "";
        /// <summary>
        /// HOR_LIBELLE : 
        /// </summary>
        public string sLibelle
            {
            get { return private_sLibelle; }
            set
                {
                if (value == null)//Non null
                    value = "";

                if (value != this.private_sLibelle)
                    {
                    if (value != null)
                        {
                        if (value.Length > 50)//Troncature automatique
                            {
                            value = value.Substring(0, 50);
                            }
                        }
                    private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                    } // Fin du if qui repére la modification
                } // Fin du setter
            }

        }

    }
