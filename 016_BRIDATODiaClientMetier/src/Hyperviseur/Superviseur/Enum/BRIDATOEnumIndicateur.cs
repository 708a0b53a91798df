/*
 * Defines one enum of indicator identifiers. Each member is pinned to an explicit integer and
 * carries two attributes: a System.ComponentModel.Description holding French display text, and a
 * BRIDATOAttributIndicateur that sets Production, GroupeFonctionnel, optionally GroupeVisuel and
 * Module, and the Alerte, Graphique and Notification flags. Values fall in three blocks, 1 to 17,
 * 100 to 121 and 122 to 162, whose Production is GedGrc, GestionInterne and Comptabilite in turn.
 * Each member's GroupeFonctionnel matches the inner region around it, so the regions and the
 * attributes agree. The enum holds no logic; all classification lives in these attributes.
 */
namespace BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum
{
    /// <summary>
    /// No member is numbered 0, so default(BRIDATOEnumIndicateur) and any uninitialised field hold
    /// a value that matches no named member and carries no attributes. The numbers 18 to 99 are
    /// also unused. Because every value is written out, moving lines changes nothing, but
    /// renumbering changes the integer that any stored or compared value maps to. Description texts
    /// are not unique, since several pairs and triples share one text, so a lookup by display text
    /// cannot recover a single member.
    /// </summary>
    public enum BRIDATOEnumIndicateur
    {
        #region GED-GRC

        #region SuiviDocuments

        /// <summary>
        /// First GedGrc member, in group SuiviDocuments with Module Paniere and no GroupeVisuel;
        /// Alerte and Graphique are set and Notification is not. Its text differs from Panieres
        /// (122) only by the plural. The two sit under different Production values and modules,
        /// with SaisiePaniere on the other one.
        /// </summary>
        [System.ComponentModel.Description("Panière")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviDocuments, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Paniere, Alerte = true, Graphique = true, Notification = false)]
        DocumentsPaniere = 1,

