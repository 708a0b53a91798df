/*
 * Loads the ARBOGED_PROFILACC rows and turns them, for a given set of allowed profiles, into three
 * id lists: read-only, hidden and secured nodes. initialiseSecurite must run before any query
 * method, because the lists stay null until then and the queries would throw
 * NullReferenceException. The query methods only test list membership, so a node with no row at
 * all counts as visible, writable and not secured.
 */
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

// Table security (interface, perm, profil)
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableArboged_profilacc : BRIDATOTable<BRIDATOEnrArboged_profilacc>, IACDSecuritePlanDeClassement
    {
        public List<long> arbogedIdsLectureSeul;
        public List<long> arbogedIdsNonVisible;
        public List<long> arbogedIdSecurise;

        /// <summary>
        /// The public constructor always passes false for barchive, while the internal one lets the
        /// caller choose.
        /// </summary>
        public BRIDATOTableArboged_profilacc(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableArboged_profilacc(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArboged_profilacc);
        }

        /// <summary>
        /// Precedence decides the outcome: a secured grant wins over read-only, and any allowed row
        /// wins over a refusal. For node 7, a read-only row for allowed A followed by a full row
        /// for allowed B ends with 7 secured and removed from read-only. In the reverse order, 7 is
        /// already secured and the read-only row is skipped. A row for a profile outside the list
        /// hides 7 only if no list holds it yet, and a later allowed row removes it from the hidden
        /// list again.
        /// </summary>
        public void initialiseSecurite(BRIDATOEnrProfilacc_arbo[] listeProfilAutorise)
        {
            List<string> listeProfilAutoriseString = new List<string>(listeProfilAutorise.Select(T => { return T.sCode; }).ToArray());
            arbogedIdsLectureSeul = new List<long>();
            arbogedIdsNonVisible = new List<long>();
            arbogedIdSecurise = new List<long>();
            SQLSelectEnregistrements("", "", "");

            bool estPresent;
            foreach (BRIDATOEnrArboged_profilacc lEnrProfilacc in enregistrements)
            {
                // estPresent turns every row for an already secured node into a no-op, since
                // secured is the strongest outcome.
                estPresent = arbogedIdSecurise.Contains(lEnrProfilacc.idArboged);
                if (listeProfilAutoriseString.Contains(lEnrProfilacc.sProfilacc) || estPresent)
                {
                    if (!(estPresent))
                    {
                        arbogedIdsNonVisible.Remove(lEnrProfilacc.idArboged);
                        if (lEnrProfilacc.bLectureUniquement)
                        {
                            if (!(arbogedIdsLectureSeul.Contains(lEnrProfilacc.idArboged)))
                            {
                                arbogedIdsLectureSeul.Add(lEnrProfilacc.idArboged);
                            }
                        }
                        else
                        {
                            if (!(arbogedIdSecurise.Contains(lEnrProfilacc.idArboged)))
                            {
                                arbogedIdSecurise.Add(lEnrProfilacc.idArboged);
                            }
                            if (arbogedIdsLectureSeul.Contains(lEnrProfilacc.idArboged))
                            {
                                arbogedIdsLectureSeul.Remove(lEnrProfilacc.idArboged);
                            }
                        }
                    }
                }
                else
                {
                    if ((!(arbogedIdsLectureSeul.Contains(lEnrProfilacc.idArboged)) && (!(arbogedIdSecurise.Contains(lEnrProfilacc.idArboged)))) && (!(arbogedIdsNonVisible.Contains(lEnrProfilacc.idArboged))))
                    {
                        arbogedIdsNonVisible.Add(lEnrProfilacc.idArboged);
                    }
                }
            }
        }

        public bool planDeClassementVisible(long arbogedId)
        {
            return (arbogedIdsNonVisible.Contains(arbogedId) == false);
        }

        public bool planDeClassementLectureSeul(long arbogedId)
        {
            return arbogedIdsLectureSeul.Contains(arbogedId);
        }

        public bool planDeClassementSecurise(long arbogedId)
        {
            return arbogedIdSecurise.Contains(arbogedId);
        }

        /// <summary>
        /// arbogedId is not used; the parent's visibility alone decides the result.
        /// </summary>
        public bool parentDeVisible(long arbogedId, long arbogedIdParent)
        {
            return planDeClassementVisible(arbogedIdParent);
        }

        /// <summary>
        /// Makes a hidden node visible again. The list never holds an id twice, so one Remove is
        /// enough.
        /// </summary>
        public void ajoutePDCVisible(long arbogedId)
        {
            if (!planDeClassementVisible(arbogedId))
            {
                arbogedIdsNonVisible.Remove(arbogedId);
            }
        }
    }
}
