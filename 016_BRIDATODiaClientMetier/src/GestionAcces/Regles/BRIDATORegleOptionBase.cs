using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// Toutes les options doivent réaliser les vérification des dépandances entre options dans le constructeur.
    /// Il créé une liste des enfants dont il est le parent selon la codification en cours.
    /// Puis créé une liste des options dont il dépend.
    /// Le constructeur doit donc itérer au travers de la liste des options pour mettre à jour les
    /// propriétés de la classe.
    /// Les propriétés devant toujours être publique.
    /// Pour vérifier la dépandance une vérification par option s du prédicat : s.Option == BRIDATOEnumOptionWeb.Paie
    /// ou du tagetypé : s.accesBridatoPaie.
    /// Une classe peut alors être implémentée pour indiquer la nature de la dépendance. Le test unitaire doit simuler plusieurs options
    /// pour vérifier le fonctionnement de l'implémentation.
    /// </summary>
    public abstract class BRIDATORegleOptionBase : IACDGestionAccesRegleOption
    {
        /// <inheritdoc />
        /// <summary>
        /// Réalise la vérification pour savoir si une option peut être active ou non en vérifiant les dépandances fortes :
        /// - Soit l'accès est obligatoire pour l'autre.
        /// - Soit l'option ne peux pas être associé avec une autre option
        /// Le test unitaire doit permettre de vérifier que cette dépendance est bien réalisée.
        /// </summary>
        public abstract void VerifierDependances();

        /// <inheritdoc />
        /// <summary>
        /// Réalise la vérification pour savoir si une option peut être active ou non, elle offre la possibilité de venir lever des messages
        /// sur l'option pour indiquer le motif de non sélection. Ou d'expliquer certaine fonctionnalité spécifique. Les dépendances seront appliquées par cette dernière méthode
        /// pour envoyer les messages. Le test unitaire doit permettre de vérifier que cette dépendance est bien réalisée.
        /// </summary>
        public abstract void GenererMessages();

        /// <inheritdoc />
        /// <summary>
        /// Réalise la vérification pour savoir si une option peut être modifiable ou non. Exemple si l'option i-Dépôt est inclus dans un métier
        /// le temps de l'usage de la plateforme, le menu n'est plus modifiable et se trouve sous forme de badge dans le menu.
        /// </summary>
        public abstract void CalculerSiModifiable();

        /// <summary>
        /// Liste des options sur laquelle l'option active peut se référer pour réaliser les calculs de 
        /// dépendances.
        /// </summary>
        protected ICollection<BRIDATOGestionAccesOption> Options { get; set; }

        /// <summary>
        /// Représente l'option devant être calculée.
        /// </summary>
        public BRIDATOGestionAccesOption Option { get; set; }

        /// <summary>
        /// Représente la liste des adresses PDP retournées par AD Systems.
        /// </summary>
        protected ICollection<BRIDATOEnrAdresse_pdp> AdressesPdp { get; set; }

        /// <summary>
        /// Retourne <c>true</c> si une demande d'adhésion est active pour une entité. Si la liste est nulle,
        /// il n'est pas possible de vérifier l'existence d'éventuelles demande d'adhésions. Par défaut elle retourne <c>false</c>
        /// </summary>
        protected bool AdhesionPaEnCours
        {
            // Recomputed on every read from the current address list, so rules reading it several
            // times in one pass always see the same answer as long as the list is unchanged.
            get
            {
                // A null or empty list yields false. With no platform addresses no membership can
                // be confirmed, so the rules that force i-Dépôt and i-Facture stay inactive.
                if (AdressesPdp == null || !AdressesPdp.Any())
                {
                    return false;
                }

                // Recherche si une demande est active
                return AdressesPdp.Any(T => BRIDATOMetierPlateformeAgreee.StatutsAdhesionActive.Contains(T.iStatut));
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="option"></param>
        /// <param name="options"></param>
        protected BRIDATORegleOptionBase(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options, ICollection<BRIDATOEnrAdresse_pdp> enrAdressesPdp = null)
        {
            // The rule is built for this single option and keeps the same instance, so setting
            // Modifiable, BadgeVisible or Messages here changes the option the caller holds.
            Option = option;
            // Options is never null after construction: a missing collection becomes an empty
            // list. Lookups then return null instead of throwing.
            Options = options ?? new List<BRIDATOGestionAccesOption>();
            // The address list is kept as given and may be null. AdhesionPaEnCours treats null
            // like an empty list.
            AdressesPdp = enrAdressesPdp;
        }

        /// <summary>
        /// Retourne une option sur base de la collection spécifiée en paramètre et selon l'option recherchée.
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        protected BRIDATOGestionAccesOption RecupererAccesDepuisOption(BRIDATOEnumOptionWeb? option)
        {
            // A null enum value returns null without scanning. If several options share the same
            // code, the first one in collection order wins.
            return option == null ? null : Options?.FirstOrDefault(s => s.Option == option);
        }
    }
}