        /// <summary>
        /// Shares GroupeVisuel SignatureScellement and Module Ged with DocumentsASigner, and these
        /// two are the only members with that visual group. Grouping by GroupeVisuel therefore puts
        /// them together, while each keeps its own description.
        /// </summary>
        [System.ComponentModel.Description("Envoyé en scellement")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviDocuments, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.SignatureScellement, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Ged, Alerte = true, Graphique = true, Notification = false)]
        DocumentsASceller = 2,

        /// <summary>
        /// Same attribute values as DocumentsASceller; only the name, number and description
        /// differ. A change to one of the two attribute lines leaves the SignatureScellement pair
        /// out of step unless the other gets the same change.
        /// </summary>
        [System.ComponentModel.Description("Envoyé en signature")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviDocuments, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.SignatureScellement, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Ged, Alerte = true, Graphique = true, Notification = false)]
        DocumentsASigner = 3,

        #endregion SuiviDocuments

        #region MesAlarmes

        /// <summary>
        /// First of the Notification-only members: Alerte and Graphique are both false. Every
        /// member with Notification set has a name ending in Collaborateur and has both other flags
        /// cleared. A new notification member matches the existing ones by following that layout.
        /// </summary>
        [System.ComponentModel.Description("Mes alarmes")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MesAlarmes, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.MesAlarmes, Alerte = false, Graphique = false, Notification = true)]
        AlarmesCollaborateur = 4,

        #endregion MesAlarmes

        #region MonAgenda

        /// <summary>
        /// Notification-only like AlarmesCollaborateur, and the sole member of group MonAgenda,
        /// with Module Planning; its text reuses the region name.
        /// </summary>
        [System.ComponentModel.Description("Mon agenda")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MonAgenda, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Planning, Alerte = false, Graphique = false, Notification = true)]
        AgendaCollaborateur = 5,

        #endregion MonAgenda

        #region SuiviEvenements

        /// <summary>
        /// Graphique-only with Module Aucun. Of the three SuiviEvenements members, only
        /// EvenementsNonRegles (7) names a module other than Aucun and sets Alerte.
        /// </summary>
        [System.ComponentModel.Description("Avancement évènements")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        EvenementsAvancement = 6,

        /// <summary>
        /// Its display text is the bare group word and does not echo the name.
        /// EvenementsNonReglesCollaborateur (9), under MesEvenements, carries Notification instead
        /// of Alerte and Graphique.
        /// </summary>
        [System.ComponentModel.Description("Évènements")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Evenement, Alerte = true, Graphique = true, Notification = false)]
        EvenementsNonRegles = 7,

        /// <summary>
        /// Graphique-only with Module Aucun. Together with EvenementsAvancement, it gives the
        /// SuiviEvenements group two chart members that raise no Alerte.
        /// </summary>
        [System.ComponentModel.Description("Répartition des évènements")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SuiviEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        EvenementsRepartition = 8,

        #endregion SuiviEvenements

        #region MesEvenements

        /// <summary>
        /// The three MesEvenements members (9, 10, 11) have identical attributes: Production
        /// GedGrc, Module Aucun and Notification only. They differ just in name, number and
        /// description, so code telling them apart must use the enum value, not the attribute.
        /// </summary>
        [System.ComponentModel.Description("Non réglés")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MesEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = false, Notification = true)]
        EvenementsNonReglesCollaborateur = 9,

        /// <summary>
        /// Same attribute values as 9 and 11. Its one-word description carries no group name; the
        /// group comes from GroupeFonctionnel MesEvenements.
        /// </summary>
        [System.ComponentModel.Description("Vus")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MesEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = false, Notification = true)]
        EvenementsVusCollaborateur = 10,

        /// <summary>
        /// Last MesEvenements member. Numbering continues at 12 with the Repartitions group, so the
        /// GedGrc block stays contiguous from 1 to 17.
        /// </summary>
        [System.ComponentModel.Description("Réglés")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MesEvenements, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = false, Notification = true)]
        EvenementsReglesCollaborateur = 11,

        #endregion MesEvenements

        #region Repartitions

        /// <summary>
        /// The five Repartitions members (12 to 16) are all Graphique-only with Module Aucun and no
        /// GroupeVisuel, so their GroupeFonctionnel alone links them.
        /// </summary>
        [System.ComponentModel.Description("Répartition par forme juridique")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Repartitions, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParFormeJuridique = 12,

        /// <summary>
        /// RepartitionReglementMontant and RepartitionReglementNombre carry the same description
        /// text and identical attributes. Only their names, ending in Montant and Nombre, and the
        /// numbers 13 and 14 distinguish them.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par réglement")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Repartitions, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RepartitionReglementMontant = 13,

        /// <summary>
        /// Twin of 13, with the same description and the same attributes. A lookup from the
        /// description text back to a member would hit both, and which one it returns depends on
        /// the lookup, not on anything here.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par réglement")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Repartitions, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RepartitionReglementNombre = 14,

        /// <summary>
        /// Graphique-only Repartitions member with its own description; its attribute values match
        /// 12, 13, 14 and 16 exactly.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par département")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Repartitions, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RepartitionDepartement = 15,

        /// <summary>
        /// Last Repartitions member, number 16; its attributes are identical to the four before it.
        /// </summary>
        [System.ComponentModel.Description("Répartition des dossiers par activité")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Repartitions, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RepartitionActivite = 16,

        #endregion Repartitions

        #region MouvementsClients

        /// <summary>
        /// Sole member of MouvementsClients and the last GedGrc value (17). The next value,
        /// ChargesAvancement, jumps to 100, leaving 18 to 99 free, so a new GedGrc member can take
        /// 18 without colliding.
        /// </summary>
        [System.ComponentModel.Description("Mouvements clients")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GedGrc, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.MouvementsClients, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        MouvementsClients = 17,

        #endregion MouvementsClients

        #endregion GED-GRC

        #region GestionInterne

        #region ChargesObligations

        /// <summary>
        /// Opens the GestionInterne block at 100, with Alerte and Graphique set and Module Charge.
        /// The two members after it (101, 102) keep Module Charge but are Notification-only
        /// Collaborateur entries.
        /// </summary>
        [System.ComponentModel.Description("Avancement charges")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Charge, Alerte = true, Graphique = true, Notification = false)]
        ChargesAvancement = 100,

        /// <summary>
        /// Charge module like 100 and 102, Notification-only. 101 and 102 differ only in name,
        /// number and description.
        /// </summary>
        [System.ComponentModel.Description("Charges en cours")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Charge, Alerte = false, Graphique = false, Notification = true)]
        ChargesEnCoursCollaborateur = 101,

        /// <summary>
        /// Identical attributes to ChargesEnCoursCollaborateur (101); the EnCours and EnRetard
        /// distinction lives in the name and description alone.
        /// </summary>
        [System.ComponentModel.Description("Charges en retard")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Charge, Alerte = false, Graphique = false, Notification = true)]
        ChargesEnRetardCollaborateur = 102,

        /// <summary>
        /// Mirrors ChargesAvancement (100) for Module Obligation: Alerte and Graphique set,
        /// Notification cleared. Members 103 to 105 repeat the 100 to 102 layout, with only the
        /// module and texts changed.
        /// </summary>
        [System.ComponentModel.Description("Avancement obligations")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Obligation, Alerte = true, Graphique = true, Notification = false)]
        ObligationsAvancement = 103,

        /// <summary>
        /// Notification-only under Module Obligation, the counterpart of 101. A flag change on the
        /// charge members leaves the two trios misaligned unless it is repeated here.
        /// </summary>
        [System.ComponentModel.Description("Obligations en cours")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Obligation, Alerte = false, Graphique = false, Notification = true)]
        ObligationsEnCoursCollaborateur = 104,

        /// <summary>
        /// Same attributes as 104; last ChargesObligations member.
        /// </summary>
        [System.ComponentModel.Description("Obligations en retard")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ChargesObligations, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Obligation, Alerte = false, Graphique = false, Notification = true)]
        ObligationsEnRetardCollaborateur = 105,

        #endregion ChargesObligations

        #region SaisieTemps

        /// <summary>
        /// Module Temps_Adr, used by no other member here; Alerte and Graphique are both set.
        /// </summary>
        [System.ComponentModel.Description("Temps non facturés")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SaisieTemps, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Temps_Adr, Alerte = true, Graphique = true, Notification = false)]
        TempsNonFactures = 106,

        /// <summary>
        /// The SaisieTemps pair use different modules, Temps_Adr and Synthese, although they share
        /// Production, group and flags. Synthese appears only on this member.
        /// </summary>
        [System.ComponentModel.Description("Temps/Budgets")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.SaisieTemps, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Synthese, Alerte = true, Graphique = true, Notification = false)]
        TempsBudget = 107,

        #endregion SaisieTemps

        #region Facturation

        /// <summary>
        /// First of the Facturation members; Graphique-only with Module Aucun, like
        /// FacturesDematerialisation after it.
        /// </summary>
        [System.ComponentModel.Description("Envoi Clients")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Facturation, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        FacturesAvancementEnvoi = 108,

        /// <summary>
        /// Graphique-only with Module Aucun; one of three Facturation members (108, 109, 112) that
        /// raise no Alerte.
        /// </summary>
        [System.ComponentModel.Description("Clients dématérialisés")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Facturation, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        FacturesDematerialisation = 109,

        /// <summary>
        /// Module Jv, used only here. Alerte and Graphique are both set, like the other
        /// module-bearing GestionInterne members, apart from 111 and the Notification ones.
        /// </summary>
        [System.ComponentModel.Description("Transfert factures comptabilité")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Facturation, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Jv, Alerte = true, Graphique = true, Notification = false)]
        FacturesTransfertCompta = 110,

        /// <summary>
        /// Alerte-only with Module Honoraire: Graphique is false. Its partner
        /// HonorairesAvancementGraphique (112) is the reverse, Graphique-only with Module Aucun.
        /// The name suffixes Alerte and Graphique match the flag each member sets, and the two
        /// members have different descriptions.
        /// </summary>
        [System.ComponentModel.Description("Facturation")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Facturation, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Honoraire, Alerte = true, Graphique = false, Notification = false)]
        HonorairesAvancementAlerte = 111,

        /// <summary>
        /// Graphique-only partner of 111. It uses Module Aucun instead of Honoraire, so a module
        /// filter on Honoraire finds 111 but not this member.
        /// </summary>
        [System.ComponentModel.Description("Avancement Facturation")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.Facturation, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        HonorairesAvancementGraphique = 112,

        #endregion Facturation

        #region AnalyseRentabilite

        /// <summary>
        /// The nine AnalyseRentabilite members (113 to 121) come in three GroupeVisuel sets of
        /// three. Each set is ordered N, N-1, N-2 by both name suffix and number, and all nine are
        /// Graphique-only with Module Aucun.
        /// </summary>
        [System.ComponentModel.Description("CA/Mission N")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteChiffreAffaires, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteChiffreAffairesN = 113,

        /// <summary>
        /// Second of the RentabiliteChiffreAffaires set; the NMoins1 suffix in the name corresponds
        /// to N-1 in the description.
        /// </summary>
        [System.ComponentModel.Description("CA/Mission N-1")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteChiffreAffaires, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteChiffreAffairesNMoins1 = 114,

        /// <summary>
        /// Closes the RentabiliteChiffreAffaires set. Numbers step by one through each year
        /// sequence, so across all nine members (value minus 113) mod 3 gives 0, 1 or 2 for N, N-1
        /// and N-2. For example, 118 - 113 = 5 and 5 mod 3 = 2, which is the N-2 cost member.
        /// </summary>
        [System.ComponentModel.Description("CA/Mission N-2")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteChiffreAffaires, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteChiffreAffairesNMoins2 = 115,

        /// <summary>
        /// Starts the RentabiliteCoutRevient set; its GroupeVisuel is shared with 117 and 118.
        /// </summary>
        [System.ComponentModel.Description("Coût de revient/Mission N")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteCoutRevient, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteCoutRevientN = 116,

        /// <summary>
        /// Middle of the RentabiliteCoutRevient set, with the same attributes as 116 and 118.
        /// </summary>
        [System.ComponentModel.Description("Coût de revient/Mission N-1")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteCoutRevient, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteCoutRevientNMoins1 = 117,

        /// <summary>
        /// Last of the cost set. Integer division (118 - 113) / 3 = 1 places it in the second set
        /// of three, counting from zero.
        /// </summary>
        [System.ComponentModel.Description("Coût de revient/Mission N-2")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteCoutRevient, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteCoutRevientNMoins2 = 118,

        /// <summary>
        /// Starts the RentabiliteMargeBrute set: (119 - 113) / 3 = 2 gives the third set, and (119
        /// - 113) mod 3 = 0 gives year N.
        /// </summary>
        [System.ComponentModel.Description("Marge Brute/Mission N")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteMargeBrute, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteMargeBruteN = 119,

        /// <summary>
        /// Middle of the RentabiliteMargeBrute set; its attributes are otherwise identical to 119
        /// and 121.
        /// </summary>
        [System.ComponentModel.Description("Marge Brute/Mission N-1")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteMargeBrute, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteMargeBruteNMoins1 = 120,

        /// <summary>
        /// Lists Module before GroupeVisuel, unlike its siblings. Named attribute arguments may
        /// appear in any order in C#, so the result matches 119 and 120 apart from name, number and
        /// description.
        /// </summary>
        [System.ComponentModel.Description("Marge Brute/Mission N-2")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.GestionInterne, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.AnalyseRentabilite, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Aucun, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.RentabiliteMargeBrute, Alerte = false, Graphique = true, Notification = false)]
        RentabiliteMargeBruteNMoins2 = 121,

        #endregion AnalyseRentabilite

        #endregion GestionInterne

        #region Comptabilite

        #region ComptabiliteAlertesComptables

        /// <summary>
        /// Opens the Comptabilite block at 122, directly after 121 with no gap. Module
        /// SaisiePaniere and GroupeVisuel AlertesComptaPaniere are each used by this member alone.
        /// Module is written last here, which named arguments allow.
        /// </summary>
        [System.ComponentModel.Description("Panières")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesComptables, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaPaniere, Alerte = true, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.SaisiePaniere)]
        Panieres = 122,

        /// <summary>
        /// Sets neither GroupeVisuel nor Module, so both take whatever default the attribute type
        /// gives; Alerte and Graphique are set.
        /// </summary>
        [System.ComponentModel.Description("Relevés bancaires")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesComptables, Alerte = true, Graphique = true, Notification = false)]
        RelevesBancairesEnAttente = 123,

        /// <summary>
        /// GroupeVisuel AlerteComptaCompte is used by this member alone, and no Module is given;
        /// its flags match RelevesBancairesEnAttente (123).
        /// </summary>
        [System.ComponentModel.Description("Comptes d'attentes")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesComptables, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlerteComptaCompte, Alerte = true, Graphique = true, Notification = false)]
        ComptesAttentes = 124,

        #endregion ComptabiliteAlertesComptables

        #region ComptabiliteAvcRevision

        /// <summary>
        /// PointsEnSuspens and PointsEnSuspensRep share the description, GroupeVisuel
        /// AlertesComptaPtsSuspens and the absent Module. The only attribute difference is Alerte,
        /// true here and false on the Rep member, so both have Graphique set but only this one has
        /// Alerte.
        /// </summary>
        [System.ComponentModel.Description("Points en suspens")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaPtsSuspens, Alerte = true, Graphique = true, Notification = false)]
        PointsEnSuspens = 125,

        /// <summary>
        /// Rep twin of 125, with identical text and Alerte cleared. The same Rep pattern recurs at
        /// 127 and 128.
        /// </summary>
        [System.ComponentModel.Description("Points en suspens")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaPtsSuspens, Alerte = false, Graphique = true, Notification = false)]
        PointsEnSuspensRep = 126,

        /// <summary>
        /// Module Guiderevision with GroupeVisuel AlertesComptaQuestionsGDR; Alerte and Graphique
        /// are set. Its Rep twin 128 keeps the module and visual group but clears Alerte.
        /// </summary>
        [System.ComponentModel.Description("Questions guides de révision")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaQuestionsGDR, Alerte = true, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Guiderevision)]
        QuestionsGuidesDeRevision = 127,

        /// <summary>
        /// Same description and module as 127, with Alerte false. Unlike PointsEnSuspensRep, this
        /// Rep member does carry a Module, so a module filter treats the two Rep members
        /// differently.
        /// </summary>
        [System.ComponentModel.Description("Questions guides de révision")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaQuestionsGDR, Alerte = false, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Guiderevision)]
        QuestionsGuidesDeRevisionRep = 128,

        /// <summary>
        /// Alerte-only member with Module Revision and no GroupeVisuel. Revision and Supervision
        /// (129, 130) hold the alert side, while 131 to 134 share the Revision module but are
        /// Graphique-only.
        /// </summary>
        [System.ComponentModel.Description("Révision")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision)]
        Revision = 129,

        /// <summary>
        /// Identical attributes to Revision (129), with the same module, flags and absent
        /// GroupeVisuel; only name, number and description tell them apart.
        /// </summary>
        [System.ComponentModel.Description("Supervision")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision)]
        Supervision = 130,

        /// <summary>
        /// Graphique-only, Module Revision, with GroupeVisuel AlertesComptaRevision shared with
        /// CyclesRevisions. The Comptes and Cycles pair is repeated at 133 and 134 under a
        /// different visual group.
        /// </summary>
        [System.ComponentModel.Description("Comptes à réviser")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = false, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaRevision)]
        ComptesRevisions = 131,

        /// <summary>
        /// Pairs with 131 in AlertesComptaRevision; the attribute values are identical.
        /// </summary>
        [System.ComponentModel.Description("Cycles à réviser")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = false, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaRevision)]
        CyclesRevisions = 132,

        /// <summary>
        /// First of the supervision pair, with GroupeVisuel AlertesComptaSupervision. Module stays
        /// Revision, as on the revision pair, so a filter on Module cannot separate revision from
        /// supervision members, while GroupeVisuel can.
        /// </summary>
        [System.ComponentModel.Description("Comptes à superviser")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = false, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaSupervision)]
        ComptesSupervisions = 133,

        /// <summary>
        /// Closes ComptabiliteAvcRevision; same attributes as ComptesSupervisions (133).
        /// </summary>
        [System.ComponentModel.Description("Cycles à superviser")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcRevision, Alerte = false, Graphique = true, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Revision, GroupeVisuel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeVisuel.AlertesComptaSupervision)]
        CyclesSupervisions = 134,

        #endregion ComptabiliteAvcRevision

        #region ComptabiliteAvcAcquisitions

        /// <summary>
        /// Opens ComptabiliteAvcAcquisitions. None of Alerte, Graphique or Notification is true
        /// here, and neither Module nor GroupeVisuel is set. Nine of the ten members in this group
        /// (135 to 144) share that layout.
        /// </summary>
        [System.ComponentModel.Description("Saisies journaux")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        SaisiesJournaux = 135,

        /// <summary>
        /// The one member of ComptabiliteAvcAcquisitions with a flag set: Alerte is true. It has no
        /// Module, unlike Panieres (122), whose Module is SaisiePaniere despite a near-identical
        /// name and text.
        /// </summary>
        [System.ComponentModel.Description("Saisies panière")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = true, Graphique = false, Notification = false)]
        SaisiesPaniere = 136,

        /// <summary>
        /// All flags false, no Module or GroupeVisuel; same layout as 135.
        /// </summary>
        [System.ComponentModel.Description("Saisies ISuite")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        SaisiesISuite = 137,

        /// <summary>
        /// All flags false; attributes identical to 135 and 137.
        /// </summary>
        [System.ComponentModel.Description("Saisies AVAC")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        SaisiesAVAC = 138,

        /// <summary>
        /// All flags false; same attributes as the other acquisition entries, except 136.
        /// </summary>
        [System.ComponentModel.Description("Intégration bancaires")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        IntegrationsBancaires = 139,

        /// <summary>
        /// All flags false; same attributes as 135.
        /// </summary>
        [System.ComponentModel.Description("Imports MEG")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        ImportsMEG = 140,

        /// <summary>
        /// All flags false; same attributes as 140 and 142.
        /// </summary>
        [System.ComponentModel.Description("Imports DiaClient")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        ImportsDiaClient = 141,

        /// <summary>
        /// All flags false; attributes match the two Imports members before it.
        /// </summary>
        [System.ComponentModel.Description("Autres imports")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        ImportsAutres = 142,

        /// <summary>
        /// The member name Robotisation and its description use different wording. Code keyed on
        /// the name and a display keyed on the text will show different labels for value 143. All
        /// flags are false.
        /// </summary>
        [System.ComponentModel.Description("Assistant virtuel")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        Robotisation = 143,

        /// <summary>
        /// Last ComptabiliteAvcAcquisitions member, all flags false; the next value, 145, moves to
        /// ComptabiliteAvcChiffresCles.
        /// </summary>
        [System.ComponentModel.Description("Exercice")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcAcquisitions, Alerte = false, Graphique = false, Notification = false)]
        Exercice = 144,

        #endregion ComptabiliteAvcAcquisitions

        #region ComptabiliteAvcChiffresCles

        /// <summary>
        /// Sole member of ComptabiliteAvcChiffresCles: Graphique-only, with no Module or
        /// GroupeVisuel.
        /// </summary>
        [System.ComponentModel.Description("Résultat")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAvcChiffresCles, Alerte = false, Graphique = true, Notification = false)]
        Resultat = 145,

        #endregion ComptabiliteAvcChiffresCles

        #region ComptabiliteRepartitionsFiscales

        /// <summary>
        /// Opens ComptabiliteRepartitionsFiscales. Its four members (146 to 149) and the five in
        /// the two Repartitions groups after them are all Graphique-only, with no Module or
        /// GroupeVisuel. This member has its own text, while the other three share one text.
        /// </summary>
        [System.ComponentModel.Description("Répartition")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsFiscales, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParNbDossiersFillesMeres = 146,

        /// <summary>
        /// First of three members (147 to 149) sharing the same description; the name suffix is the
        /// only readable difference between them.
        /// </summary>
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsFiscales, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParRegimeFiscale = 147,

        /// <summary>
        /// Shares text and attributes with 147 and 149.
        /// </summary>
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsFiscales, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParTypeImposition = 148,

        /// <summary>
        /// Last of the shared-text trio and of ComptabiliteRepartitionsFiscales.
        /// </summary>
        [System.ComponentModel.Description("Répartition fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsFiscales, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParRegimeTva = 149,

        #endregion ComptabiliteRepartitionsFiscales

        #region ComptabiliteRepartitionsTC

        /// <summary>
        /// The three ComptabiliteRepartitionsTC members (150 to 152) share one description and
        /// identical attributes. Grouping by GroupeFonctionnel keeps them together, and only the
        /// enum value identifies which one is meant.
        /// </summary>
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsTC, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParDossierEnTenue = 150,

        /// <summary>
        /// Second of the TC trio; same text and attributes as 150 and 152.
        /// </summary>
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsTC, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParDossierEnDepenseRecette = 151,

        /// <summary>
        /// Third of the TC trio; the next value, 153, opens ComptabiliteRepartitionsSF.
        /// </summary>
        [System.ComponentModel.Description("Répartition tenue et clôture")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsTC, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParMoisDeCloture = 152,

        #endregion ComptabiliteRepartitionsTC

        #region ComptabiliteRepartitionsSF

        /// <summary>
        /// Both ComptabiliteRepartitionsSF members share the same description and Graphique-only
        /// attributes; the name suffixes IsTauxReduit and CVAE separate them.
        /// </summary>
        [System.ComponentModel.Description("Répartition par seuil fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsSF, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParTrancheDeCaIsTauxReduit = 153,

        /// <summary>
        /// Twin of 153 in text and attributes, and the last member of the enum with Graphique set.
        /// </summary>
        [System.ComponentModel.Description("Répartition par seuil fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteRepartitionsSF, Alerte = false, Graphique = true, Notification = false)]
        RepartitionParTrancheDeCaCVAE = 154,

        #endregion ComptabiliteRepartitionsSF

        #region ComptabiliteAlertesFiscales

        /// <summary>
        /// Opens ComptabiliteAlertesFiscales. All eight members (155 to 162) are Alerte-only, and
        /// each names a Module used by no other member; here the Module is ControleTVA.
        /// </summary>
        [System.ComponentModel.Description("TVA")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.ControleTVA)]
        TVA = 155,

        /// <summary>
        /// Module Plaquette does not share the member's name, so the link between LiasseFiscale and
        /// its module exists only in this attribute.
        /// </summary>
        [System.ComponentModel.Description("Liasse Fiscale")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Plaquette)]
        LiasseFiscale = 156,

        /// <summary>
        /// Member IS maps to Module GestionIS; Alerte-only like the rest of its group.
        /// </summary>
        [System.ComponentModel.Description("IS")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.GestionIS)]
        IS = 157,

        /// <summary>
        /// Member name and Module name are both CET, as with DAS2 and TGAP below.
        /// </summary>
        [System.ComponentModel.Description("CET")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.CET)]
        CET = 158,

        /// <summary>
        /// Name, description and Module all read DAS2.
        /// </summary>
        [System.ComponentModel.Description("DAS2")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.DAS2)]
        DAS2 = 159,

        /// <summary>
        /// Module Dividende is singular, while the member name Dividendes is plural.
        /// </summary>
        [System.ComponentModel.Description("Dividendes")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.Dividende)]
        Dividendes = 160,

        /// <summary>
        /// Member TS maps to Module TaxeSalaire; its description repeats the member name.
        /// </summary>
        [System.ComponentModel.Description("TS")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.TaxeSalaire)]
        TS = 161,

        /// <summary>
        /// Highest value, 162, and the last member. A new Comptabilite member can take 163 without
        /// colliding, while every value from 100 up to 162 is already taken.
        /// </summary>
        [System.ComponentModel.Description("TGAP")]
        [BRIDATO.DiaClient.Metier.Hyperviseur.Attribut.BRIDATOAttributIndicateur(Production = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurProduction.Comptabilite, GroupeFonctionnel = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumIndicateurGroupeFonctionnel.ComptabiliteAlertesFiscales, Alerte = true, Graphique = false, Notification = false, Module = BRIDATO.DiaClient.Metier.Hyperviseur.Enum.BRIDATOEnumProductionModule.TGAP)]
        TGAP = 162,

        #endregion ComptabiliteAlertesFiscales

        #endregion Comptabilite
    }
}
