using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;


/// <summary>
/// Codes d'erreur Génériques à partir de ces codes, il convient de générer les codes d'erreurs BRIDATO
/// 
/// </summary>
public enum BRIDATOEnumPicStatutCode
{
    /// <summary>Aucune version de CGU n’est présente sur la PIC.</summary>
    [Description("Aucune version de CGU n’est présente sur la PIC.")]
    CGU_ABSENTES,

    /// <summary>La date de début d'effet doit être supérieure à la date du jour.</summary>
    [Description("La date de début d'effet doit être supérieure à la date du jour.")]
    DEBUTEFF_INF_JOUR,

    /// <summary>L’immatriculation de la nouvelle PA est inexistante au sein de la PIC.</summary>
    [Description("L’immatriculation de la nouvelle PA est inexistante au sein de la PIC.")]
    IMMAT_INEXISTANTE,

    /// <summary>La version des CGU ne correspond pas à la dernière version.</summary>
    [Description("La version des CGU ne correspond pas à la dernière version.")]
    MAUVAISE_VERSION_CGU,

    /// <summary>Le siren et l’immatriculation de la nouvelle PA sont absents.</summary>
    [Description("Le siren et l’immatriculation de la nouvelle PA sont absents.")]
    ABSENCE_SIREN_IMMAT,

    /// <summary>Cabinet déjà onboardé techniquement.</summary>
    [Description("Cabinet déjà onboardé techniquement.")]
    CABINET_DEJA_EXISTANT,

    /// <summary>L’url fournie par le cabinet est invalide.</summary>
    [Description("L’url fournie par le cabinet est invalide.")]
    URL_INVALIDE,

    /// <summary>L’identifiant du cabinet n’existe pas.</summary>
    [Description("L’identifiant du cabinet n’existe pas.")]
    IDENTIFIANT_CABINET_INCONNU,

    /// <summary>L'entreprise/cabinet n'appartient pas à l'OD qui fait la requête.</summary>
    [Description("L'entreprise/cabinet n'appartient pas à l'OD qui fait la requête.")]
    MAUVAIS_OD_APPELANT,

    /// <summary>Les SIREN des objets fournisseur et acheteur sont différents.</summary>
    [Description("Les SIREN des objets fournisseur et acheteur sont différents.")]
    SIREN_DIFFERENT,

    /// <summary>Ligne d’annuaire déjà existante en achat/réception dans la table de routage.</summary>
    [Description("Ligne d’annuaire déjà existante en achat/réception dans la table de routage.")]
    ANN_DEJA_EXISTANT,

    /// <summary>La date de fin d'effet doit être supérieure à la date du début d'effet.</summary>
    [Description("La date de fin d'effet doit être supérieure à la date du début d'effet.")]
    FINEFF_INF_DEBUTEFF,

    /// <summary>La demande d’onboarding a été refusée par la PA.</summary>
    [Description("La demande d’onboarding a été refusée par la PA.")]
    ONBOARDING_REFUSE,

    /// <summary>La demande d’onboarding a été refusée par la PA. Le SIREN n'existe pas.</summary>
    [Description("La demande d’onboarding a été refusée par la PA. Le SIREN n'existe pas.")]
    ONBOARDING_REFUSE_SIREN,

    /// <summary>La demande d’onboarding a été refusée par la PA. Le SIRET n'existe pas.</summary>
    [Description("La demande d’onboarding a été refusée par la PA. Le SIRET n'existe pas.")]
    ONBOARDING_REFUSE_SIRET,

    /// <summary>La demande d’onboarding a été refusée par la PA. Ligne d'annuaire invalide, SIREN et SIRET incohérents.</summary>
    [Description("La demande d’onboarding a été refusée par la PA. Ligne d'annuaire invalide, SIREN et SIRET incohérents.")]
    ONBOARDING_REFUSE_SIREN_SIRET_INCOHERENT,

    /// <summary>L'Od n'est pas connu de la PIC.</summary>
    [Description("L'Od n'est pas connu de la PIC.")]
    OD_INCONNU,

    /// <summary>L’entreprise de cet OD est déjà inscrite en vente/émission sur la PIC.</summary>
    [Description("L’entreprise de cet OD est déjà inscrite en vente/émission sur la PIC.")]
    INSCRIPTION_DEJA_EXISTANTE,

    /// <summary>L’onboarding sur cette entreprise est déjà en cours et en attente d’une réponse de l’annuaire PPF.</summary>
    [Description("L’onboarding sur cette entreprise est déjà en cours et en attente d’une réponse de l’annuaire PPF.")]
    ANN_EN_COURS,

    /// <summary>Aucune ligne d’annuaire active n’a pu être trouvée pour la maille d’adressage et la date renseignée.</summary>
    [Description("Aucune ligne d’annuaire active n’a pu être trouvée pour la maille d’adressage et la date renseignée.")]
    AUCUN_ROUTAGE_ACTIF,

    /// <summary>Aucun adressage n’a été trouvé pour ce Siren.</summary>
    [Description("Aucun adressage n’a été trouvé pour ce Siren.")]
    AUCUN_ADRESSAGE_ACTIF,

    /// <summary>Le client fournisseur (émetteur) de la facture n'existe pas pour cet OD en émission dans la PIC.</summary>
    [Description("Le client fournisseur (émetteur) de la facture n'existe pas pour cet OD en émission dans la PIC.")]
    CLIENT_INEXISTANT,

    /// <summary>Facture déjà existante.</summary>
    [Description("Facture déjà existante.")]
    FACTURE_DEJA_EXISTANTE,

    /// <summary>Les données indiquées dans l’appel ne correspondent pas à l’entreprise qui a émis la requête.</summary>
    [Description("Les données indiquées dans l’appel ne correspondent pas à l’entreprise qui a émis la requête.")]
    MAUVAISE_ENTREPRISE_APPELANTE,

    /// <summary>La facture n’a pas été acceptée par la PA.</summary>
    [Description("La facture n’a pas été acceptée par la PA.")]
    FACTURE_INCORRECTE,

    /// <summary>Le header 'x-facture-type' est requis.</summary>
    [Description("Le header 'x-facture-type' est requis.")]
    TYPE_FACTURE_INCORRECT,

    /// <summary>La facture n’existe pas.</summary>
    [Description("La facture n’existe pas.")]
    FACTURE_INEXISTANTE,

    /// <summary>Cycle de vie invalide (non trouvé dans la liste des cycles de vie gérés par la PIC).</summary>
    [Description("Cycle de vie invalide (non trouvé dans la liste des cycles de vie gérés par la PIC).")]
    CDV_INVALIDE,

    /// <summary>Le cycle de vie n’a pas été accepté par la PA.</summary>
    [Description("Le cycle de vie n’a pas été accepté par la PA.")]
    CDV_INCORRECT,

    /// <summary>L’event type ne correspond pas à celui attendu sur ce endpoint.</summary>
    [Description("L’event type ne correspond pas à celui attendu sur ce endpoint.")]
    MAUVAIS_EVENTTYPE,

    /// <summary>Le partnerId ne correspond pas à celui attendu sur ce endpoint.</summary>
    [Description("Le partnerId ne correspond pas à celui attendu sur ce endpoint.")]
    MAUVAIS_PARTNERID,

    /// <summary>Le SIREN n’a pas été trouvé dans l’annuaire de la facturation électronique.</summary>
    [Description("Le SIREN n’a pas été trouvé dans l’annuaire de la facturation électronique.")]
    SIREN_INCONNU_ANNUAIRE
}
