using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    /// <summary>
    /// Values are banded by hundreds per production area: 0–7 GED/GRC, 100–106 internal management,
    /// 200–208 accounting and 300–301 payroll. The numbers are the ids defined in
    /// SP_EBASE_INDICATEURS_GROUPE_FONCTIONNEL. A value must therefore not be changed or reused, or
    /// stored groups will point at the wrong entry.
    /// </summary>
    public enum BRIDATOEnumIndicateurGroupeFonctionnel
    {
        // -------------------------------------------------
        // Id 03 = Défini dans le graphe SP_EBASE_INDICATEURS_GROUPE_FONCTIONNEL
        // Id 05 = Source de la traduction des libélés .TXT RefProductionGroupe
        // -------------------------------------------------

        [Description("Aucun groupe fonctionnel")]
        Aucun = 0,

        // Groupes fonctionnels GED/GRC
        [Description("Suivi des documents ")]
        SuiviDocuments = 1,

        [Description("Répartitions ")]
        Repartitions = 2,

        [Description("Mouvements Clients ")]
        MouvementsClients = 3,

        [Description("Suivi des évènements")]
        SuiviEvenements = 4,

        [Description("Mes événements")]
        MesEvenements = 5,

        [Description("Mes alarmes")]
        MesAlarmes = 6,

        [Description("Mon agenda")]
        MonAgenda = 7,

        //GestionInterne (Production élargie : Temps + Charges + Obligations + Gestion interne)
        //Rentabilité
        [Description("Charges - Obligations ")]
        ChargesObligations = 100,

        [Description("Saisie des temps ")]
        SaisieTemps = 101,

        [Description("Facturation ")]
        Facturation = 102,

        [Description("Transfert en compta ")]
        TransfertCompta = 103,

        [Description("Mes charges")]
        MesCharges = 104,

        [Description("Mes obligations")]
        MesObligations = 105,

        [Description("Analyse rentabilité")]
        AnalyseRentabilite = 106,

        //Comptabilité (Production élargie : Paniere + Banque + ClotureComptes + Comptabilité)
        //Répartitions
        [Description("Répartitions Fiscales")]
        ComptabiliteRepartitionsFiscales = 200,

        [Description("Répartitions tenue et clôture")]
        ComptabiliteRepartitionsTC = 201,

        [Description("Répartitions par seuils fiscaux")]
        ComptabiliteRepartitionsSF = 202,

        //Alertes
        [Description("Alertes fiscales")]
        ComptabiliteAlertesFiscales = 203,

        [Description("Alertes comptables")]
        ComptabiliteAlertesComptables = 204,

        //Avancement
        [Description("Avancement - Acquisitions")]
        ComptabiliteAvcAcquisitions = 205,

        [Description("Avancement - Revision")]
        ComptabiliteAvcRevision = 206,

        [Description("Avancement - Chiffres clés")]
        ComptabiliteAvcChiffresCles = 207,

        [Description("Avancement - Suivi EDI")]
        ComptabiliteAvcSuiviEDI = 208,

        //GestionPaie
        // Paie groupe 01 : Alerte => Retards envoi + Avancement => Avancement + Anomalie variable
        [Description("Groupe paie 1 ")]
        PaieGroupe1 = 300,

        // Paie groupe 02 : Alerte => Retards envoi + Avancement => Avancement + Clôture
        [Description("Groupe paie 2 ")]
        PaieGroupe2 = 301,
    }
}
