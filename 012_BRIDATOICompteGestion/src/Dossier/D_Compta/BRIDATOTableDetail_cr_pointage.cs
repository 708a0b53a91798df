/*
 * Converts between DetailCrPointage entities and BRIDATOEnrDetail_cr_pointage records, and wraps
 * the base table's save, select and delete calls so that callers can work with entities. When
 * converting, an Id of 0 makes a new record, while a positive Id must match an existing record or
 * an exception is thrown. Values are copied through the record's setters, so only changed fields
 * are logged. Saves go entity to record, then base save, then back to entity. Deletes by entity or
 * by id build a SQL condition on the key column and select the matching rows before the base
 * delete.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableDetail_cr_pointage : BRIDATOTable<BRIDATOEnrDetail_cr_pointage>
    {
        public BRIDATOTableDetail_cr_pointage(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        public BRIDATOTableDetail_cr_pointage(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDetail_cr_pointage); }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Transformation enregistrement <-> entité

        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite, ref BRIDATOEnrDetail_cr_pointage enr)
        {
            // The Id is copied as well, so a record found by its key keeps the same value and logs
            // no change for it.
            enr.iId = entite.Id;
            enr.iCrCode = entite.CrCode;
            enr.iLePoint = entite.LePoint;
            enr.iLeParaPoint = entite.LeParaPoint;
            enr.iHleParaPoint = entite.HleParaPoint;

        }
        private static void CopieEnrToEntite(BRIDATOEnrDetail_cr_pointage enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite)
        {
            entite.Id = enr.iId;
            entite.CrCode = enr.iCrCode;
            entite.LePoint = enr.iLePoint;
            entite.LeParaPoint = enr.iLeParaPoint;
            entite.HleParaPoint = enr.iHleParaPoint;

        }

        public BRIDATOEnrDetail_cr_pointage EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite)
        {
            if (entite == null)
                return null;


            // An Id of 0 skips the database lookup altogether; any other Id, negative ones
            // included, is looked up.
            BRIDATOEnrDetail_cr_pointage enr = entite.Id == 0 ? new BRIDATOEnrDetail_cr_pointage() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // Example: Id 42 with no matching record throws; Id -3 with no match gets a new
                // record whose key is then set to -3 by the copy.
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de DetailCrPointage avec l'id : {0}", entite.Id));
                }
                enr = new BRIDATOEnrDetail_cr_pointage();
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrDetail_cr_pointage[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage> entites)
        {
            // recupAll runs once before the loop, and each non-null entity is then converted by
            // the single-entity overload, which may throw for an unknown positive Id.
            recupAll();
            var retour = new List<BRIDATOEnrDetail_cr_pointage>();
            foreach (var entite in entites)
            {
                if (entite != null)
                    retour.Add(EntiteToEnr(entite));
            }
            return retour.ToArray();
        }


        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage EnrToEntite(BRIDATOEnrDetail_cr_pointage enr)
        {
            if (enr == null)
                return null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage[] EnrsToEntites(IEnumerable<BRIDATOEnrDetail_cr_pointage> enrs)
        {
            // A null record yields a null entry in the same position, so the output has as many
            // elements as the input.
            return new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage>(
                enrs.Select(a =>
                {
                    if (a == null)
                        return null;
                    BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage();
                    CopieEnrToEntite(a, ref entite);
                    return entite;
                }
            )).ToArray();
        }

        #endregion

        #region Surcharge

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity returned is newly built from the record that the base save hands back,
            // not the instance passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage> entites)
        {
            var enr = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enr));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Fonction qui supprime un enregistrement de la table.
        /// Par defaut le resultat sera suppriméTable donc non recuperable
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrDetail_cr_pointage enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Fonction qui supprime un enregistrement de la table
        /// Par défaut le résultat est supprimé donc non récupérable
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement à supprimer</param>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            //Si c'est pas un int on le recup
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            //on selectionne tout enr pour les historiser
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Fonction qui supprime une liste d'enregistrements.
        /// Par defaut le resultat est suppriméTable donc non recuperable
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrDetail_cr_pointage[] enregistrements)
        {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DetailCrPointage entite)
        {
            // entite.Id is an int, so C# chooses the int overload below and the delete goes
            // through a condition; a null entite throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // The id is inserted without quotes: an id of 5 gives (column=5), where
            // ChampPourRequete gives the column's query name from the iId property.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrDetail_cr_pointage).ChampPourRequete(nameof(BRIDATOEnrDetail_cr_pointage.iId)), id));
        }
        #endregion
    }
}
