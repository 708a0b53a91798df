using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Factures échangées avec la plateforme agréée et leur document du panier (PANIERE_PDP).
    /// </summary>
    internal class BRIDATOTablePaniere_pdp : BRIDATOTable<BRIDATOEnrPaniere_pdp>
    {
        public BRIDATOTablePaniere_pdp(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePaniere_pdp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPaniere_pdp);
        }

        internal BRIDATOEnrPaniere_pdp RecupererParUuidFacture(Guid uuidFacture)
        {
            // Unlike the other lookups, this one is not limited to a dossier. A UUID present under
            // two dossiers gives the first row read.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(uuidFacture.ToString(), "PPDP_UUID_PIC"));
            return enregistrements.FirstOrDefault();
        }

        internal BRIDATOEnrPaniere_pdp RecupererParUUID(string uuidFacture, long adrId)
        {
            // The string is used as given, not normalised through Guid, so it must match the
            // stored PPDP_UUID_PIC text.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(uuidFacture, "PPDP_UUID_PIC") + " AND ADR_ID=" + adrId.ToString());
            return enregistrements.FirstOrDefault();
        }

        internal BRIDATOEnrPaniere_pdp RecupererParDocument(long pdocId, long adrId)
        {
            // Both the document and the dossier must match. Returns null otherwise.
            SQLSelectEnregistrements("PDOC_ID=" + pdocId.ToString() + " AND ADR_ID=" + adrId.ToString());
            return enregistrements.FirstOrDefault();
        }

        /// <summary>Porte le code d'erreur BRIDATO (0 : résolue) sur la facture et l'enregistre.</summary>
        internal BRIDATOEnrPaniere_pdp EnvoyerErreurBRIDATO(int codeErreur, BRIDATOEnrPaniere_pdp panierePdp)
        {
            // The caller's object is changed in place before the save.
            panierePdp.iStatutCodeBridato = codeErreur;
            return SauvegardeEnregistrement(panierePdp);
        }
    }
}
