using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

using E = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    ///  couche d'accès a la table data de la classe metier : Bi_pts_sensibles
    ///  </summary>
    public class BRIDATOTableBi_pts_sensibles : BRIDATOTable<BRIDATOEnrBi_pts_sensibles>
    {
        /// <summary>
        ///  Bi_pts_sensibles table
        /// </summary>
        /// <param name="bddcnx">Base de données de l'enregistrement</param>
        public BRIDATOTableBi_pts_sensibles(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Passing barchive selects the archive variant of the table; the one-argument constructor
        /// above always passes false.
        /// </summary>
        public BRIDATOTableBi_pts_sensibles(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBi_pts_sensibles);
        }

        /// <summary>
        ///  Bi_pts_sensibles entites
        /// </summary>
        public E.BiPtsSensibles[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        ///  copie une Bi_pts_sensibles vers un enregistrement sql
        ///
        /// </summary>
        /// <param name="entite">Bi_pts_sensibles à copier</param>
        /// <param name="enr">enregistrement sql</param>
        private void CopieEntiteToEnr(E.BiPtsSensibles entite, ref BRIDATOEnrBi_pts_sensibles enr)
        {
            // The key is a string and is copied like any other field, so changing Id here points
            // the record at a different key.
            enr.sId = entite.Id;
            enr.sType = entite.Type;
        }

        /// <summary>
        ///  copie une Bi_pts_sensibles depuis un enregistrement sql
        ///
        /// </summary>
        /// <param name="enr">enregistrement sql</param>
        /// <param name="entite">Bi_pts_sensibles à remplir</param>
        private static void CopieEnrToEntite(BRIDATOEnrBi_pts_sensibles enr, ref E.BiPtsSensibles entite)
        {
            entite.Id = enr.sId;
            entite.Type = enr.sType;
        }

        /// <summary>
        /// Unlike Banque there is no new-versus-existing check on Id: every entity is looked up,
        /// and a key with no row always gets a fresh record instead of an error.
        /// </summary>
        public BRIDATOEnrBi_pts_sensibles EntiteToEnr(E.BiPtsSensibles entite)
        {
            if (entite == null)
            {
                return null;
            }
            /// On récupère l'enregistrement si il existe
            BRIDATOEnrBi_pts_sensibles enrResult = SelectUnEnregistrement(entite.Id);

            if (enrResult == null)
            {
                enrResult = new BRIDATOEnrBi_pts_sensibles();
            }
            CopieEntiteToEnr(entite, ref enrResult);
            return enrResult;
        }

        /// <summary>
        /// Loads the whole table first so each per-entity lookup finds its record; null entities
        /// are skipped, so the output can be shorter than the input.
        /// </summary>
        public BRIDATOEnrBi_pts_sensibles[] EntiteToEnr(IEnumerable<E.BiPtsSensibles> entites)
        {
            //On recupère de toute la table pour une raison de gestion de l'historique.
            this.recupAll();

            List<BRIDATOEnrBi_pts_sensibles> listEnrs = new List<BRIDATOEnrBi_pts_sensibles>();
            foreach (E.BiPtsSensibles entite in entites)
            {
                if (entite != null)
                {
                    listEnrs.Add(EntiteToEnr(entite));
                }
            }
            return listEnrs.ToArray();
        }

        /// <summary>
        /// Methode Statique pour permettre de récupérér une B_point_sensible à partir
        /// d'un BRIDATOEnrBi_pts_sensibles et ce, peu importe si l'on dispose ou non d'une table BRIDATOTableBi_pts_sensibles
        /// </summary>
        /// <param name="enr">
        /// L'enregistrement à partir duquel créer l'entité
        /// </param>
        /// <returns>
        /// Une entité à partir d'un enregistrement
        /// Null si l'enregistrement passé en argument est null
        /// </returns>
        public static E.BiPtsSensibles EnrToEntite(BRIDATOEnrBi_pts_sensibles enr)
        {
            if (enr == null)
            {
                return null;
            }
            E.BiPtsSensibles entite = new E.BiPtsSensibles();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        ///  Convert collection enregistrement objets to array of Bi_pts_sensibles dto
        /// </summary>
        /// <param name="enrs">enregistrements array</param>
        /// <returns>object of Bi_pts_sensibles dto</returns>
        public static E.BiPtsSensibles[] EnrsToEntites(IEnumerable<BRIDATOEnrBi_pts_sensibles> enrs)
        {
            List<E.BiPtsSensibles> listBi_pts_sensibles = new List<E.BiPtsSensibles>();
            foreach (BRIDATOEnrBi_pts_sensibles enr in enrs)
            {
                // A null record gives a null slot, so the output keeps the same length and order
                // as the input.
                listBi_pts_sensibles.Add(enr == null ? null : EnrToEntite(enr));
            }
            return listBi_pts_sensibles.ToArray();
        }

        /// <summary>
        ///  Enregistre ou met à jour un enregistrement dans la table data.
        ///
        /// </summary>
        /// <param name="entite">entité à enregistrer</param>
        /// <returns></returns>
        public E.BiPtsSensibles SauvegardeEnregistrement(E.BiPtsSensibles entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The returned entity is rebuilt from the record the base save gives back.
            BRIDATOEnrBi_pts_sensibles enrResult = SauvegardeEnregistrement(EntiteToEnr(entite));
            return EnrToEntite(enrResult);
        }

        public E.BiPtsSensibles[] SauvegardeEnregistrements(IEnumerable<E.BiPtsSensibles> entites)
        {
            BRIDATOEnrBi_pts_sensibles[] enrs = EntiteToEnr(entites);
            BRIDATOEnrBi_pts_sensibles[] enrsResult = SauvegardeEnregistrements(enrs);

            return EnrsToEntites(enrsResult);
        }

        public E.BiPtsSensibles SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrBi_pts_sensibles enr = SelectUnEnregistrement(clePrimaire);
            return   EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrBi_pts_sensibles enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not a string are looked up first, so the record is loaded before the
            // base delete runs.
            if(!(clePrimaire is string))
            {
                SelectUnEnregistrement(clePrimaire);
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are loaded before deletion, so enregistrements holds what is about
            // to be removed.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBi_pts_sensibles[] enregistrements)
        {
            // An empty or null array counts as success and never reaches the base delete.
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(E.BiPtsSensibles entite)
        {
            // Throws if entite is null; deletes through the string-key overload below.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // A null id becomes "". Each quote is doubled, e.g. O'X is written as 'O''X', so it
            // stays inside the literal.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBi_pts_sensibles).ChampPourRequete("sId"), (id ?? "").Replace("'", "''")));
        }

    }
}
