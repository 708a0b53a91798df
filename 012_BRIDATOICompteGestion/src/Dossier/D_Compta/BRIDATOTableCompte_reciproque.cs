/*
 * Table class for COMPTE_RECIPROQUE. It converts between BRIDATOEnrCompte_reciproque records and
 * CompteReciproque entities and routes saves, selects and deletes through the generic BRIDATOTable
 * base. A save runs entity → EntiteToEnr (reuse the stored record for the Id or make a new one) →
 * base save → EnrToEntite, so the caller gets back a new entity built from the saved record. The
 * collection path calls recupAll before converting and skips null entities. Deleting by entity or
 * by int id builds a SQL condition on the iId column, and every condition-based delete first runs
 * that same condition as a select.
 */
using System;
using System.Collections.Generic;
using BRIDATO;
using BRIDATO.SQL;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableCompte_reciproque : BRIDATOTable<BRIDATOEnrCompte_reciproque>
    {
        public BRIDATOTableCompte_reciproque(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        /// <summary>
        /// A call that passes only the connection binds to the one-parameter constructor above.
        /// This one is used only when barchive is given explicitly.
        /// </summary>
        public BRIDATOTableCompte_reciproque(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCompte_reciproque);
        }

        /// <summary>
        /// Converts whatever the enregistrements field holds at the time of the call. Null slots
        /// stay null in the returned array.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque[] Entites
        {
            get
            {
                return EnrsToEntites(this.enregistrements);
            }
        }

        #region

        /// <summary>
        /// Copies every column, including the key, through the record setters. Strings are
        /// therefore truncated to their column width, and only fields whose values differ are
        /// logged as modified.
        /// </summary>
        void CopieEntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite, ref BRIDATOEnrCompte_reciproque enr)
        {
            enr.iId = entite.Id;
            enr.iLot = entite.Lot;
            enr.sDos = entite.Dos;
            enr.sCpt = entite.Cpt;
            enr.sDosPara = entite.DosPara;
            enr.sCptPara = entite.CptPara;
            enr.bRupt = entite.Rupt;
            enr.sCommentaire = entite.Commentaire;
        }

        /// <summary>
        /// Reverse of CopieEntiteToEnr. It reads the record's values as they are, with no
        /// truncation or tracking on the entity side.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrCompte_reciproque enr, ref ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite)
        {
            entite.Id = enr.iId;
            entite.Lot = enr.iLot;
            entite.Dos = enr.sDos;
            entite.Cpt = enr.sCpt;
            entite.DosPara = enr.sDosPara;
            entite.CptPara = enr.sCptPara;
            entite.Rupt = enr.bRupt;
            entite.Commentaire = enr.sCommentaire;
        }

        /// <summary>
        /// An Id of 0 gets a fresh record. Any other Id is looked up with SelectUnEnregistrement.
        /// If nothing is found, a positive Id such as 7 throws, while a negative Id falls back to a
        /// fresh record. The entity's values are then copied over the found or new record.
        /// </summary>
        public BRIDATOEnrCompte_reciproque EntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite)
        {
            if (entite == null)
            {
                return null;
            }
            //Il faut tester si la pk existe, s'il y a elle est valide
            BRIDATOEnrCompte_reciproque enr = entite.Id == 0 ? new BRIDATOEnrCompte_reciproque() : this.SelectUnEnregistrement(entite.Id);

            //Sinon on créé un nouvel enregistrement
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de CompteReciproque avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrCompte_reciproque();
            }

            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// recupAll runs before any conversion, as the comment inside notes. Null entities are
        /// skipped, so [a, null, b] yields two records and the result can be shorter than the
        /// input.
        /// </summary>
        public BRIDATOEnrCompte_reciproque[] EntiteToEnr(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque> entites)
        {
            //On est obligé de tout recup pour le multilien
            this.recupAll();

            List<BRIDATOEnrCompte_reciproque> enrsRetour = new List<BRIDATOEnrCompte_reciproque>();
            foreach (ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite in entites)
            {
                if (entite != null)
                {
                    enrsRetour.Add(this.EntiteToEnr(entite));
                }
            }

            return enrsRetour.ToArray();
        }

        /// <summary>
        /// Builds a new entity on every call, so changes to the returned object do not reach the
        /// record. A null record gives null.
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque EnrToEntite(BRIDATOEnrCompte_reciproque enr)
        {
            if (enr == null)
            {
                return null;
            }

            ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps position and length: [r1, null, r2] becomes [e1, null, e2].
        /// </summary>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque[] EnrsToEntites(IEnumerable<BRIDATOEnrCompte_reciproque> enrs)
        {
            List<ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque> entites = new List<ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque>();
            foreach (BRIDATOEnrCompte_reciproque enr in enrs)
            {
                if (enr == null)
                {
                    entites.Add(null);
                }
                else
                {
                    ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite = new ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque();
                    CopieEnrToEntite(enr, ref entite);
                    entites.Add(entite);
                }
            }
            return entites.ToArray();
        }
        #endregion Passage Enregistrement en Entité

        #region SauvegardeEnregistrement

        /// <summary>
        /// The returned entity is rebuilt from the record the base save returns, not the instance
        /// passed in. For example, the caller sees the key value held by the saved record.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque SauvegardeEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Null entities are dropped in EntiteToEnr before the base save. The result therefore
        /// matches only the non-null inputs, in their order.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque[] SauvegardeEnregistrements(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque> entites)
        {
            BRIDATOEnrCompte_reciproque[] enrsEditer = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrsEditer));
        }
        #endregion SauvegardeEnregistrement

        #region Select
        /// <summary>
        /// Passes null as the base's second argument. A key with no match yields null through
        /// EnrToEntite.
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire, null));
        }

        #endregion Select

        #region Delete

        public override bool DeleteEnregistrement(BRIDATOEnrCompte_reciproque enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// An int key goes straight to the base delete. Any other key type first calls
        /// SelectUnEnregistrement, and its result is not used here.
        /// </summary>
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            if (clePrimaire is int) { }
            else
            {
                this.SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Runs a select with the same condition before handing the condition to the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            this.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true and never reaches the base.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrCompte_reciproque[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Goes through DeleteEnregistrement(int), so removal uses a condition on iId rather than
        /// the record object. A null entity throws when its Id is read.
        /// </summary>
        public bool DeleteEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.CompteReciproque entite)
        {
            return this.DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Id 5 gives "(&lt;column ChampPourRequete returns for iId&gt;=5)", which then passes
        /// through the condition override that selects before deleting.
        /// </summary>
        public bool DeleteEnregistrement(int id)
        {
            return this.DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrCompte_reciproque), "iId"), id));
        }
        #endregion
    }
}
