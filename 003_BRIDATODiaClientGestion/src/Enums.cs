/*
 * Declares the enumerations shared by this library, such as states, types, origins, option codes,
 * email templates and connection modes. Most members carry explicit numbers, so renumbering a
 * member changes its code, while reordering members does not. Several members carry a
 * System.ComponentModel Description attribute that holds their text.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// These members have no explicit numbers: GENERE is 0 and REFUSER is 3, so inserting a member
    /// shifts the values of every member after it.
    /// </summary>
    public enum BRIDATOEnumAvcEtatSuivi
    {
        GENERE,
        ACCEPTER,
        ACCEPTER_PARTIELLEMENT,
        REFUSER
    }

    /// <summary>
    /// ACCEPTER, ACCEPTER_PARTIELLEMENT and REFUSER are 1 to 3 here, just as in
    /// BRIDATOEnumAvcEtatSuivi, so a cast between the two enums keeps those names. GENERE and AUCUN
    /// are both 0.
    /// </summary>
    public enum BRIDATOEnumAvcEtatSuiviGlobal
    {
        AUCUN,
        ACCEPTER,
        ACCEPTER_PARTIELLEMENT,
        REFUSER,
        ATTENTE
    }

    public enum BRIDATOEnumAvcTypeProduction
    {
        /// <summary>
        /// Declared out of numeric order: COMPTA is 10 and PAIE is 20.
        /// </summary>
        PAIE = 20,
        COMPTA = 10,
        Null = 0,
        /// <summary>
        /// TOUS is an alias of Null, and both are 0. When several names share a value,
        /// Enum.ToString may return either name, so compare values rather than names.
        /// </summary>
        TOUS = Null
    }

    /// <summary>
    /// Sous-type d'une famille de production (AVCPRODFAM_I_STYPE).
    /// </summary>
    public enum BRIDATOEnumAvcTypestypeProduction
    {
        /// <summary>
        /// TEAM is the only member, so the default value 0 has no name.
        /// </summary>
        TEAM = 1
    }

    /// <summary>
    /// There is no zero member, so a field of this type left at its default holds 0, which is
    /// neither ACS nor ARS.
    /// </summary>
    public enum BRIDATOEnumAvcTypeSuivi
    {
        ACS = 1,
        ARS = 2
    }

    /// <summary>
    /// Numbered 1 to 9 with no zero member, so the default value matches no member.
    /// </summary>
    public enum BRIDATOEnumCabinetType
    {
        _Type_Facture_Avoir = 1,
        _Type_Facture_echeance = 2,
        _Type_Temps = 3,
        _Type_Temps_Planning = 4,
        _Type_Ecriture = 5,
        _Type_Ecriture_echeance = 6,
        _Type_Bordereau = 7,
        _Type_Bordereau_echeance = 8,
        _Type_Préfacturation = 9
    }

    public enum BRIDATOEnumCabinetTypeErreurIntervalleDate
    {
        _Type_1 = 1,
        _Type_2 = 2,
        _Type_3 = 3,
        _Type_4 = 4
    }

    /// <summary>
    /// _MDP_DIACLIENT is 0, so a field of this type left at its default reads as that mode.
    /// </summary>
    public enum BRIDATOEnumCollabModeCnxWeb
    {
        _MDP_DIACLIENT = 0,
        _ACCES_WEB_BLOQUE = 1,
        _CHANGEMENT_REQUIS = 2,
        _MDP_WEB = 3
    }

    public enum BRIDATOEnumCriteGedMode
    {
        _MODE_SAISIE_ASSIST = 1,
        _MODE_SAISIE_LIBRE = 2,
        _MODE_NON_MODIFIABLE = 3,
        _MODE_DOSSIER = 4,
        _MODE_SAISIE_LIBRE_SANS_ASSISTANCE = 5,
        _MODE_PRODUCTION = 6
    }

    /// <summary>
    /// The error codes are zero or negative, and each has its text in its Description.
    /// </summary>
    public enum BRIDATOEnumErrSuppressionTemps
    {
        [Description("Erreur inconnue")]
        _ERR_INCONNU = 0,
        [Description("Erreur validation compta-aux")]
        _ERR_SUP_TEMPS_COMPTAAUX = -1,
        [Description("Impossible de supprimer une ligne de temps validée")]
        _ERR_SUP_TEMPS_VALIDE = -2,
        [Description("Impossible de supprimer une ligne de temps facturée")]
        _ERR_SUP_TEMPS_FACTURE = -3,
        [Description("Impossible de supprimer une ligne de temps transferée")]
        _ERR_SUP_TEMPS_TRANSFERE = -4
    }

    /// <summary>
    /// Implicitly numbered: _TOUS is 0, _PRESENT is 1 and _SORTI is 2.
    /// </summary>
    internal enum BRIDATOEnumEtat
    {
        _TOUS = 0,
        _PRESENT,
        _SORTI
    }

    /// <summary>
    /// Only 2, 4 and 5 are defined, so any other number cast to this type has no name.
    /// </summary>
    public enum BRIDATOEnumEtatAlarme
    {
        _ETAT_ENCOURS = 2,
        _ETAT_TERMINEE = 4,
        _ETAT_RETARD = 5
    }

    public enum BRIDATOEnumEtatAssistantVirtuelCompta
    {
        /// <summary>
        /// Aucun is 0 and is therefore also the default value. The same holds for the zero members
        /// of BRIDATOEnumEtatDecoupe, BRIDATOEnumEtatOCR, BRIDATOEnumEtatPp_tbord and
        /// BRIDATOEnumEtatReservation.
        /// </summary>
        Aucun = 0,
        Attente = 1,
        EnCours = 2,
        Termine = 3
    }

    public enum BRIDATOEnumEtatDecoupe
    {
        _AUCUNE = 0,
        _ATTENTE = 1,
        _DECOUPE = 2
    }

    public enum BRIDATOEnumEtatOCR
    {
        _AUCUN = 0,
        _ERREUR = 1,
        _OCERISE = 2
    }

    public enum BRIDATOEnumEtatPp_tbord
    {
        _A_VALIDER = 0,
        _VALIDE = 1,
        _INTEGRATION = 2
    }

    public enum BRIDATOEnumEtatReservation
    {
        Tous = 0,
        Reserves = 1,
        NonReserves = 2
    }

    public enum BRIDATOEnumEtatTemps
    {
        [Description("Non facturé")]
        _NON_FACTURE = 1,
        [Description("Reliquat")]
        _RELIQUAT = 2,
        [Description("Facturé")]
        _FACTURE = 3,
        /// <summary>
        /// The Description gives _ANNULE the text Non facturable, which differs from the member
        /// name.
        /// </summary>
        [Description("Non facturable")]
        _ANNULE = 4
    }

    public enum BRIDATOEnumExerciceMode
    {
        /// <summary>
        /// _EXERCICE_FACULTATIF is 0, so a default value means optional, while _EXERCICE_AUCUN is
        /// 2.
        /// </summary>
        _EXERCICE_FACULTATIF = 0,
        _EXERCICE_OBLIGATOIRE = 1,
        _EXERCICE_AUCUN = 2
    }

    public enum BRIDATOEnumFactureiDepot
    {
        _FACTURE = 1
    }

    /// <summary>
    /// Codes 1 to 5, each with its Description text; 0 has no name.
    /// </summary>
    public enum BRIDATOEnumFamilleType
    {
        [Description("Facture achat")]
        _TYPE_FACTURES_ACHAT = 1,
        [Description("Divers")]
        _TYPE_DIVERS = 2,
        [Description("Fichier de données")]
        _TYPE_DONNEES = 3,
        [Description("Facture vente")]
        _TYPE_FACTURES_VENTE = 4,
        [Description("Opérations Diverses")]
        _TYPE_OD = 5
    }

    /// <summary>
    /// Tables that an external link can attach to, with 0 meaning no link.
    /// </summary>
    public enum BRIDATOEnumLiaisonExtTable
    {
        SANS_LIAISON = 0,
        ADRESSE = 1,
        SOCIETE = 2,
        COLLAB = 3,
        CORRESP = 4,
        WEBUSER = 5,
        DOC_ARBO_ADR = 6,
        PANIERE_DOC = 7,
        PLANCOMPTE = 8
    }

    public enum BRIDATOEnumLiaisonExtType
    {
        MEG = 1,
        SYCOMORE = 2,
        XAMANCE = 3,
        DLLCOM = 4,
        OAUTH_ACCESS = 5,
        OAUTH_REFRESH = 6,
        OAUTH_EXPIRATION = 7,
        OAUTH_SCOPE = 8,
        CECURITY = 9,
        JSE = 10,
        DEMATCOLLECT = 11,
        JEFACTURE = 12,
        NetEntreprise = 13,
        JeDeclare = 14
    }

    /// <summary>
    /// Numbered 0 to 11 in declaration order, with explicit values.
    /// </summary>
    public enum BRIDATOEnumListesComposant
    {
        _LST_CP_ETAT = 0,
        _LST_CP_PREFACT = 1,
        _LST_CP_TEMPS = 2,
        _LST_CP_ASSMULTIDOSS = 3,
        _LST_CP_PLANNING = 4,
        _LST_CP_EVENEMENT = 5,
        _LST_CP_GED = 6,
        _LST_CP_CONTACT_ADRESSE = 7,
        _LST_CP_CONTACT_CORRESP = 8,
        _LST_CP_TRANSFERT_CPTA = 9,
        _LST_CP_FILTRE_GED = 10,
        _LST_WEB_PLANNING_COLLAB = 11
    }

    public enum BRIDATOEnumListesType
    {
        _LST_PRIVEE = 1,
        _LST_PUBLIQUE = 2
    }

    /// <summary>
    /// Codes 1 to 3, each with its Description text; a zero value has no name.
    /// </summary>
    public enum BRIDATOEnumMissionEtat
    {
        [Description("Potentiel")]
        _POTENTIEL = 1,
        [Description("En cours")]
        _ENCOURS = 2,
        [Description("Clôturée")]
        _TERMINE = 3
    }

    public enum BRIDATOEnumMissionType
    {
        [Description("Reconductible")]
        _RECONDUCTIBLE = 1,
        [Description("Ponctuelle")]
        _PONCTUELLE = 2
    }

    /// <summary>
    /// Members are not in numeric order: _USER_NEW_ADR is 8 while _USER_NEW_ACCOUNT is 22. Within 1
    /// to 31, the numbers 3, 6, 7 and 9 have no member.
    /// </summary>
    public enum BRIDATOEnumModeleEmail
    {
        _SEND_MAIL_EVENEMENT = 1,
        _SEND_MAIL_DOCUMENT = 2,
        _SEND_MAIL_FACTURE = 4,
        _SEND_MAIL_DOSSIER = 5,
        _COLLAB_RESET_MDP = 20,
        _DOSSIER_NEW_ACCOUNT = 24,
        _DOSSIER_RESET_MDP = 25,
        _USER_NEW_ACCOUNT = 22,
        _USER_NEW_ADR = 8,
        _USER_RESET_MDP = 21,
        _IPAIE_ACCEPT_EVENEMENT_BALERT = 16,
        _IPAIE_VALIDATION_PERIODE_ALERT = 17,
        _IPAIE_NEW_EMPLOYEE_ALERT = 18,
        _IPAIE_NEW_EMPLOYEE_SORTIE_ALERT = 19,
        _SALARIE_NEW_ACCOUNT = 23,
        _SALARIE_NEW_ADR = 10,
        _SALARIE_NEW_DOC_DIFFUSE = 11,
        _SALARIE_NEW_EVENEMENT = 12,
        _SALARIE_ACCEPT_EVENEMENT = 13,
        _SALARIE_REJECT_EVENEMENT = 14,
        _SALARIE_MODIFY_EVENEMENT = 15,
        IDENTIFICATION_CONFIRMATION_WEBUSER_h = 26,
        IDENTIFICATION_CONFIRMATION_CLIENT_h = 27,
        IDENTIFICATION_CONFIRMATION_COLLABORATEUR_h = 28,
        WEBUSER_CODE_2FA = 29,
        CLIENT_CODE_2FA = 30,
        COLLABORATEUR_CODE_2FA = 31
    }

    /// <summary>
    /// Usage d'un jeton web (WEB_IDENTITY) : session, lien temporaire (réinitialisation du mot de
    /// passe), lien définitif (création du mot de passe), confirmation de liaison de comptes.
    /// </summary>
    public enum BRIDATOEnumModeJeton
    {
        /// <summary>
        /// Session is 0, so a value of this type left at its default is Session.
        /// </summary>
        Session = 0,
        Temporaire = 1,
        Definitif = 2,
        CONFIRMATION_LIAISON_COMPTE = 3
    }

    public enum BRIDATOEnumModeleEmailFamille
    {
        _COLLABORATEUR = 1,
        _DOSSIER = 2,
        _UTILISATEUR = 3,
        _IPAIE = 4,
        _ISALARIE = 5,
        _DIACLIENT = 6
    }

    /// <summary>
    /// Option codes line up with the BRIDATOEnumTuile values of the same names, such as IADMIN =
    /// -1 and ACDPAIE = 25. Keep the two enums in step.
    /// </summary>
    public enum BRIDATOEnumOptionWeb
    {
        _OPTION_IADMIN = -1,
        _OPTION_IDEPOT = 1,
        _OPTION_IGED = 2,
        _OPTION_ICOMPTE = 3,
        _OPTION_ICOMPTA = 4,
        _OPTION_IPREPAIE_MOINS_DE_10 = 5,
        _OPTION_IPREPAIE_MOINS_DE_50 = 6,
        _OPTION_IPREPAIE_PLUS_DE_50 = 7,
        _OPTION_MEG = 8,
        _OPTION_ISALARIE = 9,
        _OPTION_COMPTA_CLASSIC = 10,
        _OPTION_COMPTA_EVOLUTION = 11,
        _OPTION_COMPTA_PERFORMANCE = 12,
        _OPTION_XAMBOX_FREE = 13,
        _OPTION_XAMBOX_FULL = 15,
        _OPTION_COMPTA_CLASSICPLUS = 16,
        _OPTION_COMPTA_EVOLUTIONPLUS = 17,
        _OPTION_IACQUISITION = 18,
        _OPTION_IBANQUE = 19,
        _OPTION_IIMMO_CE = 20,
        _OPTION_IBANQ_CE = 21,
        _OPTION_IDOSSIER = 23,
        _OPTION_COMPTA_MINI = 24,
        _OPTION_ACDPAIE = 25,
        _OPTION_ISTATS = 26,
        _OPTION_DEMATCOLLECT = 27,
        _OPTION_WAIBI = 28,
        // Droits web donnés aux dossiers dont l'accès distant est activé pour la plateforme agréée.
        [Description("Comptabilité et salaires")]
        IDC_Compta_Salaires = 29,
        [Description("Comptabilité")]
        CPTA = 30,
        [Description("Comptabilité client")]
        CPTA_CLIENT = 31
    }

    /// <summary>
    /// _ORIGINE_DIACLIENT is 0 and is therefore also the default value.
    /// </summary>
    public enum BRIDATOEnumOrigine
    {
        _ORIGINE_DIACLIENT = 0,
        _ORIGINE_WEB = 1,
        _ORIGNE_ICOLLECTE = 2,
        _ORIGINE_DEMATBOX = 3
    }

    public enum BRIDATOEnumOrigineAlarme
    {
        _ORIGINE_AUCUNE = 0,
        _ORIGINE_PLANNING = 1,
        _ORIGINE_OBLIGATION = 2,
        _ORIGINE_EVENEMENT = 3
    }

    public enum BRIDATOEnumOutlookSupLog
    {
        _TYPE_ALARME = 1,
        _TYPE_CONTACT = 2,
        _TYPE_PLANNING = 3,
        _TYPE_CORRESP = 4
    }

    /// <summary>
    /// Aucun is 0 and is therefore also the default value.
    /// </summary>
    public enum BRIDATOEnumPrestationTypeHonoraire
    {
        Aucun = 0,
        Forfait = 1,
        Realise = 2,
        Provisionnel = 3,
        FraisChancellerie = 4,
        Bulletin = 5,
        Ecriture = 6,
        TableauAvancement = 7
    }

    public enum BRIDATOEnumPrestationTypeTemps
    {
        Aucun = 0,
        Quantite = 1,
        Duree = 2,
        QuantiteEtDuree = 3,
        QuantiteOuDuree = 4,
        QuantiteUniquement = 5,
        DureeUniquement = 6
    }

    public enum BRIDATOEnumPrestationUnite
    {
        Aucune = 0,
        Quantite = 1,
        Bulletin = 2,
        Ecriture = 3,
        Temps = 4
    }

    /// <summary>
    /// FRANCE at 5 is the only member, so 0 has no name.
    /// </summary>
    public enum BRIDATOEnumTerminologieLangue
    {
        FRANCE = 5
    }

    /// <summary>
    /// Several members share one Description: the three IPAIE tiles, the six COMPTA tiles, and
    /// IANNUAIRE with IDOSSIER. The text alone therefore cannot identify a member.
    /// </summary>
    public enum BRIDATOEnumTuile
    {
        [Description("Dépôt de pièces et de documents")]
        IDEPOT = 1,
        [Description("Consultation et extraction de documents")]
        IGED = 2,
        [Description("CA, charges, encours, trésorerie")]
        ICOMPTE = 3,
        [Description("Saisie, consultation et éditions")]
        ICOMPTA = 4,
        [Description("Ajout d'utilisateurs, définition des droits")]
        IADMIN = -1,
        [Description("Mon accès personnalisé")]
        IMONBUREAU = -2,
        [Description("Planning des collaborateurs")]
        IPLANNING = -3,
        [Description("Saisie des temps collaborateurs")]
        ITEMPS = -4,
        /// <summary>
        /// IADMIN is -1, like _OPTION_IADMIN. The other negative tiles, down to -1002, match no
        /// BRIDATOEnumOptionWeb value.
        /// </summary>
        [Description("Agenda du collaborateur")]
        IAGENDA = -1001,
        [Description("Informations sur le dossier")]
        IANNUAIRE = -1002,
        [Description("Dossiers salariés, saisie des éléments variables, planning et tableaux de suivi")]
        IPAIE_MOINS_10 = 5,
        [Description("Dossiers salariés, saisie des éléments variables, planning et tableaux de suivi")]
        IPAIE_MOINS_50 = 6,
        [Description("Dossiers salariés, saisie des éléments variables, planning et tableaux de suivi")]
        IPAIE_PLUS_50 = 7,
        [Description("Mon expert en gestion")]
        MEG = 8,
        [Description("Mon espace employé")]
        ISALARIE = 9,
        [Description("Votre comptabilité en ligne")]
        COMPTA_MINI = 24,
        [Description("Votre comptabilité en ligne")]
        COMPTA_CLASSIC = 10,
        [Description("Votre comptabilité en ligne")]
        COMPTA_CLASSICPLUS = 16,
        [Description("Votre comptabilité en ligne")]
        COMPTA_EVOLUTION = 11,
        [Description("Votre comptabilité en ligne")]
        COMPTA_EVOLUTIONPLUS = 17,
        [Description("Votre comptabilité en ligne")]
        COMPTA_PERFORMANCE = 12,
        [Description("Affectation des relevés bancaires")]
        IBANQUE = 19,
        [Description("Informations sur le dossier")]
        IDOSSIER = 23,
        [Description("Gestionnaire de Paie")]
        ACDPAIE = 25,
        [Description("Statistiques de l'utilisation d'iIxviNex")]
        ISTATS = 26,
        [Description("Gestion des collecteurs")]
        DEMATCOLLECT = 27,
        [Description("Tableaux de bord intéractifs")]
        WAIBI = 28
    }

    /// <summary>
    /// Each image kind carries a WTUI_BLOB name in its Description.
    /// </summary>
    public enum BRIDATOEnumTuileTypeImage
    {
        [Description("WTUI_BLOB")]
        Tuile = 0,
        [Description("WTUI_BLOB_G_BANDEAU")]
        BandeauGauche = 1,
        [Description("WTUI_BLOB_D_BANDEAU")]
        BandeauDroite = 2
    }

    /// <summary>
    /// In BRIDATOAttributSecuriteDiaClient, Collaborateur leads to the per-code view joins, Client
    /// and Utilisateur lead to address subqueries, and System and Administrateur get no filter.
    /// </summary>
    public enum BRIDATOEnumTypeConnexion
    {
        System = 0,
        Administrateur = 1,
        Collaborateur = 2,
        Client = 3,
        Utilisateur = 4
    }

    /// <summary>
    /// Numbered apart from BRIDATOEnumTypeConnexion (Collaborateur is 1 here but 2 there), so
    /// values cannot be cast between the two.
    /// </summary>
    public enum BRIDATOEnumTypeConnexionHistoMdp
    {
        Collaborateur = 1,
        Collaborateur_Web = 2,
        Client = 3,
        Utilisateur = 4
    }

    public enum BRIDATOEnumTypeCorrespondant
    {
        /// <summary>
        /// MonCorresp is 0 and is therefore also the default value.
        /// </summary>
        MonCorresp = 0,
        Responsable = 1,
        Regulier = 2,
        Niveau3 = 3,
        Facturation = 4
    }

    /// <summary>
    /// Options de licence sous les noms employés par le métier. Celles qui ont leur pendant dans
    /// BRIDATOLicenceDia.Option en gardent la valeur ; les autres (valeurs 2000000 et plus)
    /// ne figurent dans aucune licence calculée par BRIDATOLicenceDia, elles sont donc indisponibles.
    /// </summary>
    public enum BRIDATOEnumOption
    {
        Ged = 1,
        optionPlanning = 4,
        optionEvenementPiloter = 8,
        Lcharge = 512,
        optionPaniere = 2048,
        IGEDILLIMITE = 1000004,
        /// <summary>
        /// OPTION_IGED_ILLIMITE and OPTION_ACDPAIE are aliases that share the values of
        /// IGEDILLIMITE and ACDPAIE, so Enum.ToString may return either name.
        /// </summary>
        OPTION_IGED_ILLIMITE = IGEDILLIMITE,
        ACDPAIE = 1000016,
        OPTION_ACDPAIE = ACDPAIE,
        /// <summary>
        /// At 9999999, IIxviNex is above every other member.
        /// </summary>
        IIxviNex = 9999999,
        Temps = 2000001,
        Mobilier = 2000002,
        Publication = 2000003,
        SageWaibi = 2000004,
        BRIDATOTimeline = 2000005,
        CONVENTION = 2000006,
        DENUMERATION_TUILE = 2000007,
        ESignature = 2000008,
        GestionTableauBordDynamique = 2000009,
        MA_LETTRE_EMPLOYEUR = 2000010,
        aOptionDia_Abbyy_PageRestantes = 2000011,
        optionScellementSignature = 2000012
    }
}
