/*
 * Exposes read-only accounting data of the current dossier through an API: exercises, account
 * lists, general ledger and balance exports, and a count of entry lines. Most methods only fix the
 * account family and delegate to ListeCompteVersListeAPICompte,
 * ListeCompteVersListeAPICompteGeneraux, ExportGrandLivre or ExportBalance. Clients are selected
 * by 'C' and suppliers by 'F'; general accounts use the digits '1' to '9' for the ledger and 'G'
 * for the balance. APIExercices reads exercise dates from EnregDossier. APINombreEcriture loads
 * lines through ContexteD_Compta tables and filters them by date in memory.
 */
using BRIDATO.ICompte.Gestion;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.API;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.SQL;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        #region "API"

        /// <summary>
        /// Retourne la liste des exercices comptables
        /// </summary>
        /// <returns></returns>
        public APIExercicesEntite[] APIExercices()
        {
            // The dossier parameters are read once into a local and used for every exercise below.
            ParametreDossier EnregDossierCompte = EnregDossier;

            List<APIExercicesEntite> listeExo = new List<APIExercicesEntite>();

            // When EcritureSurNP1 is true, the next exercise comes first: it starts the day after
            // FinEx0 and ends one year after FinEx0. For example, FinEx0 2024-12-31 gives
            // 2025-01-01 to 2025-12-31; FinEx0 2024-02-29 ends 2025-02-28, because AddYears clamps
            // the day.
            if (EcritureSurNP1())
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.FinEx0.AddDays(1).ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx0.AddYears(1).ToString("yyyy-MM-dd"), 0));

            // The current exercise is always listed and is the only one flagged 1; every other
            // entry gets 0.
            listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx0.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx0.ToString("yyyy-MM-dd"), 1));

            // Past exercises 1 to 9 follow in that order. Each is added only when both its dates
            // are above DateTime.MinValue, and an unset one does not stop the later ones.
            if (EnregDossierCompte.DebEx1 > DateTime.MinValue && EnregDossierCompte.FinEx1 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx1.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx1.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx2 > DateTime.MinValue && EnregDossierCompte.FinEx2 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx2.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx2.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx3 > DateTime.MinValue && EnregDossierCompte.FinEx3 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx3.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx3.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx4 > DateTime.MinValue && EnregDossierCompte.FinEx4 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx4.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx4.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx5 > DateTime.MinValue && EnregDossierCompte.FinEx5 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx5.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx5.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx6 > DateTime.MinValue && EnregDossierCompte.FinEx6 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx6.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx6.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx7 > DateTime.MinValue && EnregDossierCompte.FinEx7 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx7.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx7.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx8 > DateTime.MinValue && EnregDossierCompte.FinEx8 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx8.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx8.ToString("yyyy-MM-dd"), 0));

            if (EnregDossierCompte.DebEx9 > DateTime.MinValue && EnregDossierCompte.FinEx9 > DateTime.MinValue)
                listeExo.Add(new APIExercicesEntite(EnregDossierCompte.DebEx9.ToString("yyyy-MM-dd"), EnregDossierCompte.FinEx9.ToString("yyyy-MM-dd"), 0));

            // Every date is formatted yyyy-MM-dd, so the array is in insertion order, not sorted
            // by date.
            return listeExo.ToArray();
        }

        /// <summary>
        /// Retourne la liste des comptes clients
        /// </summary>
        /// <returns></returns>
        public APICompteEntite[] APIComptesClients()
        {
            // 'C' is the prefix that selects client accounts; the supplier list passes 'F'.
            return (ListeCompteVersListeAPICompte('C'));
        }

        /// <summary>
        /// Retourne la liste des comptes fourniseurs
        /// </summary>
        /// <returns></returns>
        public APICompteEntite[] APIComptesFournisseurs()
        {
            return (ListeCompteVersListeAPICompte('F'));
        }
        
        /// <summary>
        /// Retourne la liste des comptes généraux
        /// </summary>
        /// <returns></returns>
        public APICompteEntite[] APIComptesGeneraux()
        {
            // General accounts have their own helper, which takes no prefix.
            return (ListeCompteVersListeAPICompteGeneraux());
        }
        
        /// <summary>
        /// Export du grand livre des comptes clients
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="Lettrage"></param>
        /// <param name="IdsEcritures"></param>
        /// <param name="IdsLgnEcritures"></param>
        /// <param name="DateDebutModification"></param>
        /// <param name="DateFinModification"></param>
        /// <param name="recupererAnalytique"></param>
        /// <param name="recupererEcheances"></param>
        /// <param name="recupererANouveau"></param>
        /// <param name="recupererEcritureId"></param>
        /// <param name="dictionnaireParitesLibIso"></param>
        /// <returns></returns>
        public APIGrandLivreEntite[] APIGrandLivreClients(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, char Lettrage, int[] IdsEcritures, int[] IdsLgnEcritures, DateTime? DateDebutModification, DateTime? DateFinModification, Boolean recupererAnalytique, Boolean recupererEcheances, Boolean recupererANouveau, Boolean recupererEcritureId, Dictionary<string,string> dictionnaireParitesLibIso)
        {
            // ExportGrandLivre takes an array of prefixes; clients pass a single 'C'.
            return ExportGrandLivre(new char[] { 'C' }, CptDebut, CptFin, DateDebut, DateFin, Lettrage, IdsEcritures, IdsLgnEcritures, DateDebutModification, DateFinModification, recupererAnalytique, recupererEcheances, recupererANouveau, recupererEcritureId, dictionnaireParitesLibIso);
        }

        /// <summary>
        /// Export du grand livre des comptes fournisseurs
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="Lettrage"></param>
        /// <param name="IdsEcritures"></param>
        /// <param name="IdsLgnEcritures"></param>
        /// <param name="DateDebutModification"></param>
        /// <param name="DateFinModification"></param>
        /// <param name="recupererAnalytique"></param>
        /// <param name="recupererEcheances"></param>
        /// <param name="recupererANouveau"></param>
        /// <param name="recupererEcritureId"></param>
        /// <param name="dictionnaireParitesLibIso"></param>
        /// <returns></returns>
        public APIGrandLivreEntite[] APIGrandLivreFournisseurs(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, char Lettrage, int[] IdsEcritures, int[] IdsLgnEcritures, DateTime? DateDebutModification, DateTime? DateFinModification, Boolean recupererAnalytique, Boolean recupererEcheances, Boolean recupererANouveau, Boolean recupererEcritureId, Dictionary<string, string> dictionnaireParitesLibIso)
        {
            return ExportGrandLivre(new char[] { 'F' }, CptDebut, CptFin, DateDebut, DateFin, Lettrage, IdsEcritures, IdsLgnEcritures, DateDebutModification, DateFinModification, recupererAnalytique, recupererEcheances, recupererANouveau, recupererEcritureId, dictionnaireParitesLibIso);
        }

        /// <summary>
        /// Export du grand livre des comptes généraux
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="Lettrage"></param>
        /// <param name="IdsEcritures"></param>
        /// <param name="IdsLgnEcritures"></param>
        /// <param name="DateDebutModification"></param>
        /// <param name="DateFinModification"></param>
        /// <param name="recupererAnalytique"></param>
        /// <param name="recupererEcheances"></param>
        /// <param name="recupererANouveau"></param>
        /// <param name="recupererEcritureId"></param>
        /// <param name="dictionnaireParitesLibIso"></param>
        /// <returns></returns>
        public APIGrandLivreEntite[] APIGrandLivreGeneraux(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, char Lettrage, int[] IdsEcritures, int[] IdsLgnEcritures, DateTime? DateDebutModification, DateTime? DateFinModification, Boolean recupererAnalytique, Boolean recupererEcheances, Boolean recupererANouveau, Boolean recupererEcritureId, Dictionary<string, string> dictionnaireParitesLibIso)
        {
            // General accounts pass the digits '1' to '9' as the prefix set, where clients and
            // suppliers pass a single letter.
            return ExportGrandLivre(new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' }, CptDebut, CptFin, DateDebut, DateFin, Lettrage, IdsEcritures, IdsLgnEcritures, DateDebutModification, DateFinModification, recupererAnalytique, recupererEcheances, recupererANouveau, recupererEcritureId, dictionnaireParitesLibIso);
        }

        /// <summary>
        /// Export de la balance des comptes clients via API
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="recupererANouveau"></param>
        /// <returns></returns>
        public APIBalanceEntite[] APIBalanceClients(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, Boolean recupererANouveau)
        {
            return ExportBalance('C', CptDebut, CptFin, DateDebut, DateFin, recupererANouveau);
        }

        /// <summary>
        /// Export de la balance des comptes fournisseurs via API
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="recupererANouveau"></param>
        /// <returns></returns>
        public APIBalanceEntite[] APIBalanceFournisseurs(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, Boolean recupererANouveau)
        {
            return ExportBalance('F', CptDebut, CptFin, DateDebut, DateFin, recupererANouveau);
        }

        /// <summary>
        /// Export de la balance des comptes généraux via API
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <param name="recupererANouveau"></param>
        /// <returns></returns>
        public APIBalanceEntite[] APIBalanceGeneraux(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin, Boolean recupererANouveau)
        {
            // ExportBalance takes one char, so general accounts use 'G' here instead of the digit
            // array used for the ledger.
            return ExportBalance('G', CptDebut, CptFin, DateDebut, DateFin, recupererANouveau);
        }

        /// <summary>
        /// Export du nombre d'écriture via API
        /// </summary>
        /// <param name="CptDebut"></param>
        /// <param name="CptFin"></param>
        /// <param name="DateDebut"></param>
        /// <param name="DateFin"></param>
        /// <returns></returns>
        public int APINombreEcriture(string CptDebut, string CptFin, DateTime DateDebut, DateTime DateFin)
        {
            // DateExerciceValide fills this through ref; it decides below whether the history
            // tables or the current tables are read.
            Boolean exoAuto = false;

            // Invalid dates throw BRIDATOException instead of returning a count.
            if (!DateExerciceValide(DateDebut, DateFin, ref exoAuto))
                throw new BRIDATO.Util.BRIDATOException("Les dates sont incorrectes !");

            // Doubling apostrophes keeps the bound inside its quoted SQL literal, for example
            // "C'A" becomes "C''A". A null bound is formatted by string.Format as an empty
            // literal.
            string cptDebutSql = CptDebut?.Replace("'", "''");
            string cptFinSql = CptFin?.Replace("'", "''");

            if (exoAuto)
            {
                // Loads the lines whose account lies in the range into
                // TableHistoLigneEcriture.Entites. BETWEEN includes both bounds.
                ContexteD_Compta.TableHistoLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");

                // Joins on HeCode against whatever TableHistoEcriture.Entites already holds, since
                // this method does not load that table. The movement date combines the entry's
                // year and month with the line's day, both date bounds are inclusive, and lines
                // are counted, so one entry with three lines in range counts 3.
                var ecrituresFiltrees = from HistoLignesEcritures in ContexteD_Compta.TableHistoLigneEcriture.Entites
                                        join HistoEcritures in ContexteD_Compta.TableHistoEcriture.Entites on HistoLignesEcritures.HeCode equals HistoEcritures.Id
                                        select new { HistoLignesEcritures, HistoEcritures } into a
                                        where new DateTime(a.HistoEcritures.Annee, a.HistoEcritures.Mois, a.HistoLignesEcritures.Jour) >= DateDebut
                                        && new DateTime(a.HistoEcritures.Annee, a.HistoEcritures.Mois, a.HistoLignesEcritures.Jour) <= DateFin
                                        select a.HistoLignesEcritures.Id;

                return (ecrituresFiltrees.Count());
            }
            else
            {
                // Same account-range load as above, on the current lines table.
                ContexteD_Compta.TableLigneEcriture.SelectEnrsParCondition(string.Format("(CPT_CODE BETWEEN '{0}' AND '{1}') ", cptDebutSql, cptFinSql), "", "");

                // Same join and inclusive date filter, with EcrCode linking each line to
                // TableEcriture.Entites.
                var ecrituresFiltrees = from LignesEcritures in ContexteD_Compta.TableLigneEcriture.Entites
                                        join Ecritures in ContexteD_Compta.TableEcriture.Entites on LignesEcritures.EcrCode equals Ecritures.Id
                                        select new { LignesEcritures, Ecritures } into a
                                        where new DateTime(a.Ecritures.Annee, a.Ecritures.Mois, a.LignesEcritures.Jour) >= DateDebut
                                        && new DateTime(a.Ecritures.Annee, a.Ecritures.Mois, a.LignesEcritures.Jour) <= DateFin
                                        select a.LignesEcritures.Id;

                // The result is the number of matching lines, not the number of distinct entries.
                return (ecrituresFiltrees.Count());
            }
        }

        #endregion
    }
}
