/*
 * Describes one selectable value under an access option: its enum option, label, enum name, token
 * cost and whether it is active. Both constructors fill Libelle from
 * BRIDATOMetierGestionAcces.RecupererDescription and NomOption from the enum name, differing only
 * in token cost. Clone copies all five properties into a new instance.
 */
using System;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Modeles
{
    public sealed class ValeurDisponible : ICloneable
    {
        /// <summary>
        /// Defaults to true, including for the parameterless constructor that Clone and object
        /// initializers use.
        /// </summary>
        public bool Active { get; set; } = true;

        public BRIDATOEnumOptionWeb? Option { get; set; }

        public string Libelle { get; set; }

        public string NomOption { get; set; }

        public int CoutJeton { get; set; }

        public ValeurDisponible() { }

        public ValeurDisponible(BRIDATOEnumOptionWeb optionWeb)
        {
            Option = optionWeb;
            CoutJeton = 0;
            Libelle = Option is null ? string.Empty : BRIDATOMetierGestionAcces.RecupererDescription(Option.Value);

            if (Option is not null)
            {
                NomOption = Option.ToString();
            }
        }

        public ValeurDisponible(BRIDATOEnumOptionWeb optionWeb, int coutJeton)
        {
            Option = optionWeb;
            CoutJeton = coutJeton;

            Libelle = Option is null ? string.Empty : BRIDATOMetierGestionAcces.RecupererDescription(Option.Value);

            if (Option is not null)
            {
                NomOption = Option.ToString();
            }
        }

        public object Clone() =>
            new ValeurDisponible
            {
                Active = Active,
                CoutJeton = CoutJeton,
                Option = Option,
                Libelle = Libelle,
                NomOption = NomOption,
            };
    }
}
