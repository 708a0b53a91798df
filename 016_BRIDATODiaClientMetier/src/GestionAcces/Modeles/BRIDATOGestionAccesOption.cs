/*
 * Holds one access option for access management: its display data, token cost, flags naming its
 * access family, the values a user can pick under it, and messages that rule classes add. Rule
 * classes read the flags and Active, set Modifiable and fill Messages. Reading
 * ValeursDisponiblesOrdonnees re-sorts the stored value list for the accounting and Waibi
 * families. Clone gives an independent copy with fresh messages and cloned values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Tuiles.Enum;
using BRIDATO.DiaClient.Metier.GestionAcces.Enums;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.GestionAcces.Modeles
{
    public class BRIDATOGestionAccesOption : ICloneable
    {
        /// <summary>
        /// Option ids at or below this bound count as personal tiles; see AccesPerso.
        /// </summary>
        private const int IdAPartirDuquelLesTuilesSontDesTuilesPerso = -2001;
        private IList<ValeurDisponible> _valeursDisponibles;

        public string Nom { get; set; }

        public bool Modifiable { get; set; } = true;

        public BRIDATOEnumOptionWeb? Option { get; set; }

        public int? OptionId { get; set; }

        public BRIDATOEnumTuileGroupe? Groupe { get; set; }

        public bool Active { get; set; }

        public string UrlImage { get; set; }

        public int CoutJeton { get; set; }

        public int? CoutJetonAffichage { get; set; }

        public string BadgeDescription { get; set; }

        public bool BadgeVisible { get; set; }

        /// <summary>
        /// A null OptionId gives false through the lifted comparison; for example -2001 or -2500
        /// yields true and -2000 yields false.
        /// </summary>
        public bool AccesPerso => OptionId <= IdAPartirDuquelLesTuilesSontDesTuilesPerso;

        public bool AccesComptabilite { get; set; }

        public bool AccesIFacture { get; set; }

        public bool AccesPaie { get; set; }

        public bool AccesBridatoPaie { get; set; }

        public bool AccesMeg { get; set; }

        public bool AccesTSFacture { get; set; }

        public bool AccesWaibi { get; set; }

        public bool AccesGedMailAuto { get; set; }

        public IList<ValeurDisponible> ValeursDisponibles
        {
            get
            {
                // A null assigned through the setter is also replaced here, so the getter never
                // returns null.
                _valeursDisponibles ??= new List<ValeurDisponible>();
                return _valeursDisponibles;
            }

            set { _valeursDisponibles = value; }
        }

        /// <summary>
        /// Reading this has a side effect: for the accounting and Waibi families it replaces the
        /// stored list with a sorted copy, so a reference held to the old list no longer matches
        /// ValeursDisponibles.
        /// </summary>
        public IList<ValeurDisponible> ValeursDisponiblesOrdonnees => RecupererValeursDisponiblesOrdonnees();

        private IList<ValeurDisponible> RecupererValeursDisponiblesOrdonnees()
        {
            // Going through ValeursDisponibles first ensures _valeursDisponibles is non-null; an
            // empty list is returned as is.
            if (!ValeursDisponibles.Any())
            {
                return _valeursDisponibles;
            }

            // Accounting takes precedence, so an option flagged for both families is sorted with
            // the accounting table only; options with neither flag keep their stored order.
            if (AccesComptabilite)
            {
                return TrierValeursDisponiblesAccesComptabilite();
            }

            if (AccesWaibi)
            {
                return TrierValeursDisponiblesAccesWaibi();
            }

            return _valeursDisponibles;
        }

        private IList<ValeurDisponible> TrierValeursDisponiblesAccesComptabilite()
        {
            // Rank of each accounting value; for example AT_GedCptaAuto, AT_Comptable,
            // AT_GedCptaGED come out as AT_Comptable, AT_GedCptaGED, AT_GedCptaAuto (ranks 0, 1,
            // 4).
            Dictionary<BRIDATOEnumOptionWeb, int> ordreAccesComptabilite = new()
            {
                { BRIDATOEnumOptionWeb.AT_Comptable, 0 },
                { BRIDATOEnumOptionWeb.AT_GedCptaGED, 1 },
                { BRIDATOEnumOptionWeb.AT_GedCptaIFacture, 2 },
                { BRIDATOEnumOptionWeb.AT_GedCptaIFactureOuGED, 3 },
                { BRIDATOEnumOptionWeb.AT_GedCptaAuto, 4 },
                { BRIDATOEnumOptionWeb.AT_GedCptaAutoRestreint, 5 },
                { BRIDATOEnumOptionWeb.AT_GedCptaAutoTout, 6 }
            };

            // ToList runs the sort here. A value with no Option throws BRIDATOException, and a
            // value missing from the table throws KeyNotFoundException. OrderBy is stable, so
            // equal keys keep their order.
            _valeursDisponibles = _valeursDisponibles.OrderBy(s =>
            {
                if (s.Option is null)
                {
                    throw new BRIDATOException("Une erreur est survenue sur la réorganisation est valeurs disponibles pour l'accès Comptabilité");
                }

                return ordreAccesComptabilite[s.Option.Value];
            }).ToList();

            return _valeursDisponibles;
        }

        private IList<ValeurDisponible> TrierValeursDisponiblesAccesWaibi()
        {
            // The accounting sort's rules hold here with only two ranked values, and the sorted
            // list likewise replaces the stored one.
            Dictionary<BRIDATOEnumOptionWeb, int> ordreAccesWaibi = new()
            {
                { BRIDATOEnumOptionWeb.AT_WaibiCoffre, 0 },
                { BRIDATOEnumOptionWeb.AT_InfosImpayeWaibi, 1 }
            };

            _valeursDisponibles = _valeursDisponibles.OrderBy(s =>
            {
                if (s.Option is null)
                {
                    throw new BRIDATOException("Une erreur est survenue sur la réorganisation est valeurs disponibles pour l'accès Waibi");
                }

                return ordreAccesWaibi[s.Option.Value];
            }).ToList();

            return _valeursDisponibles;
        }

        /// <summary>
        /// Clones each ValeurDisponible so the copy's values can change without touching this
        /// option, and starts with empty Messages and Modifiable true instead of copying them.
        /// </summary>
        public object Clone() =>
            new BRIDATOGestionAccesOption
            {
                Option = Option,
                AccesBridatoPaie = AccesBridatoPaie,
                AccesComptabilite = AccesComptabilite,
                AccesIFacture = AccesIFacture,
                BadgeVisible = BadgeVisible,
                BadgeDescription = BadgeDescription,
                AccesGedMailAuto = AccesGedMailAuto,
                AccesMeg = AccesMeg,
                AccesPaie = AccesPaie,
                AccesTSFacture = AccesTSFacture,
                AccesWaibi = AccesWaibi,
                Active = Active,
                CoutJeton = CoutJeton,
                CoutJetonAffichage = CoutJetonAffichage,
                Groupe = Groupe,
                Messages = new Dictionary<BRIDATOEnumGestionAccesMessage, List<string>>(),
                Modifiable = true,
                Nom = Nom,
                OptionId = OptionId,
                UrlImage = UrlImage,
                ValeursDisponibles = ValeursDisponibles.Select(s => (ValeurDisponible)s.Clone()).ToList(),
            };

        /// <summary>
        /// Keyed by message kind with that message's string parameters; rule classes fill it with
        /// Dictionary.Add, which throws ArgumentException if the same kind is added twice.
        /// </summary>
        public Dictionary<BRIDATOEnumGestionAccesMessage, List<string>> Messages { get; set; } = new();
    }
}
