/*
 * Gives typed access to COMMENTAIRE_RAPP through the generic BRIDATOTable base, and converts
 * between BRIDATOEnrCommentaire_rapp records and CommentaireRapp entities. A save goes from entity
 * to record, through the base save, and back to a new entity. The record side is looked up by the
 * entity's Id, so an existing record is reused and its fields are overwritten. Deletes by entity
 * or id become a SQL condition on the sId column and run through the condition-based delete, which
 * first selects the matching records.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableCommentaire_rapp : BRIDATOTable<BRIDATOEnrCommentaire_rapp>
    {
        /// <summary>
        /// When only a connection is passed, this overload is chosen over the next one, because C#
        /// prefers a candidate that needs no default argument.
        /// </summary>
        public BRIDATOTableCommentaire_rapp(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        public BRIDATOTableCommentaire_rapp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }     

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCommentaire_rapp);
        }

        // Retourne les enregistrements sous la forme d'entités
        public Entites.Dossier.D_Compta.CommentaireRapp[] Entites
        {
            get
            {
                // A new entity array is built from the loaded records on every read, so editing
                // those entities does not change the records.
                return EnrsToEntites(enregistrements);
            }
        }

        #region Copie d'une entité vers un enregistrement
        private void CopieEntiteToEnr(Entites.Dossier.D_Compta.CommentaireRapp entite, ref BRIDATOEnrCommentaire_rapp enr)
        {
            enr.sId = entite.Id;
            enr.dDateRev = entite.DateRev;
            enr.sCommentaire = entite.Commentaire;
        }

        #endregion

        #region Copie d'un enregistrement vers une entité
        private static void CopieEnrToEntite(BRIDATOEnrCommentaire_rapp enr, ref Entites.Dossier.D_Compta.CommentaireRapp entite)
        {
            entite.Id = enr.sId;
            entite.DateRev = enr.dDateRev;
            entite.Commentaire = enr.sCommentaire;
        }

        #endregion

        #region Conversion d'une entité vers un enregistrement
        public  BRIDATOEnrCommentaire_rapp EntiteToEnr(Entites.Dossier.D_Compta.CommentaireRapp entite)
        {
            if (entite == null) return null;
            // A record already stored under entite.Id is reused, so the copied values go through
            // its setters and only real changes are recorded. Otherwise a new empty record is
            // filled.
            BRIDATOEnrCommentaire_rapp enr = this.SelectUnEnregistrement(entite.Id) ?? new BRIDATOEnrCommentaire_rapp();
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrCommentaire_rapp[] EntiteToEnr(IEnumerable<Entites.Dossier.D_Compta.CommentaireRapp> entites)
        {
            base.recupAll();
            List<BRIDATOEnrCommentaire_rapp> lacdenrCommentaire_rapp = new List<BRIDATOEnrCommentaire_rapp>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions need not match. A null collection throws when it is enumerated.
                if (entite != null)
                {
                    lacdenrCommentaire_rapp.Add(this.EntiteToEnr(entite));
                }
            }
            return lacdenrCommentaire_rapp.ToArray();
        }

        #endregion

        #region Conversion d'un enregistrement vers une entité

        public static Entites.Dossier.D_Compta.CommentaireRapp EnrToEntite(BRIDATOEnrCommentaire_rapp enr)
        {
            if (enr == null) return null;
            Entites.Dossier.D_Compta.CommentaireRapp entite = new Entites.Dossier.D_Compta.CommentaireRapp();            
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }


        public static Entites.Dossier.D_Compta.CommentaireRapp[] EnrsToEntites(IEnumerable<BRIDATOEnrCommentaire_rapp> enrs)
        {
            List<Entites.Dossier.D_Compta.CommentaireRapp> entites = new List<Entites.Dossier.D_Compta.CommentaireRapp>();
            foreach (var enr in enrs)
            {
                // Unlike EntiteToEnr, a null record keeps a null slot here, so the output length
                // and order match the input.
                var entite = enr == null ? null : new Entites.Dossier.D_Compta.CommentaireRapp();
                if (enr != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        /// Sauvegarde d'une entité
        public Entites.Dossier.D_Compta.CommentaireRapp SauvegardeEnregistrement(Entites.Dossier.D_Compta.CommentaireRapp entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // Values normalised by the record setters, such as an sId cut to 10 characters, are
            // already in the record handed to the base save.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        /// Sauvegarde d'une list d'entité
        public Entites.Dossier.D_Compta.CommentaireRapp[] SauvegardeEnregistrements(IEnumerable<Entites.Dossier.D_Compta.CommentaireRapp> entites)
        {
            // Null entities are dropped in this step, so the returned array lines up with the
            // input only when the input holds no nulls.
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        /// Retourne une entité
        public Entites.Dossier.D_Compta.CommentaireRapp SelectUneEntite(object clePrimaire)
        {
            // A null from the lookup gives a null entity, because EnrToEntite returns null for a
            // null record.
            return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        // Supprime un enregistrement
        public override bool DeleteEnregistrement(BRIDATOEnrCommentaire_rapp enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        // Supprime un enregistrement en fonction de sa clé primaire
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is string)) //Permet de faire des delete sur clé composite (ex DeleteAgenceAnne())
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        // Supprime un enregistrement en fonction d'une condition
        // condition : Condition SQL au format WHERE (attention : pas de rubrique non préfixée ni de GETDATE())
        public override bool DeleteEnregistrements(string condition)
        {
            // Recupère les enregistrements selon la condition (et on ne cloture pas la table)
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        // Supprime un ou plusieurs enregistrements
        public override bool DeleteEnregistrements(BRIDATOEnrCommentaire_rapp[] enregistrements)
        {
            // Supprimer uniquement si le tableau d'enregistrements est non null ou différent de zéro
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        // Supprime un enregistrement en fonction de son Id
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.CommentaireRapp entite)
        {
            // A null entity throws NullReferenceException here. The call binds to the string
            // overload below, not to the object-key delete.
            return DeleteEnregistrement(entite.Id);

        }

        // Supprime un enregistrement en fonction de son id
        public bool DeleteEnregistrement(string id)
        {
            // The column name comes from ChampPourRequete for sId, and single quotes are doubled,
            // so the id AB'C yields a condition like (column='AB''C'). The condition-based delete
            // then selects the matching records before the base removes them.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrCommentaire_rapp).ChampPourRequete("sId"), id?.Replace("'", "''")));

        }

    }
}
