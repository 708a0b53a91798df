/*
 * Shared invoice parameters: a supplier and a buyer, each identified by SIREN, suffix, SIRET,
 * routing code and client UUID, plus the invoice year and number; concrete invoice formats derive
 * from the abstract class.
 */
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOFournisseurAcheteurFacture
    {
        public string Siren { get; set; }
        public string SirenSuffixe { get; set; }
        public string Siret { get; set; }
        public string CodeRoutage { get; set; }
        public Guid UUIDClient { get; set; }
    }

    public abstract class BRIDATOFactureOdParametres
    {
        public BRIDATOFournisseurAcheteurFacture Fournisseur { get; set; }
        public BRIDATOFournisseurAcheteurFacture Acheteur { get; set; }
        public Int16 Millesime { get; set; }
        public string NumeroFacture { get; set; }

    }
}
