/*
 * Third-party record holding name, postal address, company identifiers, contact details, payment
 * mode and one default bank, either built from an invoice data row or created empty.
 */
using System;
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.Compta;

public class BRIDATOEntiteTier
{
    public string? CodeCompte { get; set; }
    public string? Id { get; set; }
    public string? RaisonSociale { get; set; }
    public string? NumeroVoie { get; set; }
    public string? NatureVoie { get; set; }
    public string? Hameau { get; set; }
    public string? Complement { get; set; }
    public string? Postal { get; set; }
    public string? Bureau { get; set; }
    public string? Telephone { get; set; }
    public string? Insee { get; set; }
    public string? Siren { get; set; }
    public string? Siret { get; set; }
    public string? NIC { get; set; }
    public string? CEE { get; set; }
    public string? APE { get; set; }
    public string? Prenom { get; set; }
    public string? Mail { get; set; }
    public string? Iban { get; set; }
    public string? LibelleBqe { get; set; }
    public string? Fax { get; set; }
    public string? Pays { get; set; }
    public string? Reglement { get; set; }
    public string? Titre { get; set; }
    public int BqeCodeDefaut { get; set; }
    public bool BapBaeAutomatique { get; set; }

    public List<BanqueTier>? Banques { get; set; }

    /// <summary>
    /// Maps invoice columns to properties one to one, except Id, which is the text form of
    /// TIER_CODE, and Siret, which is built by joining two columns.
    /// </summary>
    public BRIDATOEntiteTier(DonneesFacture donneesFacture)
    {
        Id = Convert.ToString(donneesFacture.TIER_CODE);
        CodeCompte = donneesFacture.CPT_CODE;
        RaisonSociale = donneesFacture.TIER_RS;
        Prenom = donneesFacture.TIER_PRENOM;
        Titre = donneesFacture.TIER_TITRE;
        Siren = donneesFacture.TIER_SIREN;
        NIC = donneesFacture.TIER_NIC;
        // Interpolation writes a null part as empty text, so SIREN "123456789" with NIC "00012"
        // gives "12345678900012", and a missing NIC leaves only the SIREN.
        Siret = $"{donneesFacture.TIER_SIREN}{donneesFacture.TIER_NIC}";
        APE = donneesFacture.TIER_APE;
        NumeroVoie = donneesFacture.TIER_NUM_VOIE;
        NatureVoie = donneesFacture.TIER_NAT_VOIE;
        Complement = donneesFacture.TIER_CPLT;
        Hameau = donneesFacture.TIER_HAMEAU;
        Postal = donneesFacture.TIER_POSTAL;
        Bureau = donneesFacture.TIER_BUREAU;
        Pays = donneesFacture.TIER_PAYS;
        Telephone = donneesFacture.TIER_TEL;
        Fax = donneesFacture.TIER_FAX;
        Mail = donneesFacture.TIER_ADR_EMAIL;
        Reglement = donneesFacture.TIER_REGL;
        BapBaeAutomatique = donneesFacture.TIER_BAP_BAE_AUTO;
        // Only the row's single bank is copied into the flat Iban, LibelleBqe and BqeCodeDefaut
        // properties; Banques, Insee and CEE are not set here and stay null.
        Iban = donneesFacture.BQE_IBAN;
        LibelleBqe = donneesFacture.BQE_LIB;
        BqeCodeDefaut = donneesFacture.BQE_CODE;
    }

    public BRIDATOEntiteTier()
    {
    }
}
