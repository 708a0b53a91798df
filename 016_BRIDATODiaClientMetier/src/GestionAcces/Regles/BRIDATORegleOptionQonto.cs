/*
 * Applies the Qonto rule: the option needs a manager record with a non-empty last name (sNom) and
 * first name (sPrenom). VerifierDependances throws for an active option without it.
 * GenererMessages records QontoNecessiteDirigeant whenever the record is incomplete, active or
 * not, while CalculerSiModifiable locks only an inactive option in that case.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    public sealed class BRIDATORegleOptionQonto : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        /// <summary>
        /// Supplied by the caller; a null record is handled in every method like an incomplete one.
        /// </summary>
        private readonly BRIDATOEnrCorresp _enrCorrespondantResponsable;

        public BRIDATORegleOptionQonto(
            BRIDATOGestionAccesOption option,
            ICollection<BRIDATOGestionAccesOption> options,
            BRIDATOEnrCorresp enrCorrespondantResponsable
        ) : base(option, options)
        {
            _enrCorrespondantResponsable = enrCorrespondantResponsable;
        }

        public override void VerifierDependances()
        {
            if (Option is null || !Option.Active)
            {
                return;
            }

            // Requires a manager record with non-empty last and first names; only applies when
            // Option.Active is set.
            if (_enrCorrespondantResponsable is null || string.IsNullOrEmpty(_enrCorrespondantResponsable.sNom) || string.IsNullOrEmpty(_enrCorrespondantResponsable.sPrenom))
            {
                throw new BRIDATOException($"L'option {Option.Nom ?? "Qonto"} est active alors que le dirigeant n'est pas renseigné correctement (nom/prénom)");
            }
        }

        public override void GenererMessages()
        {
            if (Option is null)
            {
                return;
            }

            if (_enrCorrespondantResponsable is not null && !string.IsNullOrEmpty(_enrCorrespondantResponsable.sNom) && !string.IsNullOrEmpty(_enrCorrespondantResponsable.sPrenom))
            {
                return;
            }

            // Single parameter: the option name, which may itself be null.
            List<string> parametres = new()
            {
                Option.Nom,
            };

            Option.Messages.Add(BRIDATOEnumGestionAccesMessage.QontoNecessiteDirigeant, parametres);
        }

        public override void CalculerSiModifiable()
        {
            if(Option is null)
            { 
                return;
            }

            // An active option keeps its current Modifiable value even with an incomplete record,
            // and this method never sets Modifiable back to true.
            if (!Option.Active)
            {
                if (_enrCorrespondantResponsable is null || string.IsNullOrEmpty(_enrCorrespondantResponsable.sNom) || string.IsNullOrEmpty(_enrCorrespondantResponsable.sPrenom))
                {
                    Option.Modifiable = false;
                }
            }
        }
    }
}
