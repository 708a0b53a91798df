using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Nombre de factures passées par la plateforme agréée pour un dossier et un mois.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ADRESSE_PDP_CONSOMMATION", false)]
    public class BRIDATOEnrAdresse_pdp_consommation : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPC_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        /// <summary>
        /// Year and month are separate ints starting at 0. The setters accept any value, so range
        /// checks belong to the caller.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPC_I_ANNEE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iAnnee = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPC_I_MOIS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iMois = 0;
        /// <summary>
        /// Setting the same count again leaves the modification history unchanged.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPC_I_NOMBRE_FACTURES", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iNombreFactures = 0;

        /// <summary>
        /// Pairs this record with BRIDATOTableAdresse_pdp_consommation. Both must be renamed
        /// together.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAdresse_pdp_consommation);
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

        public int iAnnee
        {
            get
            {
                return this.private_iAnnee;
            }
            set
            {
                if (value != this.private_iAnnee)
                {
                    this.private_iAnnee = value;
                    this.AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        public int iMois
        {
            get
            {
                return this.private_iMois;
            }
            set
            {
                if (value != this.private_iMois)
                {
                    this.private_iMois = value;
                    this.AjouteHistoriqueModification("private_iMois");
                }
            }
        }

        public int iNombreFactures
        {
            get
            {
                return this.private_iNombreFactures;
            }
            set
            {
                if (value != this.private_iNombreFactures)
                {
                    this.private_iNombreFactures = value;
                    this.AjouteHistoriqueModification("private_iNombreFactures");
                }
            }
        }
    }
}
