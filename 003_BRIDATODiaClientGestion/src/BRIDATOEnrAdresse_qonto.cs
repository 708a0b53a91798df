using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enregistrement (ouverture de compte) Qonto d'un dossier : identifiant et statut côté Qonto.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ADRESSE_QONTO", false)]
    public class BRIDATOEnrAdresse_qonto : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRQONTO_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        /// <summary>
        /// The identifier is kept as text, whatever form Qonto gives it.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRQONTO_ID_ENREGISTREMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 100)]
        private string private_sIdEnregistrement = "";
        /// <summary>
        /// Status is raw text. The setter logs a change whenever the text differs, including by
        /// case.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRQONTO_STATUT_ENREGISTREMENT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sStatutEnregistrement = "";

        public override Type getTypeBRIDATOTable()
        {
            // Pairs this record with BRIDATOTableAdresse_qonto. Both must be renamed together.
            return typeof(BRIDATOTableAdresse_qonto);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // Logs the private field name, so this string must follow any rename of the
                    // field.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idAdr
        {
            get
            {
                return this.private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public string sIdEnregistrement
        {
            get
            {
                return this.private_sIdEnregistrement;
            }
            set
            {
                if (value != this.private_sIdEnregistrement)
                {
                    this.private_sIdEnregistrement = value;
                    this.AjouteHistoriqueModification("private_sIdEnregistrement");
                }
            }
        }

        public string sStatutEnregistrement
        {
            get
            {
                return this.private_sStatutEnregistrement;
            }
            set
            {
                if (value != this.private_sStatutEnregistrement)
                {
                    this.private_sStatutEnregistrement = value;
                    this.AjouteHistoriqueModification("private_sStatutEnregistrement");
                }
            }
        }
    }
}
