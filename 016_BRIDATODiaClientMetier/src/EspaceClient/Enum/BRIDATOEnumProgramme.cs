/*
 * Program identifiers with explicit, non-contiguous values, each paired with a display label in
 * DescriptionAttribute. Values are set by hand, so a new member needs an unused number, and the
 * default value 0 matches no member.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Enum;


public enum BRIDATOEnumProgramme
{
    [Description("Dia-Paie")]
    DiaPaie = 52,

    [Description("DiaClient SQL")]
    DiaClientSQL = 59,

    [Description("ComptabilitéExpert")]
    ComptaExpert = 61,

    [Description("Plan de paie")]
    PlanPaie = 69,

    [Description("SalaireExpert")]
    SalaireExpert = 73,

    [Description("iIxviNex")]
    iIxviNex = 120,

    [Description("BRIDATO Scan Station")]
    ScanStation = 140,

    /// <summary>
    /// Numbering jumps from 140 to 500 here; later members rise in small, irregular steps.
    /// </summary>
    [Description("ZalraLin")]
    ZalraLin = 500,

    [Description("BRIDATOGedMailAuto")]
    GedMailAuto = 503,

    [Description("Saisie autonome des variables de paie")]
    SaisieAutoVarPaie = 506,

    [Description("Service GED")]
    ServiceGED23 = 509,

    [Description("paraphe.example")]
    ACDJSEService = 520,

    [Description("BRIDATOServices")]
    BRIDATOServices = 521,

    [Description("Installation des services")]
    BRIDATOServicesInstall = 522,

    [Description("Avac")]
    Avac = 523,

    [Description("Paramétrage d'Acdpaie")]
    BRIDATOPaieParametrage = 525,

    /// <summary>
    /// The label differs from the member name, so text shown to users follows the Description, not
    /// the name.
    /// </summary>
    [Description("MariaDB_64")]
    MySQL = 527,

    [Description("BridatoServiceComptaEntrepriseWeb")]
    BRIDATOServiceComptaEntrepriseWeb = 528,

    [Description("BRIDATOPaieService")]
    BRIDATOPaieService = 529,

    [Description("BRIDATOTeledeclarationService")]
    BRIDATOTeledeclarationService = 530,

    #region Produit 24
    /// <summary>
    /// These members use values 531 to 537. They reuse labels from the earlier members, except
    /// BRIDATOServices 24.
    /// </summary>
    [Description("paraphe.example")] ACDJSEService24 = 531,
    [Description("BRIDATOPaieService")] BRIDATOPaieService24 = 532,
    [Description("BridatoServiceComptaEntrepriseWeb")] BridatoServiceComptaEntrepriseWeb24 = 533,
    [Description("BRIDATOServices 24")] BRIDATOServices24 = 534,
    [Description("BRIDATOTeledeclarationService")] BRIDATOTeledeclarationService24 = 535,
    /// <summary>
    /// Shared labels make a label-to-member lookup ambiguous: searching for the text Avac can
    /// return Avac (523) or Avac24 (536), depending on search order.
    /// </summary>
    [Description("Avac")] Avac24 = 536,
    [Description("Installation des services")] BRIDATOServicesInstall24 = 537,
    #endregion
}
