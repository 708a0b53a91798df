using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.DiaClient.Metier.GestionAcces.Interfaces;
using BRIDATO.DiaClient.Metier.GestionAcces.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Regles
{
    /// <summary>
    /// Rule for the i-Salarié option: it depends on i-Paie or i-Paie (BRIDATO Paie) being active.
    /// </summary>
    public sealed class BRIDATORegleOptioniSalarie : BRIDATORegleOptionBase, IACDGestionAccesRegleOption
    {
        public BRIDATORegleOptioniSalarie(BRIDATOGestionAccesOption option, ICollection<BRIDATOGestionAccesOption> options) : base(option, options)
        {
        }

        public override void VerifierDependances()
        {
            if (Option is null)
            {
                return;
            }

            // Each dependency is the first option carrying the flag. A missing one gives null, and
            // its default name is then used in the texts.
            BRIDATOGestionAccesOption optionAccesPaie = Options.FirstOrDefault(s => s.AccesPaie);
            BRIDATOGestionAccesOption optionAccesBridatoPaie = Options.FirstOrDefault(s => s.AccesBridatoPaie);

            // An active i-Paie alone satisfies the dependency, and so does an active BRIDATO Paie
            // below; only an active i-Salarié with neither of them throws.
            if (optionAccesPaie?.Active == true)
            {
                return;
            }

            if (optionAccesBridatoPaie?.Active != true)
            {
                if (!Option.Active)
                {
                    return;
                }
                throw new BRIDATOException($"L'accès à {optionAccesPaie?.Nom ?? "i-Paie"} ou {optionAccesBridatoPaie?.Nom ?? "i-Paie (BRIDATO Paie)"} est requis pour activer {Option.Nom ?? "i-Salarié"}");
            }
        }

        public override void GenererMessages()
        {
            if (Option is null)
            {
                return;
            }

            BRIDATOGestionAccesOption optionAccesPaie = Options.FirstOrDefault(s => s.AccesPaie);
            BRIDATOGestionAccesOption optionAccesBridatoPaie = Options.FirstOrDefault(s => s.AccesBridatoPaie);

            if (optionAccesPaie?.Active == true || optionAccesBridatoPaie?.Active == true)
            {
                return;
            }

            List<string> parametres = new()
            {
                Option.Nom,
                optionAccesPaie?.Nom ?? "i-Paie",
                optionAccesBridatoPaie?.Nom ?? "i-Paie (BRIDATO Paie)",
            };

            // AccesRequis is used when both dependency options exist, and AccesRequisSioui when
            // either is absent. The parameter order is this option, i-Paie, then BRIDATO Paie.
            BRIDATOEnumGestionAccesMessage message =
                optionAccesPaie is not null &&
                optionAccesBridatoPaie is not null
                    ? BRIDATOEnumGestionAccesMessage.AccesRequis
                    : BRIDATOEnumGestionAccesMessage.AccesRequisSioui;

            Option.Messages.Add(message, parametres);
        }

        public override void CalculerSiModifiable()
        {
            if (Option is null)
            {
                return;
            }

            BRIDATOGestionAccesOption optionAccesPaie = Options.FirstOrDefault(s => s.AccesPaie);
            BRIDATOGestionAccesOption optionAccesBridatoPaie = Options.FirstOrDefault(s => s.AccesBridatoPaie);

            // Locks the option when neither the i-Paie nor the BRIDATO Paie option is active; this never sets
            // Modifiable back to true.
            if (optionAccesPaie?.Active != true && optionAccesBridatoPaie?.Active != true)
            {
                Option.Modifiable = false;
            }
        }
    }
}
