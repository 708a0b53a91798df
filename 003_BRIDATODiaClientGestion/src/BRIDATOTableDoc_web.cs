/*
 * Manages BRIDATOEnrDoc_web records, which are looked up by the publication key DOCW_PKEY and
 * linked to documents through DAA_ID. The class finds links by key or by document, creates or
 * updates links, and deletes them. After each SQLSelectEnregistrements call, every method reads
 * its results from the inherited enregistrements. AjouterLiensPublication first updates the links
 * that already exist for the given documents, then creates one with a fresh unique key for each
 * remaining document, and saves both groups in one call.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDoc_web : BRIDATOTable<BRIDATOEnrDoc_web>
    {
        /// <summary>
        /// Recherche d'un document par sa clé de publication
        /// </summary>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_web RecupererLienPublication(string pKey)
        {
            SQLSelectEnregistrements("DOCW_PKEY=" + outilSQL.Quote(pKey));

            // If the exact key finds nothing, spaces are removed from both the stored key and the
            // argument, so "ab 12" still finds a stored "ab12".
            if (!premierEnregistrementExist())
            {
                // Tenter un deuxième essai sans espace
                SQLSelectEnregistrements("REPLACE(DOCW_PKEY,' ','')=" + outilSQL.Quote(pKey.Replace(" ", "")));
            }

            if (premierEnregistrementExist())
            {
                // Only the first match is returned, and null means neither query found a row.
                return enregistrements[0];
            }
            return null;
        }


        public BRIDATOEnrDoc_web[] RecupererLiensPublication(BRIDATOEnrDoc_arbo_adr[] docs)
        {
            // Selects every link whose DAA_ID is one of the ids of docs.
            long[] lid = docs.Select(x => x.idId).ToArray();
            SQLSelectEnregistrements(outilSQL.construitConditionIn(lid, "DAA_ID"));
            return enregistrements;
        }

        /// <summary>
        /// Ajout de liens publics sur des documents
        /// </summary>
        /// <param name="docs"></param>
        /// <returns></returns>
        public BRIDATOEnrDoc_web[] AjouterLiensPublication(BRIDATOEnrDoc_arbo_adr[] docs, Gestion.GED.Enum.BRIDATOEnumTypePublication type, DateTime? limite = null)
        {
            // done collects the document ids that already have a link, so the second loop creates
            // links only for the others.
            HashSet<long> done = new HashSet<long>();
            List<BRIDATOEnrDoc_web> liste = new List<BRIDATOEnrDoc_web>(docs.Length);


            // Objets déjà existants
            foreach (var p in RecupererLiensPublication(docs))
            {
                p.iTypePartage = (int)type;
                // A null limite stores an empty validity string. Otherwise BRIDATODate converts
                // the date.
                p.dhValidite = limite == null ? "" : BRIDATODate.DateTimeVersDateChaine(limite.Value);
                // idDaaId is nullable, so .Value throws InvalidOperationException for a loaded row
                // without a DAA_ID.
                done.Add(p.idDaaId.Value);
                liste.Add(p);
            }

            // Objets inexistant
            foreach (var d in docs)
            {
                if (!done.Contains(d.idId))
                {
                    BRIDATOEnrDoc_web add = new BRIDATOEnrDoc_web();
                    add.id = getAzUUID("DOC_WEB", 1);
                    // A counter value of 0 counts as a failed reservation and aborts the whole
                    // call before anything is saved.
                    if (add.id == 0) throw new BRIDATOException("Erreur lors de la réservation du compteur DOC_WEB");
                    add.idDaaId = d.idId;
                    add.iTypePartage = (int)type;
                    add.dhValidite = limite == null ? "" : BRIDATODate.DateTimeVersDateChaine(limite.Value);

                    // recherche d'une cle pkey unique
                    do
                    {
                        // The key is a GUID's 32 hexadecimal digits without dashes, and the loop
                        // draws again as long as a stored row already has that key.
                        add.sPkey = Guid.NewGuid().ToString().Replace("-", "");
                        SQLSelectEnregistrements("DOCW_PKEY=" + outilSQL.Quote(add.sPkey));
                    } while (premierEnregistrementExist());

                    liste.Add(add);
                }
            }
            // Existing and new links go to SauvegardeEnregistrements together, and its result is
            // returned unchanged.
            return SauvegardeEnregistrements(liste.ToArray());
        }

        /// <summary>
        /// Suppression des partages de documents
        /// </summary>
        public bool SupprimerLiensPublication(BRIDATOEnrDoc_arbo_adr[] docs)
        {

            // The select fills enregistrements with the links of docs, which the next line
            // deletes, so its return value is not needed.
            RecupererLiensPublication(docs);
            return DeleteEnregistrements(enregistrements);

        }

        /// <summary>
        /// The public constructor always passes false for the archive flag, so only internal code
        /// can choose the archive variant.
        /// </summary>
        public BRIDATOTableDoc_web(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableDoc_web(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_web);
        }
    }
}
