using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Maille d'adressage de facturation électronique assignée à un dossier client (acheteur des factures émises).
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ADRESSE_PDP_FOURNISSEUR", false)]
    public class BRIDATOEnrAdresse_pdp_fournisseur : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPF_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        /// <summary>
        /// Mirrors the maille fields of BRIDATOEnrAdresse_pdp, under this table's ADRPDPF_ column
        /// names.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPF_MAILLE_ADRESSAGE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 150)]
        private string private_sMailleAdressage = "";
        /// <summary>
        /// The maille type is an int code kept beside the text. Each setter tracks its own change.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPF_I_TYPE_MAILLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iTypeMailleAdressage = 0;

        public override Type getTypeBRIDATOTable()
        {
            // Pairs this record with BRIDATOTableAdresse_pdp_fournisseur. Both must be renamed
            // together.
            return typeof(BRIDATOTableAdresse_pdp_fournisseur);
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

        public string sMailleAdressage
        {
            get
            {
                return this.private_sMailleAdressage;
            }
            set
            {
                if (value != this.private_sMailleAdressage)
                {
                    this.private_sMailleAdressage = value;
                    this.AjouteHistoriqueModification("private_sMailleAdressage");
                }
            }
        }

        public int iTypeMailleAdressage
        {
            get
            {
                return this.private_iTypeMailleAdressage;
            }
            set
            {
                if (value != this.private_iTypeMailleAdressage)
                {
                    this.private_iTypeMailleAdressage = value;
                    this.AjouteHistoriqueModification("private_iTypeMailleAdressage");
                }
            }
        }
    }
}
