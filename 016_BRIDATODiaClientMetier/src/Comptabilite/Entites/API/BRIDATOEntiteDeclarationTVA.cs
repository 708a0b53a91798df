/*
 * Holds one VAT return period for JSON exchange: its code, month and year, cumulative amounts,
 * status flags and the refund request, and it can be filled from a CerfaTVA record. Three amounts
 * are serialized under names other than their property names. The refund request is stored as one
 * letter in CTVARemb, which JSON skips, while the boolean RemboursementDemande is what gets
 * serialized.
 */
using System;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;

using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;

public class BRIDATOEntiteDeclarationTVA
{
    public int Code { get; set; }
    public int Mois { get; set; }
    public int Annee { get; set; }
    public double HorsTaxe { get; set; }

    [JsonProperty("TvaCollectee")] public double CumulCaTVA { get; set; }

    [JsonProperty("TvaAnterieurementDeduite")] public double TvaAntDed { get; set; }

    [JsonProperty("TvaDeductible")] public double CumulFournisseurTVA { get; set; }

    public double ReportCredit { get; set; }
    public decimal APayer { get; set; }
    public double AReporter { get; set; }
    public string Regime { get; set; } = string.Empty;
    public bool Edite { get; set; }
    public bool Teletransmis { get; set; }
    public bool Comptabilise { get; set; }

    [JsonProperty("RemboursementDemande")]
    public bool RemboursementDemande
    {
        // True only when the stored text, once trimmed, equals "O" in any case; null, empty or any
        // other letter reads as false.
        get => string.Equals(CTVARemb?.Trim(), "O", StringComparison.OrdinalIgnoreCase);
        set => CTVARemb = value ? "O" : "N";
    }

    public bool Groupe { get; set; }
    public int DaaId { get; set; }
    [JsonIgnore] public string CTVARemb { get; set; } = string.Empty;
    public double CumulFournisseurHT { get; set; }

    public BRIDATOEntiteDeclarationTVA()
    {
    }

    /// <summary>
    /// Copies the listed CerfaTVA columns; HorsTaxe, TvaAntDed, ReportCredit, APayer and AReporter
    /// are not set here and keep their defaults.
    /// </summary>
    public BRIDATOEntiteDeclarationTVA(CerfaTVA cerfaTVA)
    {
        Code = cerfaTVA.CT_CODE;
        Annee = cerfaTVA.CT_ANNEE;
        Mois = cerfaTVA.CT_MOIS;
        Edite = cerfaTVA.CT_EDITE;
        Teletransmis = cerfaTVA.CT_TRANSMIS;
        Comptabilise = cerfaTVA.CT_COMPTA;
        Groupe = cerfaTVA.CT_GROUPE;
        CumulFournisseurHT = cerfaTVA.CT_CUM_F_HT;
        CumulFournisseurTVA = cerfaTVA.CT_CUM_F_TVA;
        // Going through the setter stores "O" or "N" in CTVARemb, so a source value such as " o "
        // comes out as "O".
        RemboursementDemande =
            string.Equals(cerfaTVA.CT_REMB?.Trim(), "O", StringComparison.OrdinalIgnoreCase);
        Regime = cerfaTVA.CT_DOS_REG;
        DaaId = cerfaTVA.CT_DAA_ID;
        CumulCaTVA = cerfaTVA.CT_CUM_CA_TVA;
    }
}
