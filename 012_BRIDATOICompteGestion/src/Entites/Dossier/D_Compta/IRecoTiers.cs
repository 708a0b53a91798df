namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IRecoTiers
    {
        /// <summary>
        /// Identifiant unique
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Type du tiers à retrouver, paramètres :
        /// PANCARTE   : Pancarte
        /// ADRESSE    : Zone adresse de 4 ou 5 lignes
        /// SIRET      : Numéro de siret à 9+5 chiffres, fin de zone
        /// PCP-COMPL2 : Ligne complément 2 de la pancarte (pour le bureau)
        /// PCP-COMPL  : Ligne complément de la pancarte (pour le bureau distributeur)
        /// PCP-NOM    : Nom dans la pancarte (Activité du tiers qui suit la rue...)
        /// PCP-RUE    : Rue (en général la seconde ligne, en 4ème position)
        /// SIRET      : Numéro de siret à 13 chiffres (avec le code postal dans le libellé ou en option)
        /// PCP-LIG3   : Commune = ligne 3 de la pancarte
        /// RIB-GUICHET: Code guichet (RIB français)
        /// RIB-BANQUE : Code établissement (RIB français)
        /// RIB-COMPTE : Numéro de compte (RIB français)
        /// CLE-RIB    : Clé (RIB français)
        /// RIB-IBAN   : Numéro de compte IBAN (RIB international)
        /// RIB-ROUT   : Info-routage code local du pays (RIB international)
        /// RIB-SWIFT  : BIC SWIFT (RIB international)
        /// RIB-PAYS   : Pays (RIB international)
        /// RECO-TVA   : Numéro d'acquéreur intracommunautaire ; fin de zone
        /// POSTE      : Dispositif Postal
        /// POSTAL     : Code postal
        /// RUE        : Rue
        /// DISTRIB    : Bureau distributeur
        /// COMMUNE-POS: Commune pour Dispositif Postal
        /// DEPART     : Numéro de département
        /// COMMUNE    : Commune (s'il faut que deux lignes soient distinctes contrairement à pancarte)
        /// REFERENCE  : Référence Client
        /// CODEBARRE  : Code barre CMC7
        /// CODELIGNE  : Code avec les caractères supplémentaires :<,>,*,+ pour certains codes barres
        /// NOMBRE     : Montant à 13 chiffres
        /// DTLIMITE   : Date limite (pour les bordereaux d'effet, ne pas utiliser comme moyen de reconnaissance)
        /// DTOPERAT   : Date d'opération
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// Rate, kept beside the zone position.
        /// </summary>
        double Taux { get; set; }

        /// <summary>
        /// Réel, position en millimètre à partir du bord gauche de la page
        /// </summary>
        double Left { get; set; }

        /// <summary>
        /// Réel, position en millimètre à partir du bord droit de la page
        /// </summary>
        double Right { get; set; }

        /// <summary>
        /// Réel, position en millimètre à partir du bord supérieur de la page
        /// </summary>
        double Top { get; set; }

        /// <summary>
        /// Réel, position en millimètre à partir du bord inférieur de la page
        /// </summary>
        double Bottom { get; set; }

        /// <summary>
        /// Tiers auquel appartient cette pancarte
        /// </summary>
        int TierCode { get; set; }
    }
}
