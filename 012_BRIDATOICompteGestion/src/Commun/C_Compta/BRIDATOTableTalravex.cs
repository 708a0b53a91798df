/*
 * Converts between TALRAVEX records and Talravex entities, and wraps the base table's save, select
 * and delete calls so that callers pass and receive entities. To turn an entity into a record, the
 * code reuses the stored record with the same Id when one exists, then overwrites its type, value
 * and Id; records are turned into fresh entities. Deletion by string targets the sType column
 * rather than the key.
 */
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table wrapper for TALRAVEX records. It adds conversions between BRIDATOEnrTalravex and the Talravex
    /// entity, so callers can work with entities only.
    /// </summary>
    public class BRIDATOTableTalravex : BRIDATOTable<BRIDATOEnrTalravex>
    {
        public BRIDATOTableTalravex(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTalravex);
        }

        #region Gestion conversion Entite <-> Enr

        /// <summary>
        /// The array is rebuilt from enregistrements on every read, so each access returns a new
        /// array of new entities.
        /// </summary>
        public Entites.Commun.C_Compta.Talravex[] Entites => EnrsToEntites(enregistrements);

        // transfert données d'une entite vers un nouvel enr qui sera inséré dans la base ou alors qui remplacera celui qui a l'id de l'entité
        private void CopieEntiteToEnr(Entites.Commun.C_Compta.Talravex entite, ref BRIDATOEnrTalravex enr)
        {
            enr.sType = entite.Type;
            enr.sValeur = entite.Valeur;
            enr.iId = entite.Id;
        }
        private static void CopieEnrToEntite(BRIDATOEnrTalravex enr, ref Entites.Commun.C_Compta.Talravex entite)
        {
            entite.Type =enr.sType;
            entite.Valeur = enr.sValeur;
            entite.Id = enr.iId;
        }
        public BRIDATOEnrTalravex EntiteToEnr(Entites.Commun.C_Compta.Talravex entite)
        {
            if (entite == null)
                return null;

            // Reusing the loaded record means its setters log only the fields whose values differ;
            // a new record is created when no record has this Id.
            BRIDATOEnrTalravex enrResultat = SelectUnEnregistrement(entite.Id);
            if (enrResultat == null)
                enrResultat = new BRIDATOEnrTalravex();

            // Copying goes through the record setters, so Type is cut to 10 characters and Valeur
            // to 50 on the way in.
            CopieEntiteToEnr(entite, ref enrResultat);
            return enrResultat;
        }
        public BRIDATOEnrTalravex[] EntiteToEnr(IEnumerable<Entites.Commun.C_Compta.Talravex> entites)
        {
            // recupAll runs once before the loop. Null entities are skipped, so the result may be
            // shorter than the input, and a null sequence throws in the foreach.
            recupAll();
            List<BRIDATOEnrTalravex> enrs = new List<BRIDATOEnrTalravex>();
            foreach(Entites.Commun.C_Compta.Talravex entite in entites)
            {
                if (entite == null)
                    continue;

                enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        // transfert données d'un enr vers une nouvelle entité
        public static Entites.Commun.C_Compta.Talravex EnrToEntite(BRIDATOEnrTalravex enr)
        {
            if (enr == null)
                return null;
            Entites.Commun.C_Compta.Talravex entite = new Entites.Commun.C_Compta.Talravex();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }
        public static Entites.Commun.C_Compta.Talravex[] EnrsToEntites(IEnumerable<BRIDATOEnrTalravex> enrs)
        {
            List<Entites.Commun.C_Compta.Talravex> entites = new List<Entites.Commun.C_Compta.Talravex>();
            foreach (BRIDATOEnrTalravex enr in enrs)
            {
                // Null records stay as null slots, so the output has the same length as the input.
                entites.Add(enr == null ? null : EnrToEntite(enr));
            }
            return entites.ToArray();
        }
        #endregion

        #region Méthodes implémentant celles similaires de BRIDATOTable pour utiliser les class Entité au lieu des Enregistrements
        public Entites.Commun.C_Compta.Talravex SauvegardeEnregistrement(Entites.Commun.C_Compta.Talravex entite)
        {
            if (entite == null)
                throw new System.Exception("Impossible de sauvegarder une entité nulle.");

            // The returned entity is built from what the base save returns, not from the argument,
            // so read the stored values from it.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public Entites.Commun.C_Compta.Talravex[] SauvegardeEnregistrements(IEnumerable<Entites.Commun.C_Compta.Talravex> entites)
        {
            BRIDATOEnrTalravex[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }
        public Entites.Commun.C_Compta.Talravex SelectUneEntite(object clePrimaire)
        {
            return  EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        public override bool DeleteEnregistrement(BRIDATOEnrTalravex enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if(!(clePrimaire is string))
            {
                // For non-string keys, the record is selected first and the result discarded
                // before the base delete runs; string keys skip this step.
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // on charge les enregistrements ce qui génère une erreur si on essaie d'en delete un qui a une clé primaire composite (exemple : Histo détenteur)
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrTalravex[] enregistrements)
        {
            // A null or empty array returns true without calling the base method.
            if ((enregistrements == null) || (enregistrements.Count() == 0))
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        #endregion
        #region Méthodes spécifiques
        public bool DeleteEnregistrement(Entites.Commun.C_Compta.Talravex entite)
        {
            // Id is assigned to and from the int iId, so this call binds to the object overload,
            // not the string one.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(string id)
        {
            // Deletes every record whose sType equals id, rather than one record by key. A null id
            // becomes "", and single quotes are doubled, so A'B is written as 'A''B'.
            return DeleteEnregistrements(string.Format(@"({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrTalravex), "sType"), (id ?? "").Replace("'", "''")));
        }
        #endregion
    }
}
