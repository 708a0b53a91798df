/*
 * Lists indicators and attaches to each one a display label through
 * System.ComponentModel.Description and a classification through BRIDATOAttributIndicateur. Every
 * member sets Production, which matches the region it sits in: GRC / GED, Gestion Interne or
 * Comptabilité. Module, Seuil and Titre are set only on some members. Attributes have no effect
 * until something reads them through reflection, so the label, production area, module, threshold
 * and title are all found by looking up the member's attributes rather than by its value. Values
 * are given explicitly in three ranges, 1–17, 100–121 and 122–164, so inserting a member does not
 * renumber the others.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum.Seuil;
using System;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    /// <summary>
    /// Within each range the values run consecutively with no gaps. Comptabilité continues straight
    /// after Gestion Interne at 122 instead of opening a new hundred, and 18–99 are not assigned.
    /// </summary>
    public enum BRIDATOEnumIndicateur
    {
        #region GRC / GED
        /// <summary>
        /// The Description text is a label, not a key. Several members below share exactly the same
        /// text, so mapping a label back to a member is ambiguous.
        /// </summary>
        [System.ComponentModel.Description("Panière")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Paniere)]
        DocumentsPaniere = 1,

        /// <summary>
        /// DocumentsASceller and DocumentsASigner both use Module Ged, so Module alone does not
        /// tell these two indicators apart; only the member value (2 or 3) does.
        /// </summary>
        [System.ComponentModel.Description("Envoyé en scellement")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Ged)]
        DocumentsASceller = 2,

        [System.ComponentModel.Description("Envoyé en signature")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Ged)]
        DocumentsASigner = 3,

        /// <summary>
        /// Each of these two members points to its own module, MesAlarmes and Planning, unlike the
        /// Ged pair above.
        /// </summary>
        [System.ComponentModel.Description("Mes alarmes")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.MesAlarmes)]
        AlarmesCollaborateur = 4,

        [System.ComponentModel.Description("Mon agenda")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Planning)]
        AgendaCollaborateur = 5,

        /// <summary>
        /// From here to MouvementsClients, every GRC / GED member writes Module = Aucun explicitly
        /// except EvenementsNonRegles (7).
        /// </summary>
        [System.ComponentModel.Description("Avancement évènements")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        EvenementsAvancement = 6,

        /// <summary>
        /// This member is labelled only Évènements and is the one tied to Module Evenement.
        /// EvenementsNonReglesCollaborateur (9) is the member whose label reads Non réglés.
        /// </summary>
        [System.ComponentModel.Description("Évènements")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Evenement)]
        EvenementsNonRegles = 7,

        [System.ComponentModel.Description("Répartition des évènements")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        EvenementsRepartition = 8,

        /// <summary>
        /// Members 9, 10 and 11 split events by status: not settled, seen and settled. All three
        /// use Module Aucun, and their short labels are not distinctive on their own.
        /// </summary>
        [System.ComponentModel.Description("Non réglés")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        EvenementsNonReglesCollaborateur = 9,

        [System.ComponentModel.Description("Vus")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        EvenementsVusCollaborateur = 10,

        [System.ComponentModel.Description("Réglés")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        EvenementsReglesCollaborateur = 11,

        [System.ComponentModel.Description("Répartition par forme juridique")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        RepartitionParFormeJuridique = 12,

        /// <summary>
        /// RepartitionReglementMontant (13) and RepartitionReglementNombre (14) have identical
        /// Description and attribute values. Only the member name and value distinguish them.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par réglement")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        RepartitionReglementMontant = 13,
        [System.ComponentModel.Description("Répartition des dossiers par réglement")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        RepartitionReglementNombre = 14,
        /// <summary>
        /// Members 15 and 16 follow the same pattern as 13 and 14, with a distinct label and Module
        /// Aucun.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par département")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        RepartitionDepartement = 15,
        [System.ComponentModel.Description("Répartition des dossiers par activité")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        RepartitionActivite = 16,
        /// <summary>
        /// MouvementsClients (17) is the last GRC / GED value. The next region starts at 100.
        /// </summary>
        [System.ComponentModel.Description("Mouvements clients")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GrcGed, Module = BRIDATOEnumProductionModule.Aucun)]
        MouvementsClients = 17,
        #endregion

        #region Gestion Interne
        /// <summary>
        /// Charges (100–102) and Obligations (103–105) follow the same shape: an Avancement member,
        /// then en cours and en retard per collaborator. All three in each group share one Module,
        /// Charge or Obligation.
        /// </summary>
        [System.ComponentModel.Description("Avancement charges")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Charge)]
        ChargesAvancement = 100,

        [System.ComponentModel.Description("Charges en cours")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Charge)]
        ChargesEnCoursCollaborateur = 101,

        [System.ComponentModel.Description("Charges en retard")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Charge)]
        ChargesEnRetardCollaborateur = 102,

        /// <summary>
        /// ObligationsAvancement opens the second group of three, mirroring ChargesAvancement at
        /// 100 with an offset of 3.
        /// </summary>
        [System.ComponentModel.Description("Avancement obligations")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Obligation)]
        ObligationsAvancement = 103,

        [System.ComponentModel.Description("Obligations en cours")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Obligation)]
        ObligationsEnCoursCollaborateur = 104,

        [System.ComponentModel.Description("Obligations en retard")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Obligation)]
        ObligationsEnRetardCollaborateur = 105,

        /// <summary>
        /// Module names do not mirror member names here: TempsNonFactures points to Temps_Adr and
        /// TempsBudget to Synthese. Read the attribute rather than inferring the module from the
        /// name.
        /// </summary>
        [System.ComponentModel.Description("Temps non facturés")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Temps_Adr)]
        TempsNonFactures = 106,

        [System.ComponentModel.Description("Temps/Budgets")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Synthese)]
        TempsBudget = 107,

        /// <summary>
        /// This member is labelled Envoi Clients. Members 108 and 109 use Module Aucun, while
        /// FacturesTransfertCompta (110) is tied to Jv.
        /// </summary>
        [System.ComponentModel.Description("Envoi Clients")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        FacturesAvancementEnvoi = 108,

        [System.ComponentModel.Description("Clients dématérialisés")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        FacturesDematerialisation = 109,

        [System.ComponentModel.Description("Transfert factures comptabilité")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Jv)]
        FacturesTransfertCompta = 110,

        /// <summary>
        /// Of the two Honoraires members, only HonorairesAvancementAlerte (111, labelled
        /// Facturation) uses Module Honoraire. HonorairesAvancementGraphique (112) uses Aucun.
        /// </summary>
        [System.ComponentModel.Description("Facturation")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Honoraire)]
        HonorairesAvancementAlerte = 111,

        [System.ComponentModel.Description("Avancement Facturation")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        HonorairesAvancementGraphique = 112,

        /// <summary>
        /// Members 113–121 form a grid of three measures (CA, Coût de revient, Marge Brute) by
        /// three years (N, N-1, N-2). The value follows 113 + 3 × measure index + year offset. For
        /// example, Marge Brute is index 2 and N-1 is offset 1, giving 113 + 6 + 1 = 120, which is
        /// RentabiliteMargeBruteNMoins1.
        /// </summary>
        [System.ComponentModel.Description("CA/Mission N")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteChiffreAffairesN = 113,

        [System.ComponentModel.Description("CA/Mission N-1")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteChiffreAffairesNMoins1 = 114,

        [System.ComponentModel.Description("CA/Mission N-2")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteChiffreAffairesNMoins2 = 115,

        /// <summary>
        /// Coût de revient is measure index 1, so its N, N-1 and N-2 members take 116, 117 and 118.
        /// </summary>
        [System.ComponentModel.Description("Coût de revient/Mission N")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteCoutRevientN = 116,

        [System.ComponentModel.Description("Coût de revient/Mission N-1")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteCoutRevientNMoins1 = 117,

        [System.ComponentModel.Description("Coût de revient/Mission N-2")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteCoutRevientNMoins2 = 118,

        /// <summary>
        /// Marge Brute is measure index 2, taking 119 to 121. All nine Rentabilite members use
        /// Module Aucun.
        /// </summary>
        [System.ComponentModel.Description("Marge Brute/Mission N")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteMargeBruteN = 119,

        [System.ComponentModel.Description("Marge Brute/Mission N-1")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteMargeBruteNMoins1 = 120,

        /// <summary>
        /// RentabiliteMargeBruteNMoins2 (121) closes Gestion Interne. Panieres takes the very next
        /// value, 122.
        /// </summary>
        [System.ComponentModel.Description("Marge Brute/Mission N-2")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.GestionInterne, Module = BRIDATOEnumProductionModule.Aucun)]
        RentabiliteMargeBruteNMoins2 = 121,
        #endregion

        #region Comptabilité
        // Saisie
        [System.ComponentModel.Description("Panières")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.SaisiePaniere, Seuil = BRIDATOEnumSeuil.PaniereAchatVenteNombreJoursApresDateDepot)]
        Panieres = 122,
        /// <summary>
        /// Panieres (122) and this member are the only ones outside the declaration block 155–164
        /// that set a Seuil. This member sets Seuil and Titre but no Module. From here on, many
        /// Comptabilité members leave Module unset instead of writing Aucun as the other regions
        /// do, so Module keeps whatever value the attribute class gives an unset property.
        /// </summary>
        [System.ComponentModel.Description("Relevés bancaires")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Seuil = BRIDATOEnumSeuil.ReleveBancaireNombreJoursApresDateDepot, Titre = "Relevés bancaires")]
        RelevesBancairesEnAttente = 123,
        /// <summary>
        /// Where Titre is set in this region, it repeats the Description text, as here. Case
        /// differences are an exception, for example in LiasseFiscale.
        /// </summary>
        [System.ComponentModel.Description("Comptes d'attente")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Titre = "Comptes d'attente")]
        ComptesAttentes = 124,
        [System.ComponentModel.Description("Points en suspens")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Titre = "Points en suspens")]
        PointsEnSuspens = 125,
        /// <summary>
        /// PointsEnSuspensRep shares its label with PointsEnSuspens (125) but has no Titre.
        /// QuestionsGuidesDeRevisionRep (128) relates to QuestionsGuidesDeRevision (127) the same
        /// way.
        /// </summary>
        [System.ComponentModel.Description("Points en suspens")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        PointsEnSuspensRep = 126,

        // Révision
        [System.ComponentModel.Description("Questions guides de révision")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Guiderevision, Titre = "Questions guides de révision")]
        QuestionsGuidesDeRevision = 127,
        /// <summary>
        /// Like the other Rep member, this one keeps the Module of its counterpart, Guiderevision,
        /// and drops only the Titre.
        /// </summary>
        [System.ComponentModel.Description("Questions guides de révision")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Guiderevision)]
        QuestionsGuidesDeRevisionRep = 128,
        /// <summary>
        /// Revision and Supervision both use Module Revision and differ only in label and Titre.
        /// </summary>
        [System.ComponentModel.Description("Révision")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision, Titre = "Révision")]
        Revision = 129,
        [System.ComponentModel.Description("Supervision")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision, Titre = "Supervision")]
        Supervision = 130,
        /// <summary>
        /// Members 131–134 pair accounts and cycles with revision (131, 132) and supervision (133,
        /// 134). All four use Module Revision and have no Titre.
        /// </summary>
        [System.ComponentModel.Description("Comptes à réviser")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision)]
        ComptesRevisions = 131,
        [System.ComponentModel.Description("Cycles à réviser")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision)]
        CyclesRevisions = 132,
        [System.ComponentModel.Description("Comptes à superviser")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision)]
        ComptesSupervisions = 133,
        [System.ComponentModel.Description("Cycles à superviser")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Revision)]
        CyclesSupervisions = 134,

        // Comptabilité
        [System.ComponentModel.Description("Saisies journaux")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        SaisiesJournaux = 135,
        /// <summary>
        /// The entry and import members 135–142 set only Production, with no Module, Seuil or
        /// Titre.
        /// </summary>
        [System.ComponentModel.Description("Saisies panière")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        SaisiesPaniere = 136,
        [System.ComponentModel.Description("Saisies ISuite")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        SaisiesISuite = 137,
        [System.ComponentModel.Description("Saisies AVAC")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        SaisiesAVAC = 138,
        [System.ComponentModel.Description("Intégration bancaires")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        IntegrationsBancaires = 139,
        [System.ComponentModel.Description("Imports MEG")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        ImportsMEG = 140,
        /// <summary>
        /// ImportsDiaClient, like its neighbours, is classified by Production alone.
        /// </summary>
        [System.ComponentModel.Description("Imports DiaClient")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        ImportsDiaClient = 141,
        [System.ComponentModel.Description("Autres imports")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        ImportsAutres = 142,
        /// <summary>
        /// Robotisation is labelled and titled Assistant virtuel. The label and the member name
        /// share no words, so search for both when tracing usages.
        /// </summary>
        [System.ComponentModel.Description("Assistant virtuel")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Titre = "Assistant virtuel")]
        Robotisation = 143,
        /// <summary>
        /// Exercice (144) and Resultat (145) set only Production.
        /// </summary>
        [System.ComponentModel.Description("Exercice")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        Exercice = 144,
        [System.ComponentModel.Description("Résultat")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        Resultat = 145,
        /// <summary>
        /// From 147 to 154 several members share one label: three read Répartition fiscale
        /// (147–149), three read Répartition tenue et clôture (150–152) and two read Répartition
        /// par seuil fiscale (153–154). The label therefore cannot identify a member here.
        /// </summary>
        [System.ComponentModel.Description("Répartition")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParNbDossiersFillesMeres = 146,
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParRegimeFiscale = 147,
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParTypeImposition = 148,
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParRegimeTva = 149,
        /// <summary>
        /// RepartitionParDossierEnTenue opens the three members labelled Répartition tenue et
        /// clôture. They are separated only by name and value.
        /// </summary>
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParDossierEnTenue = 150,
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParDossierEnDepenseRecette = 151,
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParMoisDeCloture = 152,
        // Aperçu fiscal
        [System.ComponentModel.Description("Répartition par seuil fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParTrancheDeCaIsTauxReduit = 153,
        /// <summary>
        /// RepartitionParTrancheDeCaCVAE shares its label with
        /// RepartitionParTrancheDeCaIsTauxReduit (153) and sets only Production.
        /// </summary>
        [System.ComponentModel.Description("Répartition par seuil fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite)]
        RepartitionParTrancheDeCaCVAE = 154,
        // Déclaratif
        [System.ComponentModel.Description("TVA")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.GestionTVA, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesTvaNombreJoursApresDateEcheance)]
        TVA = 155,
        /// <summary>
        /// LiasseFiscale is the only declaration member with a Titre. Its Titre (Liasse fiscale)
        /// differs in case from its Description (Liasse Fiscale), so a case-sensitive comparison of
        /// the two strings does not match. Its Module is Plaquette.
        /// </summary>
        [System.ComponentModel.Description("Liasse Fiscale")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Titre = "Liasse fiscale", Module = BRIDATOEnumProductionModule.Plaquette, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesLiasseNombreJoursApresDateEcheance)]
        LiasseFiscale = 156,
        /// <summary>
        /// Every declaration member from TVA (155) to TIC (164) sets its own Seuil value from
        /// BRIDATOEnumSeuil. The Module does not always carry the member's name: IS maps to
        /// AcompteIS rather than GestionIS, and TVA maps to GestionTVA rather than ControleTVA.
        /// </summary>
        [System.ComponentModel.Description("IS")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.AcompteIS, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesISNombreJoursApresDateEcheance)]
        IS = 157,
        [System.ComponentModel.Description("CET")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.CET, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesCETNombreJoursApresDateEcheance)]
        CET = 158,
        [System.ComponentModel.Description("DAS2")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.DAS2, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesDAS2NombreJoursApresDateEcheance)]
        DAS2 = 159,
        [System.ComponentModel.Description("Dividendes")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.Dividende, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesDividendesNombreJoursApresDateEcheance)]
        Dividendes = 160,
        /// <summary>
        /// TS maps to Module TaxeSalaire.
        /// </summary>
        [System.ComponentModel.Description("TS")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.TaxeSalaire, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesTSNombreJoursApresDateEcheance)]
        TS = 161,
        [System.ComponentModel.Description("TGAP")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Module = BRIDATOEnumProductionModule.TGAP, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesTGAPNombreJoursApresDateEcheance)]
        TGAP = 162,
        /// <summary>
        /// TVVI and TIC set a Seuil but no Module, unlike the other eight declaration members.
        /// </summary>
        [System.ComponentModel.Description("TVVI")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesTVVINombreJoursApresDateEcheance)]
        TVVI = 163,
        /// <summary>
        /// TIC (164) is the highest value in the enum. A new member placed after it would take 165
        /// or above.
        /// </summary>
        [System.ComponentModel.Description("TIC")]
        [BRIDATOAttributIndicateur(Production = BRIDATOEnumProduction.Comptabilite, Seuil = BRIDATOEnumSeuil.DeclarationsFiscalesTICNombreJoursApresDateEcheance)]
        TIC = 164, 
        #endregion


    }
}
