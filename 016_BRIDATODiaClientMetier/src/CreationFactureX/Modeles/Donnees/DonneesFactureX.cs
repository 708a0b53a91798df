using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees
{
    /// <summary>
    /// Données d'une facture de DiaClient rassemblées par le collecteur pour le calcul Factur-X :
    /// enregistrements sources, codes pays, mentions, ventilation de la TVA et montants retenus.
    /// </summary>
    public class DonneesFactureX
    {
        public BRIDATOEnrFacture Facture { get; set; }

        public BRIDATOEnrLignfact[] Lignes { get; set; }

        public BRIDATOEnrSociete Cabinet { get; set; }

        public BRIDATOEnrAdresse Dossier { get; set; }

        /// <summary>Dossier facturé : le dossier de facturation référencé, à défaut le dossier.</summary>
        public BRIDATOEnrAdresse DossierFacturation { get; set; }

        public string CodePaysCabinet { get; set; }

        public string CodePaysFacturation { get; set; }

        /// <summary>Adresse de livraison lue sur la facture ; null sans adresse de livraison.</summary>
        public AdresseLivraisonFactureX AdresseLivraison { get; set; }

        public string CodePaysLivraison { get; set; }

        /// <summary>Type du mode de règlement de la facture (0 sans règlement).</summary>
        public int TypeReglement { get; set; }

        public string IbanCabinet { get; set; }

        public string MailleAdressage { get; set; }

        public string MentionEscompte { get; set; }

        public string MentionPenalites { get; set; }

        public string MentionIndemnite { get; set; }

        /// <summary>Facture d'origine d'un avoir ; null sinon.</summary>
        public BRIDATOEnrFacture FactureInitiale { get; set; }

        public bool EnvoiElectroniqueActif { get; set; }

        public List<VentilationTvaFactureX> Ventilation { get; set; }

        /// <summary>Taux en vigueur (en pourcentage) retenu pour chaque ligne, par identifiant de ligne.</summary>
        public Dictionary<long, decimal> TauxEnVigueurLignes { get; set; }

        public decimal MontantHt { get; set; }

        public decimal MontantTva { get; set; }

        public decimal MontantTtc { get; set; }

        public string LibelleCabinet { get; set; }

        public string LibelleClient { get; set; }

        public string LibelleFacture { get; set; }
    }

    /// <summary>
    /// Un groupe de la ventilation de la TVA d'une facture : taux (en pourcentage), base et TVA arrondies.
    /// </summary>
    public class VentilationTvaFactureX
    {
        public decimal Taux { get; set; }

        public decimal BaseHt { get; set; }

        public decimal MontantTva { get; set; }
    }

    /// <summary>
    /// Adresse de livraison d'une facture, lue du JSON mémorisé sur la facture.
    /// </summary>
    public class AdresseLivraisonFactureX
    {
        public string Nom { get; set; }

        public string Ligne1 { get; set; }

        public string Ligne2 { get; set; }

        public string Ligne3 { get; set; }

        public string CodePostal { get; set; }

        public string Ville { get; set; }

        public string Pays { get; set; }
    }
}
