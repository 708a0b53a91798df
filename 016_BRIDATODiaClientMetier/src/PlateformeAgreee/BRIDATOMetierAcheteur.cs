/*
 * Exposes buyer-side invoice operations: one method fetches an invoice remotely through MetierPIC,
 * and the others read, save, flag or delete local records through TableDocPanierePDP. Both helpers
 * come from the base class, and the connection passed to the constructor goes to that base.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;
using BRIDATO.Log;
using System;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
    public class BRIDATOMetierAcheteur : BRIDATOMetierPlateformeAgreee
    {
        public BRIDATOMetierAcheteur(BRIDATOBddDiaClientCnx cnx): base(cnx)
        {
        }

        public async Task<FactureReponse> RecupererFacture(Guid uuidFacture, Guid uuidAcheteur)
        {
            return await MetierPIC.RecupererFactureParIdGuid(uuidFacture, uuidAcheteur);
        }

        public BRIDATOEnrPaniere_pdp RecupererDocument(Guid uuidFacture)
        {
            return TableDocPanierePDP.RecupererParUuidFacture(uuidFacture);
        }
        public BRIDATOEnrPaniere_pdp RecupererDocument(long documentId, long adresseId)
        {
            return TableDocPanierePDP.RecupererParDocument(documentId, adresseId);
        }
        public BRIDATOEnrPaniere_pdp SauvegarderFacture(BRIDATOEnrPaniere_pdp facture)
        {
            return TableDocPanierePDP.SauvegardeEnregistrement(facture);
        }

        public BRIDATOEnrPaniere_pdp ModifierCodeErreurBRIDATO(string UuidFacturePic, int CodeErreur)
        {
            // The record is scoped to the active address read from the session, so the session
            // must already hold ADR_ID; long.Parse throws if it is missing or not numeric.
            string idAdresseActive = cnxDia.getVariableSession("ADR_ID");
            BRIDATOEnrPaniere_pdp panierePdp = TableDocPanierePDP.RecupererParUUID(UuidFacturePic, long.Parse(idAdresseActive));
            // When no record matches, nothing is flagged and the method returns null.
            if (panierePdp != null)
            {
                panierePdp = TableDocPanierePDP.EnvoyerErreurBRIDATO(CodeErreur, panierePdp);
            }
            return panierePdp;
        }

        public bool SupprimerEnregPanierePDP(string uuidPic, long adrId)
        {
            // Doubling each quote keeps the uuid inside the SQL string literal; a null uuid
            // produces the filter PPDP_UUID_PIC = ''.
            return TableDocPanierePDP.DeleteEnregistrements($"PPDP_UUID_PIC = '{uuidPic?.Replace("'", "''")}' AND ADR_ID = {adrId}");
        }
    }
}
