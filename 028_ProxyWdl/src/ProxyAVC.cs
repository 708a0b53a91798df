/*
 * Wraps a production-tracking business object over a client connection opened in the constructor,
 * and returns null or false from every call when that connection failed. The three retrieval paths
 * pass the library's per-dossier grouping to nettoieTableaudeZero. That method turns empty arrays
 * into null, in place, at each nesting level (dossier, nic, code, journal). It also builds a
 * second view of the data: families, each holding its distinct codes, with both sorted by code.
 * Saving and the full code list go straight to the business object, and Quit closes the
 * connection.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyAVC : ProxyBase
    {
        /// <summary>
        /// Null when Connect failed; every public method checks it first and returns null or false
        /// instead of calling the library.
        /// </summary>
        BRIDATOMetierAvcproduction metierAvc;

        public ProxyAVC(string psUser, string psPass, string psServeur, string psBase)
        { 
            // Connect catches its own exceptions, so a failed login leaves metierAvc null and the
            // reason in errDernierMessageErreur rather than throwing here.
            if (Connect(psUser, psPass, psServeur, psBase))
            {
                metierAvc = new BRIDATOMetierAvcproduction(cnx);
            }
        }

        /// <summary> Retourne les rows d'un ou plusieurs dossiers durant la période fiscale passée en paramètre</summary>
        public AvcRetour recupValeursPeriodeCompta(string debut, string fin, long[] tabadrid)
        {
            if (metierAvc == null)
            {
                return null;
            }

            return nettoieTableaudeZero(metierAvc.recupValeursPeriodeCompta(debut, fin, tabadrid));
        }

        /// <summary> Retourne les rows répondent aux critères du filtre passé en paramètre</summary>
        public AvcRetour recupValeursPeriode(BRIDATOAvcFiltre filtre)
        {
            if (metierAvc == null)
            {
                return null;
            }

            return nettoieTableaudeZero(metierAvc.recupValeursPeriode(filtre));
        }

        /// <summary> Retourne les rows d'un ou plusieurs dossiers durant la période en paramètre</summary>
        public AvcRetour recupValeursPeriodePaie(string debut, string fin, long[] tabadrid)
        {
            if (metierAvc == null)
            {
                return null;
            }

            return nettoieTableaudeZero(metierAvc.recupValeursPeriodePaie(debut, fin, tabadrid));
        }

        /// <summary> Méthode de test !! Retourne les rows d'un dossier durant la période en paramètre</summary>
        public AvcRetour recupValeursPeriodePaie1Dossier(string debut, string fin, long adrid)
        {
            if (metierAvc == null)
            {
                return null;
            }

            // The library call takes an array of dossier ids, so the single id is wrapped in a
            // one-element array.
            long[] tab = new long[] { adrid };
            try
            {
                // il semble qu'il y ait un bug sur certains dossiers - on n'a jamais le retour de la méthode
                // donc on a fait un try catch pour connaître l'exception
                var resultat = nettoieTableaudeZero(metierAvc.recupValeursPeriodePaie(debut, fin, tab));
                return resultat;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by nettoieTableaudeZero, is shown in a modal
                // Windows Forms box that blocks until the user closes it, and the caller then gets
                // null.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary> Méthode de test !! Retourne les rows d'un dossier durant la période en paramètre</summary>
        public AvcRetour recupValeursPeriodeCompta1Dossier(string debut, string fin, long adrid)
        {
            if (metierAvc == null)
            {
                return null;
            }

            // Same single-id wrapping and error display as recupValeursPeriodePaie1Dossier, but on
            // the accounting-period query.
            long[] tab = new long[] { adrid };
            try
            {
                // il semble qu'il y ait un bug sur certains dossiers - on n'a jamais le retour de la méthode
                // donc on a fait un try catch pour connaître l'exception
                var resultat = nettoieTableaudeZero(metierAvc.recupValeursPeriodeCompta(debut, fin, tab));
                return resultat;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Result of every retrieval: Regroupement is the library's dossier array after in-place
        /// cleaning, and tabfamilles is the sorted family and code view, or null when no code was
        /// found.
        /// </summary>
        public class AvcRetour
        {
            public BRIDATOMetierAvcproduction.RegroupDossier[]  Regroupement;
            public Avcfamille[] tabfamilles;
        }

        // Famille
        // > tableau des codes
        public class Avcfamille
        {
            public BRIDATOEnrAvcproductionfamille famille;
            public BRIDATOEnrAvcproduction[]  codes;
        }

        /// <summary>
        /// Expects a non-null array, since the foreach would throw on null. The dossier objects are
        /// changed in place, so Regroupement, which holds the same array, shows the nulled
        /// sub-arrays.
        /// </summary>
        private AvcRetour nettoieTableaudeZero(BRIDATOMetierAvcproduction.RegroupDossier[] tabdossier)
        {
            AvcRetour retour = new AvcRetour();
            retour.Regroupement = tabdossier;
            List<BRIDATOEnrAvcproduction> listcode = new List<BRIDATOEnrAvcproduction>();

            foreach (BRIDATOMetierAvcproduction.RegroupDossier dossier in tabdossier)
            {
                // An empty array and a missing one end up the same (null); a non-empty totaux is
                // left untouched and is not walked.
                if (dossier.totaux != null && dossier.totaux.Length == 0)
                {
                    dossier.totaux = null;
                }

                if (dossier.tabnic != null && dossier.tabnic.Length == 0)
                {
                    dossier.tabnic = null;
                }
                else if (dossier.tabnic != null)
                {
                    foreach (BRIDATOMetierAvcproduction.RegroupNic nic in dossier.tabnic)
                    {
                        if (nic.tabcode != null && nic.tabcode.Length == 0)
                        {
                            nic.tabcode = null;
                        }
                        else if (nic.tabcode != null)
                        {
                            foreach (BRIDATOMetierAvcproduction.RegroupCode code in nic.tabcode)
                            {
                                // Every code met under every dossier and nic is collected,
                                // duplicates included; the grouping below removes them.
                                listcode.Add(code.Code);

                                if (code.tabjournal != null && code.tabjournal.Length == 0)
                                {
                                    code.tabjournal = null;
                                }
                                else if (code.tabjournal != null)
                                {
                                    foreach (BRIDATOMetierAvcproduction.RegroupJournal journal in code.tabjournal)
                                    {
                                        if (journal.tabvaleur != null && journal.tabvaleur.Length == 0)
                                            journal.tabvaleur = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            //Trie des familles, codes...
            Dictionary<string, Avcfamille> dicorderfamille = new Dictionary<string, Avcfamille>();
            // Codes are grouped by their family's sCode, so two family objects with the same sCode
            // share one entry, and the first one met is the one kept.
            foreach (BRIDATOEnrAvcproduction code in listcode)
            {
                Avcfamille tfam;
                if (!dicorderfamille.ContainsKey(code.oAvcproductionfamille.sCode))
                {
                    tfam = new Avcfamille();
                    tfam.famille = code.oAvcproductionfamille;
                    dicorderfamille.Add(code.oAvcproductionfamille.sCode, tfam);
                }
                else
                {
                    tfam = dicorderfamille[code.oAvcproductionfamille.sCode];
                }

                Dictionary<string, BRIDATOEnrAvcproduction> dicordercode = new Dictionary<string, BRIDATOEnrAvcproduction>();
                if (tfam.codes == null)
                {
                    tfam.codes = new BRIDATOEnrAvcproduction[0];
                }
                // The family's codes are rebuilt as a dictionary keyed by sCode on each pass. This
                // stays valid because a code already present is never added again, so its first
                // occurrence is kept.
                dicordercode = tfam.codes.ToDictionary(T=>T.sCode);
                if (!dicordercode.ContainsKey(code.sCode))
                {
                    dicordercode.Add(code.sCode, code);
                }
                // Sorting after each insert keeps codes ordered. For example, codes B2 (family
                // F1), A1 (F2), B1 (F1) and B2 again give F1 → [B1, B2] and F2 → [A1], and the
                // families are then ordered F1, F2.
                tfam.codes = dicordercode.Values.OrderBy(T=>T.sCode).ToArray();
            }
            retour.tabfamilles = dicorderfamille.Values.OrderBy(T=>T.famille.sCode).ToArray();
            // No codes at all gives null rather than an empty array, matching the cleaning above.
            if (retour.tabfamilles.Length == 0)
            {
                retour.tabfamilles = null;
            }
            //Fin trie

            return retour;
        }

        public BRIDATOEnrAvcproduction[] recupCodesComplet()
        {
            if (metierAvc == null)
            {
                return null;
            }
            return metierAvc.recupCodesProd();
        }
        
        /// <summary> Sauvegarde les valeurs saisies</summary>
        public bool SauvegardeEnregistrements(BRIDATOEnrAvcproductionadr[] tabvaleurs)
        {
            if (metierAvc == null)
            {
                return false;
            }

            // Success is judged only by sauvegardeValeurs returning a non-null result; its content
            // is not inspected.
            return metierAvc.sauvegardeValeurs(tabvaleurs) != null;
        }

        /// <summary>
        /// Declared without override, so it hides ProxyBase.Quit: Dispose or a call through a
        /// ProxyBase reference runs the base version instead. Unlike that version, this one does
        /// not reset cnx to null.
        /// </summary>
        public void Quit()
        {
            if(cnx!=null)
                cnx.Deconnect();
        }
    }
}
