/*
 * Recognises invoice totals from OCR output. RecoMontantFacture fills the TTC, HT, TVA and
 * Chiffres amount sets from keyword matches, from zones learned for the current third party and
 * from all page characters. RecoTTCHTTVA then reads those sets: it pairs HT and VAT amounts whose
 * ratio matches a valid VAT rate and files each pair under its sum. It then looks for a TTC equal
 * to one such sum, or to a combination of sums for multi-rate invoices. Matches go into
 * montantsFacture, and after each attempt ForcePresent decides whether to stop searching. The two
 * GetConfiance helpers score confidence from word count and vertical position.
 */
using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Returns a confidence level based on the found positions
        /// </summary>
        private int GetConfiancePosHauteur(positionMot[] motsTrouves)
        {
            // Only one band contributes: the first non-empty band, in the order very high, very
            // low, high, low, adds its value. A page with words in both the top and bottom 15%
            // therefore scores as very high.
            int i = 0;
            // An empty array returns the Impossible level rather than 0.
            if (motsTrouves.Length < 1)
                return (int)NiveauConfianceTiers.Impossible;
            // Bands are taken from the page height iHauteur. With iHauteur = 1000, a word whose
            // bottom is below 150 is very high, one lying strictly between 150 and 330 is high,
            // between 670 and 850 is low, and one with its top above 850 is very low.
            int nbTr1 = motsTrouves.Where(x => x.bottom < iHauteur * 0.15).Count();
            int nbTr2 = motsTrouves.Where(x => x.top > iHauteur * 0.15 && x.bottom < iHauteur * 0.33).Count();
            int nbTr3 = motsTrouves.Where(x => x.top > iHauteur - (iHauteur * 0.33) && x.bottom < iHauteur - (iHauteur * 0.15)).Count();
            int nbTr4 = motsTrouves.Where(x => x.top > iHauteur - (iHauteur * 0.15)).Count();
            // Words that straddle a band limit or lie in the middle third fall in none of the four
            // bands and are counted here.
            int nbTr5 = motsTrouves.Length - nbTr2 - nbTr3 - nbTr1 - nbTr4;
            if (nbTr1 > 0)
                i += (int)NiveauConfianceTiers.MotTresHaut;
            else if (nbTr4 > 0)
                i += (int)NiveauConfianceTiers.MotTresBas;
            else if (nbTr2 > 0)
                i += (int)NiveauConfianceTiers.MotHaut;
            else if (nbTr3 > 0)
                i += (int)NiveauConfianceTiers.MotBas;
            else if (nbTr5 > 0) { }
            return i;
        }
        /// <summary>
        /// Retourne un niveau de confiance selon le nombre de mots trouvés
        /// </summary>
        private int GetConfianceCount(positionMot[] motsTrouves)
        {
            // Fewer words give more confidence. None, or more than ten, gives 0; one to four give
            // 20; five to ten give (11 - n) * 2, so 5 words give 12 and 10 words give 2.
            if (motsTrouves.Length < 1 || motsTrouves.Length > 10)
                return 0;
            if (motsTrouves.Length < 5)
                return 20;
            return (11 - motsTrouves.Length) * 2;
        }

        private void RecoMontantFacture(bool isMultiPage = false)
        {
            // Only when isMultiPage is false is the invoice list replaced, so on a multi-page call
            // invoices from earlier pages are kept.
            if (!isMultiPage)
            {
                montantsFacture = new List<MontantFacture>();
            }
            // Each source is merged with UnionWith, so amounts already held in the sets stay there
            // alongside the new ones.
            if (MotsTTC != null)
                TTC.UnionWith(RecoMontant(MotsTTC, typeMontantRecherche.TTC));
            //TC
            if (tiersencours != null && tiersencours.TTC != null)
            {
                // Text read from a zone learned for the current third party is tagged with the
                // current page id before its characters are parsed.
                positionMot mt = getTexte(tiersencours.TTC);
                if (mt != null)
                {
                    mt.idPage = IdPageEnCour;
                    TTC.UnionWith(RecoMontant(mt.caracteres, false, false));
                }
            }
            if (MotsHT != null)
                HT.UnionWith(RecoMontant(MotsHT, typeMontantRecherche.HT));
            //HTVA
            if (tiersencours != null && tiersencours.HT != null)
            {
                // A single learned zone is parsed with false as its first flag, while several
                // zones pass IsTauxZeroAutorise(). The flag used therefore depends on how many
                // zones were learned.
                if (tiersencours.HT.Count == 1)
                {
                    positionMot mt = getTexte(tiersencours.HT[0].Zone);
                    if (mt != null)
                    {
                        mt.idPage = IdPageEnCour;
                        HT.UnionWith(RecoMontant(mt.caracteres, false, false));
                    }
                }
                else
                {
                    foreach (Tiers.positionApprentissageHTTVA tt in tiersencours.HT)
                    {
                        positionMot mt = getTexte(tt.Zone);
                        if (mt != null)
                        {
                            mt.idPage = IdPageEnCour;
                            HT.UnionWith(RecoMontant(mt.caracteres, IsTauxZeroAutorise(), false));
                        }
                    }
                }
            }
            if (MotsTVA != null)
                TVA.UnionWith(RecoMontant(MotsTVA, typeMontantRecherche.TVA));
            if (tiersencours != null && tiersencours.TVA != null)
            {
                if (tiersencours.TVA.Count == 1)
                {
                    positionMot mt = getTexte(tiersencours.TVA[0].Zone);
                    if (mt != null)
                    {
                        mt.idPage = IdPageEnCour;
                        TVA.UnionWith(RecoMontant(mt.caracteres, false, false));
                    }
                }
                else
                {
                    foreach (Tiers.positionApprentissageHTTVA tt in tiersencours.TVA)
                    {
                        positionMot mt = getTexte(tt.Zone);
                        if (mt != null)
                        {
                            mt.idPage = IdPageEnCour;
                            TVA.UnionWith(RecoMontant(mt.caracteres, IsTauxZeroAutorise(), false));
                        }
                    }
                }
            }
            // Chiffres gathers every amount parsed from the whole character stream caracts and is
            // the pool searched when keyword matches fail. It is filled only if it already exists.
            if (Chiffres != null)
                Chiffres.UnionWith(RecoMontant(caracts, IsTauxZeroAutorise(), false));
        }

        private bool TauxTiersDiffTauxDossier()
        {
            // A missing rate list on either side counts as a difference.
            if (tiersencours == null || tiersencours.tauxTVA == null || tauxTVA == null)
                return true;
            // Only rates valid at dateencours, bounds included, are compared, and pairwise in
            // stored order. The same rates listed in a different order therefore also count as
            // different.
            var tiersTTVA = tiersencours.tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité).ToArray();
            var dosTTVA = tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité).ToArray();
            if (tiersTTVA.Length != dosTTVA.Length)
                return true;
            for (int i = 0; i < tiersTTVA.Length; i++)
            {
                if (tiersTTVA[i].taux != dosTTVA[i].taux)
                    return true;
            }
            return false;
        }

        private bool ForcePresent(List<MontantFacture> montants)
        {
            // i counts forced amounts among all numbers. j counts forced amounts referenced by the
            // invoices, once per HT, VAT and TTC reference, so an amount used in two invoices
            // counts twice.
            int i = Chiffres.Where(T => T.bForce).Count();
            int j = 0;
            foreach (MontantFacture m in montants)
            {
                j += m.HT.Select(T => T.HT).Where(T => T.bForce).Count();
                j += m.HT.Select(T => T.TVA).Where(T => T.bForce).Count();
                if (m.TTC.bForce)
                    j++;
            }
            // Equal counts end the searches early. With no forced amounts, both counts are 0, so
            // any non-empty invoice list stops the search, since callers check Count() > 0 first.
            return j == i;
        }
        /// <summary>
        /// Recherche des montants à des positions cohérente pour déduire des montants TTC HT TVA
        /// </summary>
        private void RecoTTCHTTVA()
        {
            // Without a valid VAT rate no HT/VAT pair can be checked, so nothing is searched.
            TauxTVA[] tauxvalide = GetTaux();
            if (tauxvalide == null || tauxvalide.Length < 1)
            {
                return;
            }
            // Learned positions are tried first; the searches below run only if they found nothing
            // or left the forced counts unequal.
            RecoParApprentissage(tauxvalide.Length);
            if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                return;
            // Maps each candidate TTC value to the HT/VAT pairs that add up to it.
            Dictionary<int, HashSet<MontantHT>> mtsHTParTTC = RecoTTCHTTVAGetMontants(tauxvalide);
            // Passed as null, so each callee builds its own pair-sum table on demand; assigning a
            // parameter inside a method does not change the caller's variable.
            Dictionary<int, List<int[]>> mtsHTParTTC2V = null;
            if (mtsHTParTTC.Count < 1)
                return;
            // Amounts recognised as TTC are tried before the whole number pool.
            if (RecoTTCHTTVAParTTC(tauxvalide.Length, mtsHTParTTC, mtsHTParTTC2V))
                return;
            if (RecoTTCHTTVAParChiffres(tauxvalide.Length, mtsHTParTTC, mtsHTParTTC2V))
                return;
            // Last resort: any number equal to a pair sum becomes a TTC, matched with the first
            // non-zero-rate pair for that key. The next loop repeats this with zero-rate pairs
            // only.
            foreach (var chf in mtsHTParTTC)
            {
                Montant montantTTC = Chiffres.Where(T => T.value == chf.Key).FirstOrDefault();
                if (montantTTC != null)
                {
                    MontantHT mHT = chf.Value.Where(T => T.taux != 0).FirstOrDefault();
                    // A key with only zero-rate pairs is skipped here, without a ForcePresent
                    // check, and is handled by the next loop.
                    if (mHT == null)
                        continue;
                    AddMontantFacture(montantTTC, mHT.HT, mHT.TVA, 2);
                }
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return;
            }
            foreach (var chf in mtsHTParTTC)
            {
                Montant montantTTC = Chiffres.Where(T => T.value == chf.Key).FirstOrDefault();
                if (montantTTC != null)
                {
                    MontantHT mHT = chf.Value.Where(T => T.taux == 0).FirstOrDefault();
                    if (mHT == null)
                        continue;
                    AddMontantFacture(montantTTC, mHT.HT, mHT.TVA, 2);
                }
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return;
            }
        }
        /// <summary>
        /// Recherche les valeurs de HT+TVA et TTC
        /// </summary>
        /// <param name="mtsHTParTTC">Liste des calculs</param>
        private bool RecoTTCHTTVAParChiffres(int nbTaux, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC, Dictionary<int, List<int[]>> mtsHTParTTC2V)
        {
            // With one rate and fewer than two pair sums, the number pool is not scanned at all.
            if (nbTaux == 1 && mtsHTParTTC.Count() < 2)
                return false;
            Dictionary<Montant, HashSet<MontantHT>> m2taux = new Dictionary<Montant, HashSet<MontantHT>>();
            Dictionary<Montant, HashSet<MontantHT>> m3taux = new Dictionary<Montant, HashSet<MontantHT>>();
            Dictionary<Montant, HashSet<MontantHT>> m4taux = new Dictionary<Montant, HashSet<MontantHT>>();
            HashSet<MontantHT> hs;
            // Zero amounts are never tried as TTC.
            foreach (Montant m in Chiffres.Where(T => T.value != 0))
            {
                // Single-rate matches are tried for every number. Multi-rate matches are tried
                // only when several rates exist and at least two distinct pair sums can be
                // combined.
                RecoTTCHTTVA1taux(m, mtsHTParTTC);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
                if (nbTaux != 1 && mtsHTParTTC.Count() >= 2)
                {
                    // The pair-sum table is built once, on first need, and reused for the rest of
                    // the loop.
                    if (mtsHTParTTC2V == null)
                        mtsHTParTTC2V = RecoTTCHTTVAGetMontants2V(mtsHTParTTC);
                    hs = RecoTTCHTTVA2taux(m, mtsHTParTTC, mtsHTParTTC2V);
                    if (hs.Count > 0)
                        m2taux.Add(m, hs);
                    if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                        return true;
                    // Three-rate groups are tried only when more than two rates exist, and
                    // four-rate groups only when more than three do.
                    if (nbTaux != 2)
                    {
                        hs = RecoTTCHTTVA3taux(m, mtsHTParTTC, mtsHTParTTC2V);
                        if (hs.Count > 0)
                            m3taux.Add(m, hs);
                        if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                            return true;
                        if (nbTaux != 3)
                        {
                            hs = RecoTTCHTTVA4taux(m, mtsHTParTTC, mtsHTParTTC2V);
                            if (hs.Count > 0)
                                m4taux.Add(m, hs);
                            if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                                return true;
                        }
                    }
                }
            }
            // Multi-rate matches are collected during the scan and added afterwards, all two-rate
            // ones before any three-rate one. A split over fewer rates is therefore added first
            // when ForcePresent stops the search.
            foreach (var m in m2taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            foreach (var m in m3taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            foreach (var m in m4taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Recherche les valeurs de HT+TVA et TTC
        /// </summary>
        /// <param name="mtsHTParTTC">Liste des calculs</param>
        private bool RecoTTCHTTVAParTTC(int nbTaux, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC, Dictionary<int, List<int[]>> mtsHTParTTC2V)
        {
            // Same search as RecoTTCHTTVAParChiffres, but limited to amounts recognised as TTC,
            // and the single-rate case has no minimum number of pair sums.
            Dictionary<Montant, HashSet<MontantHT>> m2taux = new Dictionary<Montant, HashSet<MontantHT>>();
            Dictionary<Montant, HashSet<MontantHT>> m3taux = new Dictionary<Montant, HashSet<MontantHT>>();
            Dictionary<Montant, HashSet<MontantHT>> m4taux = new Dictionary<Montant, HashSet<MontantHT>>();
            HashSet<MontantHT> hs;
            foreach (Montant m in TTC)
            {
                RecoTTCHTTVA1taux(m, mtsHTParTTC);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
                if (nbTaux != 1 && mtsHTParTTC.Count() >= 2)
                {
                    if (mtsHTParTTC2V == null)
                        mtsHTParTTC2V = RecoTTCHTTVAGetMontants2V(mtsHTParTTC);
                    hs = RecoTTCHTTVA2taux(m, mtsHTParTTC, mtsHTParTTC2V);
                    if (hs.Count > 0)
                        m2taux.Add(m, hs);
                    if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                        return true;
                    if (nbTaux != 2)
                    {
                        hs = RecoTTCHTTVA3taux(m, mtsHTParTTC, mtsHTParTTC2V);
                        if (hs.Count > 0)
                            m3taux.Add(m, hs);
                        if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                            return true;
                        if (nbTaux != 3)
                        {
                            hs = RecoTTCHTTVA4taux(m, mtsHTParTTC, mtsHTParTTC2V);
                            if (hs.Count > 0)
                                m4taux.Add(m, hs);
                            if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                                return true;
                        }
                    }
                }
            }
            // A null table means no multi-rate search ran, so the collected dictionaries are empty
            // and nothing more can be added.
            if (mtsHTParTTC2V == null)
                return false;
            foreach (var m in m2taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            foreach (var m in m3taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            foreach (var m in m4taux)
            {
                AddMontantFacture(m.Key, m.Value, 2);
                if (montantsFacture.Count() > 0 && ForcePresent(montantsFacture))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Rephase les positions des montants HT+TVA en groupe de taux HTTVA1, HTTVA2...
        /// </summary>
        private Dictionary<int, List<int[]>> RecoTTCHTTVAGetMontants2V(Dictionary<int, HashSet<MontantHT>> mtsHTParTTC)
        {
            // Keys are sums of two distinct TTC candidates, with each unordered pair counted once.
            // With keys 1200, 600 and 240, the table gets 1800 from 1200 and 600, 1440 from 1200
            // and 240, and 840 from 600 and 240.
            Dictionary<int, List<int[]>> mtsHTParTTC2V = new Dictionary<int, List<int[]>>();
            HashSet<int> ttcTested = new HashSet<int>();
            foreach (var a in mtsHTParTTC)
            {
                // Marking a before the inner loop keeps a + a out and stops a later b from pairing
                // back with a.
                ttcTested.Add(a.Key);
                foreach (var b in mtsHTParTTC.Where(T => !ttcTested.Contains(T.Key)))
                {
                    int hhttva = a.Key + b.Key;
                    // Different pairs may share the same sum, so each key holds a list of pairs.
                    if (mtsHTParTTC2V.ContainsKey(hhttva))
                    {
                        mtsHTParTTC2V[hhttva].Add(new int[] { a.Key, b.Key });
                    }
                    else
                    {
                        List<int[]> ints = new List<int[]>
                        {
                            new int[] { a.Key, b.Key }
                        };
                        mtsHTParTTC2V.Add(hhttva, ints);
                    }
                }
            }
            // Entries are inserted largest sum first.
            return mtsHTParTTC2V.OrderByDescending(T => T.Key).ToDictionary(T => T.Key, T => T.Value);
        }
        /// <summary>
        /// Rephase les positions des montants en groupes
        /// </summary>
        private Dictionary<int, HashSet<MontantHT>> RecoTTCHTTVAGetMontants(TauxTVA[] tauxvalide)
        {
            Dictionary<int, HashSet<MontantHT>> mtsHTParTTC = new Dictionary<int, HashSet<MontantHT>>();
            // Both the HT and the VAT candidates include every number in Chiffres, so one number
            // can be tried on either side.
            Montant[] mttcearchall = HT.Union(Chiffres).ToArray();
            var candidatsTVA = TVA.Union(Chiffres).ToArray();
            // A zero amount is used as HT only when it is forced.
            foreach (Montant ht in mttcearchall.Where(T => T.value != 0 || T.bForce))
            {
                foreach (var tv in tauxvalide)
                {
                    int mttva;
                    Montant[] lstP;
                    // A zero rate pairs the HT with any zero VAT amount found at another OCR start
                    // position, or with a forced one.
                    if (tv.taux == 0)
                    {
                        mttva = 0;
                        lstP = candidatsTVA.Where(T => T.value == 0 && (T.position.nbocrdebut != ht.position.nbocrdebut || T.bForce)).ToArray();
                    }
                    else
                    {
                        // The rate is scaled so that 10000 means 100%. An HT of 10000 at rate 2000
                        // expects a VAT of 2000 (truncated) and accepts 1996 to 2004. The VAT must
                        // also start at a different OCR position than the HT unless it is forced.
                        mttva = (int)((double)ht.value * tv.taux / 10000d);
                        lstP = candidatsTVA.Where(T => T.value > mttva - 5 && T.value < mttva + 5 && (T.position.nbocrdebut != ht.position.nbocrdebut || T.bForce)).ToArray();
                    }
                    if (lstP.Length >= 1)
                    {
                        if (lstP.Length > 1 && tv.taux != 0)
                        {
                            // When several candidates remain, the window around the expected VAT
                            // is tightened step by step. A narrower set is kept only if it still
                            // has a member, and the loop stops once one candidate is left;
                            // otherwise the first remaining candidate is used.
                            for (int i = 4; i >= 0; i--)
                            {
                                if (lstP.Any(T => T.value > mttva - i && T.value < mttva + i))
                                    lstP = lstP.Where(T => T.value > mttva - i && T.value < mttva + i).ToArray();
                                if (lstP.Length == 1)
                                    break;
                            }
                        }
                        var mtest = lstP[0];
                        // The chosen VAT's actual rate must lie within 10 of the expected rate.
                        // With HT 10000, a VAT of 2003 gives 2003, which is 3 away from 2000, so
                        // the pair is kept.
                        if (Math.Abs(tv.taux - Math.Abs(10000d * mtest.value / ht.value)) > 10)
                        {
                            continue;
                        }
                        // The pair is filed under its sum, which is its TTC; several HT candidates
                        // and rates can share one TTC key.
                        int ttc = mtest.value + ht.value;
                        HashSet<MontantHT> hs = mtsHTParTTC.ContainsKey(ttc) ? mtsHTParTTC[ttc] : new HashSet<MontantHT>();
                        hs.Add(new MontantHT(ht, mtest, tv.taux));
                        mtsHTParTTC[ttc] = hs;
                    }
                }
            }
            // Returned with the largest TTC inserted first, which is the order in which the
            // callers walk it.
            return mtsHTParTTC.OrderByDescending(T => T.Key).ToDictionary(T => T.Key, T => T.Value);


        }
    }
}
