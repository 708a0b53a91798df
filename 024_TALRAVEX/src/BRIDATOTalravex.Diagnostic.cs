/*
 * Turns OCR characters into invoice totals. RecoMontant reads signed integer amounts in cents from
 * the character stream. The RecoTTCHTTVA methods look for two, three or four HT/TVA candidates
 * with distinct rates that can make up a TTC total. AddMontantFacture records accepted
 * combinations in montantsFacture with a weight, and only raises the weight when that TTC value is
 * already listed. Rates are integers in hundredths of a percent, checked for dateencours against
 * the tiers' own list when it is non-empty and against the global tauxTVA otherwise. A candidate
 * lacking a rate forced by the tiers' zones is dropped.
 */
using BRIDATO.Util;
using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        #region TTC HTTVA

        /// <summary>
        /// Récupère les valeurs passé en paramètre ainsi que les totaux HT et TVA
        /// </summary>
        /// <param name="ttc"></param>
        /// <param name="mtsHTParTTC"></param>
        /// <param name="mtsHTParTTC2V"></param>
        /// <returns></returns>
        HashSet<MontantHT> RecoTTCHTTVA2taux(Montant ttc, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC, Dictionary<int, List<int[]>> mtsHTParTTC2V)
        {
            //TTC = HT + TVA
            HashSet<MontantHT> montantsht = new HashSet<MontantHT>();
            // Each entry under ttc.value is a pair of keys into mtsHTParTTC, so both keys must
            // exist there; every candidate of the first key is tried with every candidate of the
            // second that has a different rate.
            if (mtsHTParTTC2V.ContainsKey(ttc.value))
                foreach (var mtsht in mtsHTParTTC2V[ttc.value])
                    foreach (var mtht0 in mtsHTParTTC[mtsht[0]])
                        foreach (var mtht1 in mtsHTParTTC[mtsht[1]].Where(T => T.taux != mtht0.taux))
                        {
                            // A fresh set per combination keeps a rejected attempt from leaking
                            // couples into the next one.
                            HashSet<MontantHT> lesmontantshtencours = new HashSet<MontantHT>();
                            AjouteCouple(lesmontantshtencours, mtht0.HT, mtht0.TVA, true);
                            AjouteCouple(lesmontantshtencours, mtht1.HT, mtht1.TVA, true);
                            // The count is 2 only when both couples actually ended up in the set
                            // after AjouteCouple.
                            if (lesmontantshtencours.Count == 2)
                            {
                                //sauvegarde des calculs si ca tombe a 0%
                                if (mtht0.taux == 0 || mtht1.taux == 0)
                                    montantsht = lesmontantshtencours;
                                else
                                {
                                    // The first combination without a 0% rate is recorded with
                                    // weight 5 and stops the search.
                                    AddMontantFacture(ttc, lesmontantshtencours, 5);
                                    // What is returned is the last 0% combination saved before
                                    // this point, or an empty set, not the combination just
                                    // recorded.
                                    return montantsht;
                                }
                            }
                        }

            // Reached when no combination without a 0% rate was found; later 0% combinations
            // overwrite earlier ones, so the last one found is returned and none of them is
            // recorded here.
            return montantsht;
        }
        /// <summary>
        /// Récupère les valeurs passé en paramètre ainsi que les totaux HT et TVA
        /// </summary>
        /// <param name="ttc"></param>
        /// <param name="mtsHTParTTC"></param>
        /// <param name="mtsHTParTTC2V"></param>
        /// <returns></returns>
        HashSet<MontantHT> RecoTTCHTTVA3taux(Montant ttc, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC, Dictionary<int, List<int[]>> mtsHTParTTC2V)
        {
            HashSet<MontantHT> montantsht = new HashSet<MontantHT>();
            // Pruning: if the first three positive keys, in enumeration order and excluding ttc
            // itself, cannot reach ttc, no search is made. Example: ttc 1000 with keys 500, 300
            // and 100 gives 1000 - 900 = 100 > 0, so an empty set is returned.
            if (ttc.value > 0)
                if (ttc.value - mtsHTParTTC.Where(T => T.Key > 0 && T.Key != ttc.value).Select(T => T.Key).Take(3).Sum() > 0)
                    return montantsht;
            // Mirror check for a negative total, taking the last three negative keys of the
            // enumeration.
            if (ttc.value < 0)
                if (ttc.value - mtsHTParTTC.Where(T => T.Key < 0 && T.Key != ttc.value).Reverse().Select(T => T.Key).Take(3).Sum() < 0)
                    return montantsht;

            // For each key k other than ttc whose remainder ttc - k is listed in mtsHTParTTC2V,
            // one candidate of k is joined with a pair covering the remainder. All three rates
            // must differ.
            foreach (var mtht in mtsHTParTTC.Where(T => T.Key != ttc.value && mtsHTParTTC2V.ContainsKey(ttc.value - T.Key)))
                foreach (var mtht0 in mtht.Value)
                    foreach (var mtsht in mtsHTParTTC2V[ttc.value - mtht.Key])
                        foreach (var mtht1 in mtsHTParTTC[mtsht[0]].Where(T => T.taux != mtht0.taux))
                            foreach (var mtht2 in mtsHTParTTC[mtsht[1]].Where(T => T.taux != mtht0.taux && T.taux != mtht1.taux))
                            {
                                HashSet<MontantHT> lesmontantshtencours = new HashSet<MontantHT>();
                                AjouteCouple(lesmontantshtencours, mtht0.HT, mtht0.TVA, true);
                                AjouteCouple(lesmontantshtencours, mtht1.HT, mtht1.TVA, true);
                                AjouteCouple(lesmontantshtencours, mtht2.HT, mtht2.TVA, true);
                                // Three couples must survive in the set, as with two rates.
                                if (lesmontantshtencours.Count == 3)
                                {
                                    //sauvegarde des calculs si ca tombe a 0%
                                    if (mtht0.taux == 0 || mtht1.taux == 0 || mtht2.taux == 0)
                                        montantsht = lesmontantshtencours;
                                    else
                                    {
                                        // Weight 5 as for two rates; the return value again holds
                                        // only a previously saved 0% combination.
                                        AddMontantFacture(ttc, lesmontantshtencours, 5);
                                        return montantsht;
                                    }
                                }
                            }

            return montantsht;
        }
        /// <summary>
        /// Récupère les valeurs passé en paramètre ainsi que les totaux HT et TVA
        /// </summary>
        /// <param name="ttc"></param>
        /// <param name="mtsHTParTTC"></param>
        /// <param name="mtsHTParTTC2V"></param>
        /// <returns></returns>
        HashSet<MontantHT> RecoTTCHTTVA4taux(Montant ttc, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC, Dictionary<int, List<int[]>> mtsHTParTTC2V)
        {

            HashSet<MontantHT> montantsht = new HashSet<MontantHT>();
            // Pruning uses keys of mtsHTParTTC2V strictly between 0 and ttc, taking the first two
            // enumerated. Example: ttc 1000 with keys 300 and 400 gives 1000 - 700 = 300 > 0, so
            // the search is skipped.
            if (ttc.value > 0)
                if (ttc.value - mtsHTParTTC2V.Where(T => T.Key > 0 && T.Key < ttc.value).Select(T => T.Key).Take(2).Sum() > 0)
                    return montantsht;
            if (ttc.value < 0)
                if (ttc.value - mtsHTParTTC2V.Where(T => T.Key < 0 && T.Key > ttc.value).Reverse().Select(T => T.Key).Take(2).Sum() < 0)
                    return montantsht;

            // A pair key a below ttc whose complement ttc - a is also a pair key yields two pairs,
            // a and ttc - a, which add up to ttc. All four candidate rates must be distinct.
            foreach (var mtsht in mtsHTParTTC2V.Where(T => T.Key < ttc.value && mtsHTParTTC2V.ContainsKey(ttc.value - T.Key)))
                foreach (var paire in mtsht.Value)
                    foreach (var mtht0 in mtsHTParTTC[paire[0]])
                        foreach (var mtht1 in mtsHTParTTC[paire[1]].Where(T => T.taux != mtht0.taux))
                            foreach (var mtsht1 in mtsHTParTTC2V[ttc.value - mtsht.Key])
                                foreach (var mtht2 in mtsHTParTTC[mtsht1[0]].Where(T => T.taux != mtht0.taux && T.taux != mtht1.taux))
                                    foreach (var mtht3 in mtsHTParTTC[mtsht1[1]].Where(T => T.taux != mtht0.taux && T.taux != mtht1.taux && T.taux != mtht2.taux))
                                    {
                                        HashSet<MontantHT> lesmontantshtencours = new HashSet<MontantHT>();
                                        AjouteCouple(lesmontantshtencours, mtht0.HT, mtht0.TVA, true);
                                        AjouteCouple(lesmontantshtencours, mtht1.HT, mtht1.TVA, true);
                                        AjouteCouple(lesmontantshtencours, mtht2.HT, mtht2.TVA, true);
                                        AjouteCouple(lesmontantshtencours, mtht3.HT, mtht3.TVA, true);
                                        // All four couples must be kept for the combination to
                                        // count.
                                        if (lesmontantshtencours.Count == 4)
                                        {
                                            //sauvegarde des calculs si ca tombe a 0%
                                            if (mtht0.taux == 0 || mtht1.taux == 0 || mtht2.taux == 0 || mtht3.taux == 0)
                                                montantsht = lesmontantshtencours;
                                            else
                                            {
                                                // First combination without a 0% rate is recorded
                                                // with weight 5 and ends every loop.
                                                AddMontantFacture(ttc, lesmontantshtencours, 5);
                                                return montantsht;
                                            }
                                        }
                                    }

            return montantsht;
        }

        /// <summary>
        /// Récupère les montants éliminés pour voir si il ne traine pas une TVA à 0
        /// </summary>
        void RecoTTCHTTVARattrapage()
        {
            //recherche les montants ttc identiques
            var montant = TTC.Where(T => T.value != 1).GroupBy(T => T.value).OrderByDescending(T => T.Key);
            if (montant != null)
            {
                // Groups are ordered by descending value, so this takes the highest TTC value
                // other than 1. It is recorded as both TTC and HT with an empty TVA. Its rate is
                // therefore computed from equal amounts and can only come out near 0, and its
                // weight becomes 2 because HT is non-zero.
                var factures = montant.FirstOrDefault();
                if (factures != null)
                    AddMontantFacture(factures.ToArray()[0], factures.ToArray()[0], new Montant(), 1);
            }

            // AddMontantFacture may add nothing, for instance when a forced-zone rate is absent,
            // so further fallbacks follow only if the list is still empty.
            if (montantsFacture.Count == 0)
            {
                //prend le premier montant trouvé dans le ttc
                var lemontant0 = TTC.OrderBy(T => T.position.top).FirstOrDefault();
                // Second fallback: the amount highest on the page, i.e. the smallest position.top.
                if (lemontant0 != null)
                    AddMontantFacture(lemontant0, lemontant0, new Montant(), 1);
            }
            if (montantsFacture.Count == 0)
            {
                // Last fallback: first TTC amount in list order, used if the previous attempt was
                // also refused.
                var lemontant0 = TTC.FirstOrDefault();
                if (lemontant0 != null)
                    AddMontantFacture(lemontant0, lemontant0, new Montant(), 1);
            }
        }

        #endregion

        #region taux
        /// <summary>
        /// Indique si le taux à 0 est autorisé à la date en cours
        /// </summary>
        /// <returns></returns>
        bool IsTauxZeroAutorise()
        {
            bool tauxvalide = false;
            // The tiers' rate list replaces the global one whenever it has entries; both ends of
            // the validity period are inclusive.
            if (tiersencours != null && tiersencours.tauxTVA != null && tiersencours.tauxTVA.Count > 0)
                tauxvalide = tiersencours.tauxTVA.Any(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux == 0);
            else if (tauxTVA != null)
                tauxvalide = tauxTVA.Any(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux == 0);
            return tauxvalide;
        }
        /// <summary>
        /// Indique si le taux passé en paramètre fait partie des taux validés
        /// </summary>
        /// <param name="taux"></param>
        /// <returns></returns>
        bool IsTauxValide(double taux)
        {
            // Zero needs an exact 0 entry, whereas other rates match within the tolerance below.
            if (taux == 0)
                return IsTauxZeroAutorise();

            bool tauxvalide = false;
            // Rates are in hundredths of a percent (2000 = 20%), and the window is exclusive, ±10,
            // i.e. within 0.1 percentage point.
            if (tiersencours != null && tiersencours.tauxTVA != null && tiersencours.tauxTVA.Count > 0)
                tauxvalide = tiersencours.tauxTVA.Any(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux > taux - 10 && T.taux < taux + 10);
            else if (tauxTVA != null)
                tauxvalide = tauxTVA.Any(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux > taux - 10 && T.taux < taux + 10);
            return tauxvalide;
        }
        /// <summary>
        /// Récupère le taux valide
        /// </summary>
        /// <param name="ttc"></param>
        /// <param name="ht"></param>
        /// <returns></returns>
        int GetTauxValide(Montant ttc, Montant ht)
        {
            // Amounts are in cents. Example: ttc 1201 and ht 1000 give 2010, which a 2000 rate
            // does not accept because 2000 is not above 2000.
            double taux0 = (((double)ttc.value - (double)ht.value) / (double)ht.value) * 10000;
            if (IsTauxValide(taux0))
                return GetTauxValide(taux0);
            // Retries with HT half a cent lower to absorb rounding: 201.5 / 999.5 * 10000 ≈ 2016,
            // still rejected.
            taux0 = (((double)ttc.value - ((double)ht.value - 0.5)) / ((double)ht.value - 0.5)) * 10000;
            if (IsTauxValide(taux0))
                return GetTauxValide(taux0);
            // Then half a cent higher: 200.5 / 1000.5 * 10000 ≈ 2004, accepted, so the stored rate
            // 2000 is returned.
            taux0 = (((double)ttc.value - ((double)ht.value + 0.5)) / ((double)ht.value + 0.5)) * 10000;
            if (IsTauxValide(taux0))
                return GetTauxValide(taux0);
            // 0 is returned both when nothing matches and for a genuine 0% rate.
            return 0;
        }
        /// <summary>
        /// Récupère le taux le plus proche du taux passé en paramètre, 0 si il n'existe pas d'enregistrement dans la liste des taux
        /// </summary>
        /// <param name="taux"></param>
        /// <returns></returns>
        int GetTauxValide(double taux)
        {
            // taux0 stays null only when neither list exists, because FirstOrDefault on integer
            // rates yields 0 when nothing matches; either way the result is 0.
            int? taux0 = null;
            if (tiersencours != null && tiersencours.tauxTVA != null && tiersencours.tauxTVA.Count > 0)
                taux0 = tiersencours.tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux > taux - 10 && T.taux < taux + 10).Select(T => T.taux).FirstOrDefault();
            else if (tauxTVA != null)
                taux0 = tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité && T.taux > taux - 10 && T.taux < taux + 10).Select(T => T.taux).FirstOrDefault();
            // Returns the first listed rate inside the window, not necessarily the closest one.
            if (taux0 != null)
                return (int)taux0;
            return 0;
        }

        #endregion
        #region Gestion des montants
        /// <summary>
        /// Vérifie que les taux des zones forcées du tiers sont présents dans le montant
        /// </summary>
        /// <param name="montant"></param>
        /// <returns></returns>
        bool ZonesForceesPresentes(MontantFacture montant)
        {
            // Stops at the first forced rate missing from the candidate's HT lines; true when
            // there is no tiers or no HT configuration.
            if (tiersencours != null && tiersencours.HT != null)
                foreach (int tauxforce in tiersencours.HT.Where(T => T.Zone.bforce).Select(T => T.taux))
                    if (!montant.HT.Any(T => T.taux == tauxforce))
                        return false;
            return true;
        }
        /// <summary>
        /// Gestion des ajouts des montants
        /// </summary>
        void AddMontantFacture(Montant TTC, Montant HT, Montant TVA, int ponderation = 0)
        {
            // A non-zero HT adds one to the weight.
            if (HT.value != 0)
                ponderation++;

            //vérifie si le montant n'existe pas déjà
            MontantFacture T0 = montantsFacture.Where(T => T.TTC.value == TTC.value).FirstOrDefault();
            // The HT and TVA passed in are discarded and only the weight of the existing entry
            // grows.
            if (T0 != null)
            {
                //la ponderation par couple est ajoutée
                T0.ponderation += ponderation;
                return;
            }

            // The rate is found with the half-cent tolerance search from TTC and HT.
            MontantHT txtva = new MontantHT { TVA = TVA, HT = HT, taux = GetTauxValide(TTC, HT) };

            // The check below reads only the HT lines, so TTC is set afterwards and only on
            // acceptance.
            MontantFacture t0 = new MontantFacture { HT = new MontantHT[1] { txtva } };
            //Vérification des taux zones forcée
            if (ZonesForceesPresentes(t0))
            {
                t0.TTC = TTC;
                t0.ponderation = ponderation;
                montantsFacture.Add(t0);
            }
        }
        void AddMontantFacture(Montant TTC, ICollection<MontantHT> HT, int ponderation = 0)
        {
            MontantFacture montant = new MontantFacture { TTC = TTC, HT = HT.ToArray() };
            // A combination whose MontantFacture reports bdiagnostic false is dropped before any
            // weighting.
            if (!montant.bdiagnostic)
                return;
            MontantFacture T0 = montantsFacture.Where(T => T.TTC.value == TTC.value).FirstOrDefault();
            // An entry counts as existing only with the same TTC value and the same number of HT
            // lines; the same TTC with a different count is added as another entry.
            if (T0 != null && T0.HT.Length == HT.Count)
            {//le montant existe déjà avec les mêmes valeurs
                T0.ponderation += ponderation;
                return;
            }
            //vérification des zones forcées
            if (ZonesForceesPresentes(montant))
            {
                // No extra point is added here for HT, unlike the single-rate overload.
                montant.ponderation = ponderation;
                montantsFacture.Add(montant);
            }
        }
        #endregion
        #region recotages
        /// <summary>
        /// Récupère le premier montant trouvé dans la liste des zones passées en paramètre
        /// </summary>
        /// <param name="charToAnalyse"></param>
        /// <returns></returns>
        Montant RecoMontantFirst(IList<OCRCaractere> charToAnalyse, bool includeZero = false)
        {
            List<Montant> montants = RecoMontant(charToAnalyse, includeZero, true);
            // Returns null when no amount is found.
            if (montants.Count<1)
                return null;
            return montants[0];
        }
        /// <summary>
        /// Récupère les montants trouvés dans la liste des zones passées en paramètre
        /// </summary>
        /// <param name="charToAnalyse"></param>
        /// <returns></returns>
        List<Montant> RecoMontant(IList<OCRCaractere> charToAnalyse, bool includeZero = false, bool firstOnly=false)
        {
            List<Montant> montants = new List<Montant>();

            // Strips every non-digit, so separators and the sign vanish: "-1 234,56" becomes
            // "123456".
            Regex findNumeric = new Regex("[^0-9]");
            // The first three alternatives match five digit groups joined by spaces, dots or
            // hyphens, but capture nothing, so those sequences are consumed without producing an
            // amount. Group 1 takes an optional minus, digits optionally grouped by thousands with
            // spaces or tabs, commas or dots, then a comma, dot or euro sign and exactly two
            // decimals.
            Regex regmontant = new Regex(@"(?:(?:\d{1,2}[ ]){4}\d{2})|(?:(?:\d{1,2}[.]){4}\d{2})|(?:(?:\d{1,2}[-]){4}\d{2})|([-]?\d{1,3}(?:[ \t]\d{3}){1,3}[,.€]\d{2}|[-]?\d{1,3}(?:,\d{3}){1,3}[.€]\d{2}|[-]?\d{1,3}(?:\.\d{3}){1,3}[.€]\d{2}|[-]?\d{1,8}[,.€]\d{2})");
            IEnumerable<Match> matches;
            // With firstOnly only the first match is examined; if it is one of the non-capturing
            // forms, or nothing matches, the list stays empty.
            if (firstOnly)
                matches = new Match[] { regmontant.Match(string.Concat(charToAnalyse.Select(x => x.text))) };
            else
                matches = regmontant.Matches(string.Concat(charToAnalyse.Select(x => x.text))).Cast<Match>();
            foreach (Match match in matches)
            {
                if (match.Groups[1].Success)
                {
                    // Each OCRCaractere supplies one character, so a string index is also a list
                    // index; nbocr maps it to the page-wide caracts index.
                    int charstart = charToAnalyse[match.Groups[1].Index].nbocr;
                    int charend = charToAnalyse[match.Groups[1].Index + match.Groups[1].Length - 1].nbocr;
                    // An amount followed by '%' directly or after one character, as in "20,00 %",
                    // is a rate and is skipped.
                    if (charend + 1 < caracts.Count)
                        if ((caracts[charend + 1].text == '%' || (charend + 2 < caracts.Count && caracts[charend + 2].text == '%')))
                            continue;


                    bool negatif = match.Groups[1].Value[0] == '-';
                    string mtvalue = findNumeric.Replace(match.Groups[1].Value, "");

                    // More than eight digits is skipped; eight digits, at most 99 999 999 cents,
                    // fit in an int.
                    if (mtvalue.Length > 8)
                        continue;
                    // Digit strings that read as a valid YYYYMMDD date are skipped.
                    if (mtvalue.Length > 5 && BRIDATODate.DateValide(mtvalue, BRIDATODate.Format.YYYYMMDD))
                        continue;
                    int montant;
                    // Parsed as !TryParse || (montant == 0 && !includeZero), so zero is kept only
                    // when includeZero is set.
                    if (!int.TryParse(mtvalue, out montant) || montant == 0 && !includeZero)
                        continue;
                    // The position spans the matched characters on the current page and is
                    // completed from the page's characters.
                    positionMot pos = new positionMot { idPage = IdPageEnCour, nbocrdebut = charstart, nbocrfin = charend };
                    completePosition(pos, pageEnCours.caracteres);
                    pos.text = negatif ? "-" + mtvalue : mtvalue;
                    montants.Add(new Montant(negatif ? -montant : montant, pos));
                }
            }

            return montants;
        }
        #endregion

    }
}
