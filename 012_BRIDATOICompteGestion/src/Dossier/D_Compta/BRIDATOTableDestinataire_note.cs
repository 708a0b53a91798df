/*
 * Converts between DestinataireNote entities and BRIDATOEnrDestinataire_note records, and wraps
 * the base table's save, select and delete calls so that callers can work with entities. Saving
 * converts each entity to a record, looking up an existing record by its string Id or else
 * creating one, and copies the fields through the record's setters. It then hands the records to
 * the base save and converts the results back. Deleting by entity or by id builds a SQL condition
 * on the key column. Condition-based deletes first select the matching rows before calling the
 * base delete.
 */
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableDestinataire_note : BRIDATOTable<BRIDATOEnrDestinataire_note>
    {
        public BRIDATOTableDestinataire_note(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// When only a connection is passed, C# picks the one-argument constructor over this one;
        /// both pass false as the archive flag in that case.
        /// </summary>
        public BRIDATOTableDestinataire_note(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrDestinataire_note); }

        /// <summary>
        /// Builds a fresh array of entities from the base class's current records each time it is
        /// read, so changes to those entities do not reach the records.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Transformation enregistrement <-> entité

        /// <summary>
        /// Assigns through the record's setters, so each field gets their null-to-empty rule and
        /// 16-character key cut, and only changed fields are logged.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite, ref BRIDATOEnrDestinataire_note enr)
        {
            enr.sId = entite.Id;
            enr.sN = entite.N;
            enr.sNm1 = entite.Nm1;
            enr.sNm2 = entite.Nm2;
            enr.sNm3 = entite.Nm3;
            enr.sNm4 = entite.Nm4;
            enr.sNm5 = entite.Nm5;
            enr.sNm6 = entite.Nm6;
            enr.sNm7 = entite.Nm7;
            enr.sNm8 = entite.Nm8;
            enr.sNm9 = entite.Nm9;
            enr.sNp1 = entite.Np1;

        }
        private static void CopieEnrToEntite(BRIDATOEnrDestinataire_note enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite)
        {
            entite.Id = enr.sId;
            entite.N = enr.sN;
            entite.Nm1 = enr.sNm1;
            entite.Nm2 = enr.sNm2;
            entite.Nm3 = enr.sNm3;
            entite.Nm4 = enr.sNm4;
            entite.Nm5 = enr.sNm5;
            entite.Nm6 = enr.sNm6;
            entite.Nm7 = enr.sNm7;
            entite.Nm8 = enr.sNm8;
            entite.Nm9 = enr.sNm9;
            entite.Np1 = enr.sNp1;

        }

        public BRIDATOEnrDestinataire_note EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite)
        {
            if (entite == null)
                return null;


            // The lookup runs for any non-null entity, even one with an empty Id; if no record
            // matches, a new one is made and the entity's Id becomes its key.
            BRIDATOEnrDestinataire_note enr = SelectUnEnregistrement(entite.Id);
            if (enr == null) enr = new BRIDATOEnrDestinataire_note();
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrDestinataire_note[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote> entites)
        {
            // recupAll runs once before the loop, and each entity is then looked up one by one
            // through the single-entity overload.
            recupAll();
            var retour = new List<BRIDATOEnrDestinataire_note>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input: three
                // entities with one null give two records.
                if (entite != null)
                    retour.Add(EntiteToEnr(entite));
            }
            return retour.ToArray();
        }


        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote EnrToEntite(BRIDATOEnrDestinataire_note enr)
        {
            if (enr == null)
                return null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote[] EnrsToEntites(IEnumerable<BRIDATOEnrDestinataire_note> enrs)
        {
            // Unlike EntiteToEnr, a null record maps to a null entry at the same position; a null
            // enrs argument makes Select throw ArgumentNullException.
            return new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote>(
                enrs.Select(a =>
                {
                    if (a == null)
                        return null;
                    BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote();
                    CopieEnrToEntite(a, ref entite);
                    return entite;
                }
            )).ToArray();
        }

        #endregion

        #region Surcharge

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity returned is newly built from the record that the base save hands back,
            // not the instance that was passed in.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote> entites)
        {
            var enr = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enr));
        }
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Fonction qui supprime un enregistrement de la table.
        /// Par defaut le resultat sera suppriméTable donc non recuperable
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrDestinataire_note enregistrement)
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
            //Si c'est pas un string on le recup
            if (!(clePrimaire is string))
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
        public override bool DeleteEnregistrements(BRIDATOEnrDestinataire_note[] enregistrements)
        {
            // A null or empty array returns true without calling the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.DestinataireNote entite)
        {
            // entite.Id is a string, so C# chooses the string overload below over the object one,
            // and the delete goes through a condition; a null entite throws NullReferenceException
            // here.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled before the id is quoted: an id of l'an gives the condition
            // (column='l''an'), and a null id matches ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrDestinataire_note).ChampPourRequete(nameof(BRIDATOEnrDestinataire_note.sId)), (id ?? "").Replace("'", "''")));
        }
        #endregion
    }
}
