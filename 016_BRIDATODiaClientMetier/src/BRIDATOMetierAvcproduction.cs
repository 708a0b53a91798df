using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Avancement de la production (AVCPRODUCTION*) : valeurs par période des dossiers, regroupées
    /// par dossier > NIC (AVCPRODADR_REGROUP) > code > journal (AVCPRODADR_REGROUP2) > périodes,
    /// liste des codes et sauvegarde des valeurs saisies.
    /// </summary>
    public class BRIDATOMetierAvcproduction : BRIDATOMetierDia
    {
        public BRIDATOMetierAvcproduction(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        { }

        public class RegroupDossier
        {
            public long idAdr;
            /// <summary> Totaux par période des codes regroupés (NIC ou journal), toutes lignes du dossier confondues</summary>
            public BRIDATOEnrAvcproductionadr[] totaux;
            public RegroupNic[] tabnic;
        }

        public class RegroupNic
        {
            public string sNic;
            public RegroupCode[] tabcode;
        }

        public class RegroupCode
        {
            public BRIDATOEnrAvcproduction Code;
            public RegroupJournal[] tabjournal;
        }

        public class RegroupJournal
        {
            public string sJournal;
            /// <summary> Une valeur par période, dans l'ordre des périodes</summary>
            public BRIDATOEnrAvcproductionadr[] tabvaleur;
        }

        /// <summary> Valeurs comptables des dossiers sur la période fiscale (dates AAAAMM ou AAAAMMJJ)</summary>
        public RegroupDossier[] recupValeursPeriodeCompta(string debut, string fin, long[] tabadrid)
        {
            return recupValeursPeriode(new BRIDATOAvcFiltre { debut = mois(debut), fin = mois(fin), tabadrid = tabadrid, type = BRIDATOEnumAvcTypeProduction.COMPTA });
        }

        /// <summary> Valeurs de paie des dossiers sur la période (dates AAAAMM ou AAAAMMJJ)</summary>
        public RegroupDossier[] recupValeursPeriodePaie(string debut, string fin, long[] tabadrid)
        {
            return recupValeursPeriode(new BRIDATOAvcFiltre { debut = mois(debut), fin = mois(fin), tabadrid = tabadrid, type = BRIDATOEnumAvcTypeProduction.PAIE });
        }

        /// <summary>
        /// Valeurs enregistrées répondant au filtre, complétées des lignes vierges des codes à
        /// afficher (sauf masqueLignesVides), regroupées par dossier.
        /// </summary>
        public RegroupDossier[] recupValeursPeriode(BRIDATOAvcFiltre filtre)
        {
            var table = new BRIDATOTableAvcproductionadr(cnx);
            string debut = BRIDATODate.DateTimeVersDateChaine(filtre.debut, BRIDATODate.Format.AAAAMM);
            string fin = BRIDATODate.DateTimeVersDateChaine(filtre.fin, BRIDATODate.Format.AAAAMM);

            var valeurs = table.recupValeursPeriodesDossiers(filtre);
            valeurs = table.CompleteCodeManquants(valeurs, filtre.tabadrid, debut, fin, filtre.type, filtre.masqueLignesVides);
            string[] periodes = table.CalculPeriode(debut, fin, filtre.type);

            var retour = new List<RegroupDossier>();
            foreach (long adrid in filtre.tabadrid)
            {
                var lignes = valeurs.Where(T => T.idAdr == adrid).ToArray();
                var dossier = new RegroupDossier { idAdr = adrid };
                dossier.tabnic = lignes.GroupBy(T => T.sRegroup).OrderBy(T => T.Key).Select(nic => new RegroupNic
                {
                    sNic = nic.Key,
                    tabcode = nic.GroupBy(T => T.oAvcproduction).OrderBy(T => T.Key.itrie).ThenBy(T => T.Key.sCode).Select(code => new RegroupCode
                    {
                        Code = code.Key,
                        tabjournal = code.GroupBy(T => T.sRegroup2).OrderBy(T => T.Key).Select(journal => new RegroupJournal
                        {
                            sJournal = journal.Key,
                            tabvaleur = journal.OrderBy(T => Array.IndexOf(periodes, T.sAaaamm)).ToArray()
                        }).ToArray()
                    }).ToArray()
                }).ToArray();

                // Les codes éclatés par NIC ou par journal sont totalisés par période sur le dossier
                dossier.totaux = lignes.Where(T => T.oAvcproduction.bRegroup || T.oAvcproduction.bRegroup2)
                    .GroupBy(T => new { code = T.oAvcproduction, T.sAaaamm })
                    .OrderBy(T => T.Key.code.itrie).ThenBy(T => T.Key.code.sCode).ThenBy(T => Array.IndexOf(periodes, T.Key.sAaaamm))
                    .Select(T => new BRIDATOEnrAvcproductionadr { idAdr = adrid, oAvcproduction = T.Key.code, sAaaamm = T.Key.sAaaamm, rReal = T.Sum(v => v.rValeur) })
                    .ToArray();
                retour.Add(dossier);
            }
            return retour.ToArray();
        }

        /// <summary> Tous les codes de production avec leur famille, dans l'ordre famille puis code</summary>
        public BRIDATOEnrAvcproduction[] recupCodesProd()
        {
            return new BRIDATOTableAvcproduction(cnx).enregistrements.OrderBy(T => T.itrie).ToArray();
        }

        /// <summary> Enregistre les valeurs saisies : les lignes vierges sont créées, les lignes lues modifiées</summary>
        public BRIDATOEnrAvcproductionadr[] sauvegardeValeurs(BRIDATOEnrAvcproductionadr[] tabvaleurs)
        {
            return new BRIDATOTableAvcproductionadr(cnx).SauvegardeEnregistrements(tabvaleurs);
        }

        private static DateTime mois(string date)
        {
            return BRIDATODate.DateChaineVersDateTime(date.Substring(0, 6), BRIDATODate.Format.AAAAMM);
        }
    }
}
