/*
 * Rebuilds an invoice's pre-tax (HT), VAT (TVA) and total (TTC) amounts, either from page zones
 * stored for the current third party (tiersencours) or from loose HT amounts tested against a TTC.
 * RecoParApprentissage reads the TTC at its stored zone, then runs the N-rate variants, each
 * reading N HT and N TVA zones. A variant goes on only if all N+N amounts add up exactly to the
 * TTC. It then pairs every HT with every TVA through AjouteCouple, which keeps a pair only when
 * its ratio is an accepted rate, and submits the set to AddMontantFacture with weight 10 when the
 * rates are all different. GetTaux picks the rates valid at dateencours, and RecoTTCHTTVA1taux
 * scores single-rate HT/TTC pairs with weight 3 and precomputed couples with weight 5, returning
 * the zero-rate couples to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace TALRAVEX
{
    public partial class BRIDATOTalravex
    {
        /// <summary>
        /// Tries to explain the TTC read at the stored zone as a sum of up to nbTauxMax HT/TVA
        /// pairs read at the stored HT and TVA zones; does nothing unless the third party has all
        /// three zone lists and as many TVA zones as HT zones.
        /// </summary>
        private void RecoParApprentissage(int nbTauxMax)
        {
            // The HT and TVA zone lists are indexed in parallel (HT[i] goes with TVA[i]), which is
            // why their counts must match before any index is used.
            if (tiersencours != null && tiersencours.HT != null && tiersencours.TTC != null &&
                tiersencours.TVA != null && tiersencours.TVA.Count == tiersencours.HT.Count)
            {
                Montant RTTC = null;
                // Without a readable TTC zone RTTC stays null and no variant runs, since every
                // variant checks its sum against it.
                positionMot positionTTC = getTexte(tiersencours.TTC);
                if (positionTTC != null)
                {
                    RTTC = RecoMontantFirst(positionTTC.caracteres, false);
                }

                // Caps the number of rates tried, e.g. 3 stored HT zones with nbTauxMax 4 gives
                // nbTaux 3, so the 3-, 2- and 1-rate variants run.
                int nbTaux = Math.Min(tiersencours.HT.Count, nbTauxMax);
                if (RTTC != null)
                {
                    // These tests are not chained with else, so with nbTaux 4 all four variants
                    // run in turn on the first 4, 3, 2 and 1 zones, and each may record its own
                    // result.
                    if (nbTaux >= 4)
                    {
                        Reco4tauxApprentissage(RTTC, tiersencours.HT[0].Zone, tiersencours.HT[1].Zone, tiersencours.HT[2].Zone, tiersencours.HT[3].Zone,
                             tiersencours.TVA[0].Zone, tiersencours.TVA[1].Zone, tiersencours.TVA[2].Zone, tiersencours.TVA[3].Zone);
                    }
                    if (nbTaux >= 3)
                    {
                        Reco3tauxApprentissage(RTTC, tiersencours.HT[0].Zone, tiersencours.HT[1].Zone,
                            tiersencours.HT[2].Zone, tiersencours.TVA[0].Zone, tiersencours.TVA[1].Zone, tiersencours.TVA[2].Zone);
                    }
                    if (nbTaux >= 2)
                    {
                        Reco2tauxApprentissage(RTTC, tiersencours.HT[0].Zone, tiersencours.HT[1].Zone, tiersencours.TVA[0].Zone, tiersencours.TVA[1].Zone);
                    }
                    if (nbTaux >= 1)
                    {
                        Reco1tauxApprentissage(RTTC, tiersencours.HT[0].Zone, tiersencours.TVA[0].Zone);
                    }


                }
            }
        }
        /// <summary>
        /// Returns the VAT rates whose validity period contains dateencours, taken from the third
        /// party's own list when it has one, otherwise from the general tauxTVA list; returns null
        /// when neither list exists.
        /// </summary>
        TauxTVA[] GetTaux()
        {
            TauxTVA[] Taux = null;
            if (tiersencours != null && tiersencours.tauxTVA != null && tiersencours.tauxTVA.Count > 0)
            {
                // Both period bounds are inclusive, so a rate is still valid on its last day.
                Taux = tiersencours.tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité).ToArray();
            }

            // The fallback happens only when Taux is still null; a third-party list with no rate
            // valid at the date gives an empty array, and the general list is not consulted.
            if (Taux == null && tauxTVA != null)
            {
                Taux = tauxTVA.Where(T => dateencours >= T.datedebutvalidité && dateencours <= T.datefinvalidité).ToArray();
            }
            return Taux;
        }
        /// <summary>
        /// Adds an HT/TVA pair to montantsht when TVA/HT matches an accepted rate, tolerating a
        /// small rounding on small TVA amounts; a pair whose ratio matches nothing is silently
        /// dropped.
        /// </summary>
        void AjouteCouple(ICollection<MontantHT> montantsht, Montant ht, Montant tva, bool tauxZeroValide = false)
        {
            // A zero HT would make the ratio a division by zero, so such pairs are never kept.
            if (ht.value == 0)
            {
                return;
            }

            // The ratio is scaled by 10000, e.g. ht 10000 and tva 2000 give 2000, and that scaled
            // figure is what IsTauxValide and GetTauxValide receive.
            var taux = ((double)tva.value * 10000) / ht.value;
            // A zero TVA gives a zero ratio; it is kept only when the caller passes
            // tauxZeroValide, as the zero-rate completion passes do.
            if (taux == 0)
            {
                if (tauxZeroValide)
                {
                    MontantHT aj = new MontantHT();
                    aj.HT = ht;
                    aj.TVA = tva;
                    aj.taux = GetTauxValide(taux);
                    montantsht.Add(aj);

                }
                return;
            }



            if (IsTauxValide(taux))
            {
                MontantHT aj = new MontantHT();
                aj.HT = ht;
                aj.TVA = tva;
                aj.taux = GetTauxValide(taux);
                montantsht.Add(aj);
            }
            else
            {
                // The rounding retry is only attempted for TVA values up to 100; larger TVA
                // amounts that miss a rate are dropped.
                if (tva.value > 100)
                    return;
                // Tries tva moved by ±0.1 up to ±0.5 units, +i before -i, and keeps the first
                // match, e.g. ht 250, tva 5: the first retry computes 51*1000/250 = 204, then
                // 49*1000/250 = 196.
                for (int i = 1; i < 6; i++)
                {
                    // (10*tva + i)*1000 equals (tva + i/10)*10000, so this is the same scaling as
                    // the exact ratio applied to the adjusted TVA.
                    taux = ((double)(10 * tva.value + i) * 1000) / ht.value;
                    if (IsTauxValide(taux))
                    {
                        MontantHT aj = new MontantHT();
                        aj.HT = ht;
                        aj.TVA = tva;
                        aj.taux = GetTauxValide(taux);
                        montantsht.Add(aj);
                        break;
                    }
                    taux = ((double)(10 * tva.value - i) * 1000) / ht.value;
                    if (IsTauxValide(taux))
                    {
                        MontantHT aj = new MontantHT();
                        aj.HT = ht;
                        aj.TVA = tva;
                        aj.taux = GetTauxValide(taux);
                        montantsht.Add(aj);
                        break;
                    }

                }
            }
        }
        /// <summary>
        /// Single-rate case: one HT and one TVA zone whose amounts must add up exactly to the TTC
        /// and form an accepted rate.
        /// </summary>
        void Reco1tauxApprentissage(Montant rttc, Tiers.positionApprentissage HT0, Tiers.positionApprentissage TVA0)
        {
            Montant rht1 = null, rtva1 = null; ;
            rht1 = null;
            positionMot text1 = getTexte(HT0);
            if (text1 != null)
            {
                rht1 = RecoMontantFirst(text1.caracteres, false);
            }

            text1 = getTexte(TVA0);
            if (text1 != null)
            {
                rtva1 = RecoMontantFirst(text1.caracteres, false);
            }

            // The sum test is exact on the amounts' values, so any misread digit in one zone
            // rejects the whole candidate.
            if (rht1 != null && rtva1 != null && ((rht1.value + rtva1.value) == rttc.value))
            {
                List<MontantHT> sht = new List<MontantHT>();
                AjouteCouple(sht, rht1, rtva1);
                // AjouteCouple adds at most one pair, so a count of 1 means the ratio matched an
                // accepted rate.
                if (sht.Count == 1)
                {
                    // Weight 10 is given to every zone-based result, against 3 and 5 for the
                    // guesses in RecoTTCHTTVA1taux.
                    AddMontantFacture(rttc, sht, 10);
                }
            }
        }

        /// <summary>
        /// Two-rate case: reads two HT and two TVA zones and accepts them when their total is the
        /// TTC and exactly two pairings give two different rates.
        /// </summary>
        void Reco2tauxApprentissage(Montant rttc, Tiers.positionApprentissage HT0, Tiers.positionApprentissage HT1, Tiers.positionApprentissage TVA0, Tiers.positionApprentissage TVA1)
        {
            Montant rht1 = null, rht2 = null, rtva1 = null, rtva2 = null;
            rht1 = rht2 = rtva1 = rtva2 = null;
            positionMot text1 = getTexte(HT0);
            if (text1 != null)
            {
                rht1 = RecoMontantFirst(text1.caracteres, false);
            }

            positionMot text2 = getTexte(HT1);
            if (text2 != null)
            {
                rht2 = RecoMontantFirst(text2.caracteres, false);
            }
            positionMot text3 = getTexte(TVA0);
            if (text3 != null)
            {
                rtva1 = RecoMontantFirst(text3.caracteres, false);
            }
            positionMot text4 = getTexte(TVA1);
            if (text4 != null)
            {
                rtva2 = RecoMontantFirst(text4.caracteres, false);
            }


            if (rht1 != null && rht2 != null && rtva1 != null && rtva2 != null && ((rht1.value + rht2.value + rtva1.value + rtva2.value) == rttc.value))
            {
                List<MontantHT> sht = new List<MontantHT>();
                // All four HT/TVA pairings are tried because the zone order does not say which TVA
                // belongs to which HT; the insertion order decides which couple is sht[0].
                AjouteCouple(sht, rht1, rtva1);
                AjouteCouple(sht, rht2, rtva1);
                AjouteCouple(sht, rht1, rtva2);
                AjouteCouple(sht, rht2, rtva2);
                // With only one pairing matched and a zero TVA present, the missing line may be a
                // zero-rate one; when IsTauxZeroAutorise allows it, the unused TVA is paired with
                // the unused HT with tauxZeroValide set.
                if (sht.Count == 1)
                {
                    if (rtva1.value == 0 || rtva2.value == 0)
                    {
                        if (IsTauxZeroAutorise())
                        {
                            // Looks for a TVA amount not yet used by any couple, comparing the
                            // Montant objects with ==, then picks the first HT not yet used to
                            // pair with it.
                            if (!sht.Any(T => T.TVA == rtva1))
                            {
                                if (!sht.Any(T => T.HT == rht1))
                                {
                                    AjouteCouple(sht, rht1, rtva1, true);
                                }
                                else
                                    if (!sht.Any(T => T.HT == rht2))
                                {
                                    AjouteCouple(sht, rht2, rtva1, true);
                                }
                            }
                            else if (!sht.Any(T => T.TVA == rtva2))
                            {
                                if (!sht.Any(T => T.HT == rht1))
                                {
                                    AjouteCouple(sht, rht1, rtva2, true);
                                }
                                else
                                    if (!sht.Any(T => T.HT == rht2))
                                {
                                    AjouteCouple(sht, rht2, rtva2, true);
                                }
                            }
                        }

                    }
                }

                // Exactly two couples with different rates are needed; two couples with the same
                // rate are rejected.
                if ((sht.Count == 2) && (sht[0].taux != sht[1].taux))
                {
                    AddMontantFacture(rttc, sht, 10);
                }



            }

        }

        /// <summary>
        /// Three-rate case, built like the two-rate case, with nine pairings and three distinct
        /// rates required.
        /// </summary>
        void Reco3tauxApprentissage(Montant rttc, Tiers.positionApprentissage HT0, Tiers.positionApprentissage HT1,
            Tiers.positionApprentissage HT2, Tiers.positionApprentissage TVA0, Tiers.positionApprentissage TVA1, Tiers.positionApprentissage TVA2)
        {
            Montant rht1 = null, rht2 = null, rht3 = null, rtva1 = null, rtva2 = null, rtva3 = null;
            rht1 = rht2 = rht3 = rtva1 = rtva2 = rtva3 = null;
            positionMot text1 = getTexte(HT0);
            if (text1 != null)
            {
                rht1 = RecoMontantFirst(text1.caracteres, false);
            }

            positionMot text2 = getTexte(HT1);
            if (text2 != null)
            {
                rht2 = RecoMontantFirst(text2.caracteres, false);
            }

            positionMot text3 = getTexte(HT2);
            if (text3 != null)
            {
                rht3 = RecoMontantFirst(text3.caracteres, false);
            }


            positionMot text4 = getTexte(TVA0);
            if (text4 != null)
            {
                // TVA zones are read with IsTauxZeroAutorise() as the second argument of
                // RecoMontantFirst, while HT zones here always pass false.
                rtva1 = RecoMontantFirst(text4.caracteres, IsTauxZeroAutorise());
            }

            positionMot text5 = getTexte(TVA1);
            if (text5 != null)
            {
                rtva2 = RecoMontantFirst(text5.caracteres, IsTauxZeroAutorise());
            }

            positionMot text6 = getTexte(TVA2);
            if (text6 != null)
            {
                rtva3 = RecoMontantFirst(text6.caracteres, IsTauxZeroAutorise());
            }


            if (rht1 != null && rht2 != null && rht3 != null && rtva1 != null && rtva2 != null && rtva3 != null
                && ((rht1.value + rht2.value + rht3.value + rtva1.value + rtva2.value + rtva3.value) == rttc.value))
            {
                List<MontantHT> sht = new List<MontantHT>();
                AjouteCouple(sht, rht1, rtva1);
                AjouteCouple(sht, rht2, rtva1);
                AjouteCouple(sht, rht3, rtva1);
                AjouteCouple(sht, rht1, rtva2);
                AjouteCouple(sht, rht2, rtva2);
                AjouteCouple(sht, rht3, rtva2);
                AjouteCouple(sht, rht1, rtva3);
                AjouteCouple(sht, rht2, rtva3);
                AjouteCouple(sht, rht3, rtva3);
                // Zero-rate completion starts when two of the three lines matched and any TVA is
                // zero; IsTauxZeroAutorise is not tested again here.
                if (sht.Count == 2)
                {
                    if (rtva1.value == 0 || rtva2.value == 0 || rtva3.value == 0)
                    {

                        // Only the first TVA left out of every couple is completed, paired with
                        // the first HT left out, trying rht1, rht2 then rht3.
                        if (!sht.Any(T => T.TVA == rtva1))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva1, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva1, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva1, true);
                            }
                        }
                        else
                           if (!sht.Any(T => T.TVA == rtva2))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva2, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva2, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva2, true);
                            }
                        }

                        else
                               if (!sht.Any(T => T.TVA == rtva3))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva3, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva3, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva3, true);
                            }
                        }
                    }
                }

                // All three rates must differ pairwise, so three couples sharing a rate are not
                // recorded.
                if ((sht.Count == 3) && (sht[0].taux != sht[1].taux) && (sht[0].taux != sht[2].taux) && (sht[2].taux != sht[1].taux))
                {

                    AddMontantFacture(rttc, sht, 10);
                }
            }

        }
        /// <summary>
        /// Four-rate case, built like the three-rate case, with sixteen pairings and four distinct
        /// rates required.
        /// </summary>
        void Reco4tauxApprentissage(Montant rttc, Tiers.positionApprentissage HT0, Tiers.positionApprentissage HT1,
            Tiers.positionApprentissage HT2, Tiers.positionApprentissage HT3, Tiers.positionApprentissage TVA0, Tiers.positionApprentissage TVA1, Tiers.positionApprentissage TVA2, Tiers.positionApprentissage TVA3)
        {
            Montant rht1 = null, rht2 = null, rht3 = null, rht4 = null, rtva1 = null, rtva2 = null, rtva3 = null, rtva4 = null;
            rht1 = rht2 = rht3 = rht4 = rtva1 = rtva2 = rtva3 = rtva4 = null;

            positionMot text1 = getTexte(HT0);
            if (text1 != null)
            {
                rht1 = RecoMontantFirst(text1.caracteres, false);
            }

            positionMot text2 = getTexte(HT1);
            if (text2 != null)
            {
                rht2 = RecoMontantFirst(text2.caracteres, false);
            }

            positionMot text3 = getTexte(HT2);
            if (text3 != null)
            {
                rht3 = RecoMontantFirst(text3.caracteres, false);
            }

            positionMot text4 = getTexte(HT3);
            if (text4 != null)
            {
                rht4 = RecoMontantFirst(text4.caracteres, false);
            }


            positionMot text5 = getTexte(TVA0);
            if (text5 != null)
            {
                rtva1 = RecoMontantFirst(text5.caracteres, IsTauxZeroAutorise());
            }

            positionMot text6 = getTexte(TVA1);
            if (text6 != null)
            {
                rtva2 = RecoMontantFirst(text6.caracteres, IsTauxZeroAutorise());
            }
            positionMot text7 = getTexte(TVA2);
            if (text7 != null)
            {
                rtva3 = RecoMontantFirst(text7.caracteres, IsTauxZeroAutorise());
            }
            positionMot text8 = getTexte(TVA3);
            if (text8 != null)
            {
                rtva4 = RecoMontantFirst(text8.caracteres, IsTauxZeroAutorise());
            }


            if (rht1 != null && rht2 != null && rht3 != null && rht4 != null &&
                rtva1 != null && rtva2 != null && rtva3 != null && rtva4 != null
                && ((rht1.value + rht2.value + rht3.value + rht4.value + rtva1.value + rtva2.value + rtva3.value + rtva4.value) == rttc.value))
            {
                List<MontantHT> sht = new List<MontantHT>();
                // Every HT is paired with every TVA; a pair is kept only if its ratio is an
                // accepted rate, so the count below counts the pairings that matched.
                AjouteCouple(sht, rht1, rtva1);
                AjouteCouple(sht, rht2, rtva1);
                AjouteCouple(sht, rht3, rtva1);
                AjouteCouple(sht, rht4, rtva1);
                AjouteCouple(sht, rht1, rtva2);
                AjouteCouple(sht, rht2, rtva2);
                AjouteCouple(sht, rht3, rtva2);
                AjouteCouple(sht, rht4, rtva2);
                AjouteCouple(sht, rht1, rtva3);
                AjouteCouple(sht, rht2, rtva3);
                AjouteCouple(sht, rht3, rtva3);
                AjouteCouple(sht, rht4, rtva3);
                AjouteCouple(sht, rht1, rtva4);
                AjouteCouple(sht, rht2, rtva4);
                AjouteCouple(sht, rht3, rtva4);
                AjouteCouple(sht, rht4, rtva4);
                // Zero-rate completion starts when three of the four lines matched and a zero TVA
                // exists.
                if (sht.Count == 3)
                {
                    if (rtva1.value == 0 || rtva2.value == 0 || rtva3.value == 0 || rtva4.value == 0)
                    {

                        // The first TVA used by no couple is paired with the first HT used by no
                        // couple, in zone order.
                        if (!sht.Any(T => T.TVA == rtva1))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva1, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva1, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva1, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht4))
                            {
                                AjouteCouple(sht, rht4, rtva1, true);
                            }
                        }
                        else
                           if (!sht.Any(T => T.TVA == rtva2))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva2, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva2, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva2, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht4))
                            {
                                AjouteCouple(sht, rht4, rtva2, true);
                            }
                        }
                        else
                               if (!sht.Any(T => T.TVA == rtva3))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva3, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva3, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva3, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht4))
                            {
                                AjouteCouple(sht, rht4, rtva3, true);
                            }
                        }
                        else
                               if (!sht.Any(T => T.TVA == rtva4))
                        {
                            if (!sht.Any(T => T.HT == rht1))
                            {
                                AjouteCouple(sht, rht1, rtva4, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht2))
                            {
                                AjouteCouple(sht, rht2, rtva4, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht3))
                            {
                                AjouteCouple(sht, rht3, rtva4, true);
                            }
                            else
                            if (!sht.Any(T => T.HT == rht4))
                            {
                                AjouteCouple(sht, rht4, rtva4, true);
                            }
                        }
                    }
                }
                // The six comparisons cover every pair of the four couples, so all four rates must
                // be different.
                if ((sht.Count == 4) && (sht[0].taux != sht[1].taux) && (sht[0].taux != sht[2].taux) && (sht[0].taux != sht[3].taux)
                    && (sht[2].taux != sht[1].taux) && (sht[2].taux != sht[3].taux)
                    && (sht[1].taux != sht[3].taux))
                {

                    AddMontantFacture(rttc, sht, 10);
                }
            }

        }


        /// <summary>
        /// Tells whether (ttc - ht)/ht is an accepted rate, also allowing the HT to be off by half
        /// a unit for TTC values up to 1000.
        /// </summary>
        private bool IsTauxArrondiValid(Montant ttc, Montant ht)
        {
            // Same scale as AjouteCouple once multiplied by 100, e.g. ttc 120, ht 100 give 20 then
            // 2000; the double cast avoids integer division.
            double FTaux = (((double)(ttc.value - ht.value)) / ht.value) * 100;
            if (IsTauxValide(FTaux * 100))
            {
                return true;
            }
            // Above 1000 the half-unit tolerance is not tried, so only the exact ratio counts.
            if (ttc.value > 1000)
            {
                return false;
            }
            // c'est peut etre un arrondi
            FTaux = ((ttc.value - (ht.value - 0.5)) / (ht.value - 0.5)) * 100;
            // The 0.5 literal makes this double arithmetic, e.g. ttc 120 with ht taken as 99.5
            // gives about 20.6, i.e. 2060 on the scale tested.
            if (IsTauxValide(FTaux * 100))
            {
                return true;
            }
            // The other side of the rounding, with ht taken as 100.5 for the same example, giving
            // about 19.4, i.e. 1940.
            FTaux = ((ttc.value - (ht.value + 0.5)) / (ht.value + 0.5)) * 100;
            if (IsTauxValide(FTaux * 100))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Scores every HT amount that could explain ttc at a single rate, then uses the couples
        /// already grouped by TTC value in mtsHTParTTC; returns those grouped couples whose rate is
        /// zero.
        /// </summary>
        HashSet<MontantHT> RecoTTCHTTVA1taux(Montant ttc, Dictionary<int, HashSet<MontantHT>> mtsHTParTTC)
        {

            // Only HT amounts not above the TTC can be a pre-tax part of it.
            foreach (Montant ht in HT.Where(ht => ht.value <= ttc.value))
            {
                // The double cast keeps the fractional ratio, so only an HT equal to the TTC is
                // skipped here.
                if (((double)(ttc.value - ht.value) / ht.value) * 100 != 0)
                {// lorsque le taux est 0:transfert HT=TTC ne mérite pas de le prendre en compte comme solution valable
                    if (IsTauxArrondiValid(ttc, ht))
                    {
                        // Reuses an amount already read on the page when one equals the
                        // difference, keeping its position; otherwise builds a TVA with an empty
                        // position that exists only in the result.
                        Montant tvalocal = Chiffres.Where(C => C.value == ttc.value - ht.value).FirstOrDefault();
                        if (tvalocal == null)
                        {
                            tvalocal = new Montant();
                            tvalocal.value = ttc.value - ht.value;
                            tvalocal.position = new positionMot();
                        }
                        // Weight 3 marks these as weaker guesses than the learned-zone results.
                        AddMontantFacture(ttc, ht, tvalocal, 3);
                    }
                }
            }

            HashSet<MontantHT> SHT0 = new HashSet<MontantHT>();
            if (mtsHTParTTC.ContainsKey(ttc.value))
            {
                // Couples with a zero rate are set aside, and the first non-zero couple met is
                // recorded with weight 5 before the loop stops; which one comes first follows the
                // HashSet's enumeration order.
                foreach (MontantHT myht in mtsHTParTTC[ttc.value])
                {
                    if (myht.taux == 0)
                        SHT0.Add(myht);
                    else
                    {
                        AddMontantFacture(ttc, myht.HT, myht.TVA, 5);
                        break;
                    }
                }
            }
            // The set is empty when no grouped couple exists for this TTC value or none has a zero
            // rate.
            return SHT0;
        }

    }
}
