// Part of the payroll engine stand-in (BRIDATO.PaieExpert, vendor assembly; the real calculation
// is the native BridatoMoteurPaie.dll): a payslip from the contract's base salary for the month,
// the monthly variable elements (monthly processing, one line per column, amounts added to the
// gross pay) and the contributions of c_paieacd (percent of the gross pay); net = gross - employee
// contributions. In a reverse payroll the net is given and the base salary is found from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATO.PaieExpert.Calcul.Cache;
using BRIDATO.PaieExpert.Calcul.TraitementMensuel;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.SQL;

namespace BRIDATO.PaieExpert.Calcul.Dossier.Bulletin
{
    internal static class MoteurBulletin
    {
        internal static DateTime Mois(string periode) => DateTime.ParseExact(periode, "yyyyMM", CultureInfo.InvariantCulture);

        internal static string Periode(DateTime mois) => mois.ToString("yyyyMM", CultureInfo.InvariantCulture);

        /// <summary>
        /// Calcule le bulletin (contrat et période renseignés) : renseigne ses totaux et rend ses
        /// lignes. netVise : paie à l'envers, le net à payer voulu.
        /// </summary>
        internal static List<LigneBulletin> Calculer(BRIDATOBddDiaClientCnx cnxDia, BRIDATOBddMySQLCnx cnxPaie, BRIDATOEnrBulletin bulletin, double? netVise = null)
        {
            var salaire = new BRIDATOTableSalaire_de_base(cnxPaie).RecupererSalaireEnVigueur(bulletin.idContrat, Mois(bulletin.sPeriode))
                ?? throw new Exception("Aucun salaire de base pour le contrat " + bulletin.idContrat + " en " + bulletin.sPeriode);
            var elements = GrilleMensuelle.ValeursContrat(cnxPaie, GrilleMensuelle.TypeTraitementMensuel, bulletin.idContrat, bulletin.sPeriode);
            var rubriques = CacheCPaieBRIDATO.Rubriques(cnxDia);
            double tauxSalarial = rubriques.Sum(r => r.TauxSalarial);

            double montantBase = salaire.dMontant;
            if (netVise.HasValue)
            {
                if (tauxSalarial >= 100)
                    throw new Exception("Paie à l'envers impossible : les cotisations salariales atteignent 100 % du brut");
                montantBase = Math.Round(netVise.Value / (1 - tauxSalarial / 100) - elements.Sum(e => e.Valeur), 2);
            }

            var lignes = new List<LigneBulletin>
            {
                new LigneBulletin { Code = "SALBASE", Libelle = "Salaire de base", Base = salaire.dHeures, MontantSalarial = montantBase }
            };
            lignes.AddRange(elements.Select(e => new LigneBulletin { Code = e.Code, Libelle = e.Libelle, MontantSalarial = e.Valeur }));
            double brut = Math.Round(lignes.Sum(l => l.MontantSalarial), 2);

            var cotisations = rubriques.Select(r => new LigneBulletin
            {
                Code = r.Code,
                Libelle = r.Libelle,
                Base = brut,
                TauxSalarial = r.TauxSalarial,
                MontantSalarial = -Math.Round(brut * r.TauxSalarial / 100, 2),
                TauxPatronal = r.TauxPatronal,
                MontantPatronal = Math.Round(brut * r.TauxPatronal / 100, 2)
            }).ToList();
            lignes.AddRange(cotisations);
            bulletin.dBrut = brut;
            bulletin.dCotisations = -cotisations.Sum(l => l.MontantSalarial);
            bulletin.dNet = Math.Round(brut - bulletin.dCotisations, 2);
            return lignes;
        }
    }
}
