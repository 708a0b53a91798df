/*
 * Wraps the table behind BRIDATOEnrInt_immo_detail for callers that use IntImmoDetail entities,
 * which carry Code, Champ, Pos, Obligatoire and Id values. EntiteToEnr builds or loads a record
 * for an entity and copies its properties over, while EnrToEntite and EnrsToEntites go the other
 * way. Save, select and delete combine these conversions with the inherited BRIDATOTable methods.
 * Deletion by entity or integer id becomes a condition on the iId column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableInt_immo_detail : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrInt_immo_detail>
    {
        public BRIDATOTableInt_immo_detail(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        protected  override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInt_immo_detail);
        }

        public IntImmoDetail[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies all five properties; whatever limits the record setters apply take effect here.
        /// </summary>
        private void CopieEntiteToEnr(IntImmoDetail entite, ref BRIDATOEnrInt_immo_detail enr)
        {
            enr.iCode = entite.Code;
            enr.sChamp = entite.Champ;
            enr.iPos = entite.Pos;
            enr.bObligatoire = entite.Obligatoire;
            // Id is copied last, after the lookup in EntiteToEnr has already used it.
            enr.iId = entite.Id;
        }

        private static void CopieEnrToEntite(BRIDATOEnrInt_immo_detail enr, ref IntImmoDetail entite)
        {
            entite.Code = enr.iCode;
            entite.Champ = enr.sChamp;
            entite.Pos = enr.iPos;
            entite.Obligatoire = enr.bObligatoire;
            entite.Id = enr.iId;
        }

        /// <summary>
        /// A null entity yields null instead of an exception.
        /// </summary>
        public BRIDATOEnrInt_immo_detail EntiteToEnr(IntImmoDetail entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 means a new record with no lookup. A positive id with no matching row throws
            // below, for example Id 12 when row 12 is absent. A negative id with no row falls
            // through to a new record that then receives the negative id from the copy.
            BRIDATOEnrInt_immo_detail enr = entite.Id==0 ? new BRIDATOEnrInt_immo_detail() : SelectUnEnregistrement(entite.Id);

            if (enr == null)
            {
                // Si l'entité n'est pas dans la table et que le Id est positif c'est une erreur
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de IntImmoDetail avec l'id : {0}", entite.Id));
                }

                // Sinon c'est un nouvel enregistrement
                enr = new BRIDATOEnrInt_immo_detail();


            }

            // Works the same for a loaded record and a new one; on a loaded record, only the
            // values that differ are changed.
            CopieEntiteToEnr(entite, ref enr);

            return enr;

        }

        /// <summary>
        /// Null entities are left out, so the array can be shorter than the input and no longer
        /// matches its positions; a null collection throws in the foreach.
        /// </summary>
        public BRIDATOEnrInt_immo_detail[] EntiteToEnr(IEnumerable<IntImmoDetail> entites)
        {
            // Recuperation de tous les enregistrements
            recupAll();

            List<BRIDATOEnrInt_immo_detail> liste = new List<BRIDATOEnrInt_immo_detail>();

            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    liste.Add(EntiteToEnr(entite));
                }
            }

            return liste.ToArray();
        }

        public static IntImmoDetail EnrToEntite(BRIDATOEnrInt_immo_detail enr)
        {
            if (enr == null)
            {
               return null;
            }

            IntImmoDetail entite = new IntImmoDetail();
            

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Null records become null entries, so the output keeps the input's length and order.
        /// </summary>
        public static IntImmoDetail[] EnrsToEntites(IEnumerable<BRIDATOEnrInt_immo_detail> enrs)
        {
            List<IntImmoDetail> liste = new List<IntImmoDetail>();

            foreach (var enr in enrs)
            {
                var entite = enr == null ? null : new IntImmoDetail();
                if (entite!=null) CopieEnrToEntite(enr, ref entite);
                liste.Add(entite);
            }

            return liste.ToArray();
        }

        /// <summary>
        /// The returned entity is rebuilt from the saved record, so it is a different object from
        /// the argument.
        /// </summary>
        public IntImmoDetail SauvegardeEnregistrement(IntImmoDetail entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            BRIDATOEnrInt_immo_detail enr = SauvegardeEnregistrement(EntiteToEnr(entite));

            return EnrToEntite(enr);

        }

        /// <summary>
        /// Results line up only with the non-null inputs because the conversion step drops nulls.
        /// </summary>
        public IntImmoDetail[] SauvegardeEnregistrements(IEnumerable<IntImmoDetail> entites)
        {
            BRIDATOEnrInt_immo_detail[] enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public IntImmoDetail SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrInt_immo_detail enr = SelectUnEnregistrement(clePrimaire);

            return EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrInt_immo_detail enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }


            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true without calling the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrInt_immo_detail[] enregistrements)
        {
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite must not be null; its int Id picks the int overload below.
        /// </summary>
        public bool DeleteEnregistrement(IntImmoDetail entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Produces "(column=id)" with the column text from ChampPourRequete for iId; the
            // integer is written without quotes.
            string condition = String.Format("({0}={1})", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrInt_immo_detail),"iId"), id);

            return DeleteEnregistrements(condition);
        }
    }
}
