/*
 * Converts between BRIDATOEnrTva records and Tva entities and wraps the inherited select, save and
 * delete calls so callers can work with entities. Turning an entity into a record loads the
 * existing record by Id, or starts a new one when Id is 0, and then copies every field over it.
 * Saves convert the entity in, save through the base class and convert the result back. Deletes by
 * non-int key or by condition run a select first, and an entity delete becomes a condition on the
 * iId column.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableTva : BRIDATOTable<BRIDATOEnrTva>
    {
        /// <summary>
        /// A call with only a connection binds to the second constructor, because C# prefers the
        /// overload that has no optional parameter.
        /// </summary>
        public BRIDATOTableTva(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        public BRIDATOTableTva(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        //Ne dois pas retourner null
        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTva);
        }

        #region Fonction SQL personnelles...

        /// <summary>
        /// Sélection de BRIDATOEnrTva en fonction de la condition sql passée.
        /// </summary>
        /// <param name="psCondition">Condition sql utilisée pour la sélection des enregistrements</param>
        /// <param name="psOrderBy">Order by</param>
        /// <param name="psLimit">Limit</param>
        public int SelectEnrsParCondition(string psCondition = "", string psOrderBy = "", string psLimit = "")
        {
            return base.SQLSelectEnregistrements(psCondition, psOrderBy, psLimit);
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Each read builds new entity objects from the records currently held in enregistrements.
        /// </summary>
        public Entites.Dossier.D_Compta.Tva[] Entites { get => BRIDATOTableTva.EnrsToEntites(this.enregistrements); }

        /// <summary>
        /// The Id is copied as well, so a record created for an entity with Id -3 ends up with iId
        /// -3.
        /// </summary>
        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.Tva entite, ref BRIDATOEnrTva enr)
        {
            enr.sCode = entite.Code;
            enr.dDateValidite = entite.DateValidite;
            enr.sLib = entite.Lib;
            enr.rTaux = entite.Taux;
            enr.sCa3Ded = entite.Ca3Ded;
            enr.sCa12Ded = entite.Ca12Ded;
            enr.sCa3Col = entite.Ca3Col;
            enr.sCa12Col = entite.Ca12Col;
            enr.sCptDeductible = entite.CptDeductible;
            enr.sCptCollectee = entite.CptCollectee;
            enr.iId = entite.Id;
            enr.sColOgbic03 = entite.ColOgbic03;
        }

        private static void CopieEnrToEntite(BRIDATOEnrTva enr, ref Entites.Dossier.D_Compta.Tva entite)
        {
            entite.Code = enr.sCode;
            entite.DateValidite = enr.dDateValidite;
            entite.Lib = enr.sLib;
            entite.Taux = enr.rTaux;
            entite.Ca3Ded = enr.sCa3Ded;
            entite.Ca12Ded = enr.sCa12Ded;
            entite.Ca3Col = enr.sCa3Col;
            entite.Ca12Col = enr.sCa12Col;
            entite.CptDeductible = enr.sCptDeductible;
            entite.CptCollectee = enr.sCptCollectee;
            entite.Id = enr.iId;
            entite.ColOgbic03 = enr.sColOgbic03;
        }

        public BRIDATOEnrTva EntiteToEnr(Entites.Dossier.D_Compta.Tva entite)
        {
            if(entite == null)
            {
                return null;
            }
            BRIDATOEnrTva enr;
            // An Id of 0 means a new record. Any other Id, negative ones included, is looked up
            // first.
            enr = entite.Id is 0 ? new BRIDATOEnrTva() : this.SelectUnEnregistrement(entite.Id);
            if(enr == null)
            {
                //Si l'enr n'est pas trouvé, mais que l'id est !=0 → exception.
                if(entite.Id > 0)
                {
                    throw new System.Exception(string.Format("Impossible de trouver de Tva avec l'id : {0}", entite.Id));
                }
                else
                {
                    enr = new BRIDATOEnrTva();
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrTva[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.Tva> entites)
        {
            // recupAll runs once before the loop. Null entities are skipped, so the result can be
            // shorter than the input and its positions no longer match the input's.
            this.recupAll();
            List<BRIDATOEnrTva> liste = new List<BRIDATOEnrTva>();
            foreach (var ent in entites)
            {
                if (ent != null)
                {
                    liste.Add(this.EntiteToEnr(ent));
                }
            }
            return liste.ToArray();
        }

        public static Entites.Dossier.D_Compta.Tva EnrToEntite(BRIDATOEnrTva enr)
        {
            if (enr == null)
            {
                return null;
            }
            var entite = new Entites.Dossier.D_Compta.Tva();
            BRIDATOTableTva.CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Entites.Dossier.D_Compta.Tva[] EnrsToEntites(IEnumerable<BRIDATOEnrTva> enrs)
        {
            List<Entites.Dossier.D_Compta.Tva> liste = new List<Entites.Dossier.D_Compta.Tva>();
            foreach (var enr in enrs)
            {
                // Unlike the batch conversion above, nulls are kept in place here, so the output
                // has exactly as many items as the input.
                liste.Add(enr == null ? null : BRIDATOTableTva.EnrToEntite(enr));
            }
            return liste.ToArray();
        }

        public Entites.Dossier.D_Compta.Tva SauvegardeEnregistrement(Entites.Dossier.D_Compta.Tva entite)
        {
            if (entite == null)
            {
                throw new System.Exception("Impossible de sauvegarder une entité nulle.");
            }
            // If the base save returns null, EnrToEntite turns that into a null entity.
            var enrSaved = this.SauvegardeEnregistrement(this.EntiteToEnr(entite));
            return BRIDATOTableTva.EnrToEntite(enrSaved);
        }

        public Entites.Dossier.D_Compta.Tva[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.Tva> entites)
        {
            var enrs = this.EntiteToEnr(entites);
            var enrsSaved = this.SauvegardeEnregistrements(enrs);
            return BRIDATOTableTva.EnrsToEntites(enrsSaved);
        }

        public Entites.Dossier.D_Compta.Tva SelectUneEntite(object clePrimaire)
        {
            var enr = this.SelectUnEnregistrement(clePrimaire);
            return BRIDATOTableTva.EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrTva enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Int keys go straight to the base delete. Any other key type is selected first and
            // the result is not used.
            if(!(clePrimaire is int))
            {
                //Par sécurité → on vérifie si le code passé correspond a un enregistrement.
                this.SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Rows matching the same condition are selected before the base delete runs.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrTva[] enregistrements)
        {
            // A null or empty array returns true without reaching the base class.
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Entites.Dossier.D_Compta.Tva entite)
        {
            // entite.Id is an int, so this call binds to the DeleteEnregistrement(int) overload
            // below rather than the object one. A null entite throws NullReferenceException when
            // Id is read.
            return this.DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement (int id)
        {
            // Example: id 12 gives "(col=12)", where col is whatever ChampPourRequete returns for
            // iId. The delete then runs through the condition overload, which selects before
            // deleting.
            return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTva).ChampPourRequete("iId"), id));
        }
        #endregion
    }
}
