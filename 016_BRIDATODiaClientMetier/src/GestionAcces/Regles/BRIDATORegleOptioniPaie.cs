using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <inheritdoc />
    /// <summary>
    /// i-Paie : Dépendant à BRIDATO Paie
    /// </summary>
    public sealed class BRIDATORegleOptioniPaie : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniPaie(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption.VerifierDependances" />
        /// <summary>
        /// La dépendance n'est plus nécessaire. i-Paie peut être actif sans BRIDATO Paie.
        /// </summary>
        public override void VerifierDependances()
        {
            // BRIDATO Paie n'est plus une dépendance pour i paie.
        }

        public override void GenererMessages()
        {
            if (Option == null)
            {
                return;
            }
            // The first option flagged AccesBridatoPaie is used. An absent one means no message
            // is added.
            var accesBridatoPaie = Options?.FirstOrDefault(s => s.AccesBridatoPaie);

            // BRIDATO Paie n'est plus une dépendance pour i-paie. Vérification de l'accès BRIDATO Paie dans les options	
            if (accesBridatoPaie == null || !accesBridatoPaie.Active)
            {
                return;
            }

            // Message indiquant la relation entre option x et accès comptable à BRIDATO Paie	
            var accesParametres = new List<string>
                                  {
                                      Option.Nom,
                                      accesBridatoPaie.Nom
                                  };
            // Ajout du message
            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.iPaieNonModifiable, accesParametres);
        }

        /// <inheritdoc cref="IACDGestionAccesRegleOption" />
        /// <summary>
        /// Vérifie si l'option i-Paie peut être modifier ou non en fonction de l'accès BRIDATO Paie.
        /// </summary>
        public override void CalculerSiModifiable()
        {
            // Si le registre est null
            if (Option == null)
            {
                return;
            }

            // Recherche de l'accès BRIDATO Paie dans les options.	
            var accesBridatoPaie = Options?.FirstOrDefault(s => s.AccesBridatoPaie);

            // Vérification de la dépendance : si l'accès BRIDATO Paie est activé.	
            if (accesBridatoPaie != null && accesBridatoPaie.Active)
            {
                // Indication que l'option n'est plus modifiable si l'accès BRIDATO Paie est activé.

                Option.Modifiable = false;
            }

        }
    }
}
