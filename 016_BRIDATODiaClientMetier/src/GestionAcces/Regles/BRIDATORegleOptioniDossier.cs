using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Dossier : Dépendant à i-Dossier
    /// L'accès i-Dossier est obligatoire.
    /// </summary>
    public sealed class BRIDATORegleOptioniDossier : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniDossier(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {

        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// Méthode permettant de s'assure que l'accès à i-dossier est bien obligatoire
        /// </summary>
        /// <exception cref="BRIDATOException"></exception>
        public override void VerifierDependances()
        {
            // Si le registre est null ou que l'accès est désactivé	
            if (Option is not { Active: true })
            {
                // A missing option also throws, because the pattern fails on null. i-Dossier must
                // always be present and active.
                throw new BRIDATOException($"{Option?.Nom ?? "i-Dossier"} est obligatoire");
            }
        }

        public override void GenererMessages()
        {
            if (Option == null)
            {
                return;
            }

            var accesParametres = new List<string>
                                  {
                                      Option.Nom
                                  };

            // The mandatory notice is added whenever the option exists, active or not.
            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.iDossierObligatoire, accesParametres);
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Méthode permettant de savoir que l'accès à i-Dossier ne doit pas être modifiable
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Vérification de l'existence de l'option à traiter.
            if (Option == null)
            {
                return;
            }

            // An active i-Dossier is locked. An inactive one stays modifiable so the client can
            // turn it back on.
            Option.Modifiable = !Option.Active;
        }
    }
}
