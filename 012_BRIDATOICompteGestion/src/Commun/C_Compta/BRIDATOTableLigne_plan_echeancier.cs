/*
 * Bridges the LIGNE_PLAN_ECHEANCIER record class and the LignePlanEcheancier entity on top of the
 * generic BRIDATOTable base. Entities come in through EntiteToEnr, which reuses the stored record
 * for a non-zero Id or builds a new one, copies every field over, and hands the result to the base
 * save. Saved records go back out through the static EnrToEntite and EnrsToEntites. Deletes by
 * entity or int id become a condition on the iId column and run through the string-based
 * DeleteEnregistrements, which selects with that condition before deleting.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableLigne_plan_echeancier : BRIDATOTable<BRIDATOEnrLigne_plan_echeancier>
    {
        public BRIDATOTableLigne_plan_echeancier(BRIDATOBddCnx bddcnx) : base(bddcnx) { ; }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLigne_plan_echeancier);
        }

        /// <summary>
        /// Maps the records currently held in enregistrements; a null record stays null at the same
        /// index.
        /// </summary>
        public LignePlanEcheancier[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        private void CopieEntiteToEnr(LignePlanEcheancier entite, ref BRIDATOEnrLigne_plan_echeancier enr)
        {
            enr.iId = entite.Id;
            enr.iDelais = entite.Delais;
            enr.bFinMois = entite.FinMois;
            enr.iJour = entite.Jour;
            enr.rTaux = entite.Taux;
            enr.sPecCode = entite.PecCode;
            enr.bDecad = entite.Decad;
        }

        private static void CopieEnrToEntite(BRIDATOEnrLigne_plan_echeancier enr, ref LignePlanEcheancier entite)
        {
            entite.Id = enr.iId;
            entite.Delais = enr.iDelais;
            entite.FinMois = enr.bFinMois;
            entite.Jour = enr.iJour;
            entite.Taux = enr.rTaux;
            entite.PecCode = enr.sPecCode;
            entite.Decad = enr.bDecad;
        }

        public BRIDATOEnrLigne_plan_echeancier EntiteToEnr(LignePlanEcheancier entite)
        {
            if (entite == null)
            {
                return null;
            }

            // An Id of 0 always starts a fresh record. Any other Id is looked up first, so the
            // copy below overwrites the stored record's properties.
            BRIDATOEnrLigne_plan_echeancier enr = entite.Id == 0 ? new BRIDATOEnrLigne_plan_echeancier() : SelectUnEnregistrement(entite.Id);

            // A positive Id with no matching record throws. A negative Id with no matching record
            // falls back to a new record that then takes that Id, so -4 yields a new record with
            // iId -4.
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    throw new Exception($"Impossible de trouver de LignePlanEcheancier avec l'id : {entite.Id}");
                }

                enr = new BRIDATOEnrLigne_plan_echeancier();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrLigne_plan_echeancier[] EntiteToEnr(IEnumerable<LignePlanEcheancier> entites)
        {
            // recupAll runs once before the loop and ahead of the per-entity
            // SelectUnEnregistrement calls; entites must not be null.
            recupAll();

            List<BRIDATOEnrLigne_plan_echeancier> enrs = new List<BRIDATOEnrLigne_plan_echeancier>();

            foreach (LignePlanEcheancier entite in entites)
            {
                // Null entities are skipped, so [a, null, b] gives two records and the indexes
                // shift.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }

            return enrs.ToArray();
        }

        public static LignePlanEcheancier EnrToEntite(BRIDATOEnrLigne_plan_echeancier enr)
        {
            if (enr == null)
            {
                return null;
            }

            LignePlanEcheancier entite = new LignePlanEcheancier();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static LignePlanEcheancier[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_plan_echeancier> enrs)
        {
            List<LignePlanEcheancier> entites = new List<LignePlanEcheancier>();

            foreach (BRIDATOEnrLigne_plan_echeancier enr in enrs)
            {
                // Unlike EntiteToEnr, a null record keeps its slot as a null entity, so the output
                // length always equals the input length.
                LignePlanEcheancier entite = enr == null ? null : new LignePlanEcheancier();
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }

                entites.Add(entite);
            }

            return entites.ToArray();
        }

        public LignePlanEcheancier SauvegardeEnregistrement(LignePlanEcheancier entite)
        {
            // Because null is rejected here, EntiteToEnr below never returns null, though it can
            // still throw for a positive Id with no record.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public LignePlanEcheancier[] SauvegardeEnregistrements(IEnumerable<LignePlanEcheancier> entites)
        {
            // Null entities are dropped at this step, so the array handed to the save has no slots
            // for them.
            BRIDATOEnrLigne_plan_echeancier[] enrs = EntiteToEnr(entites);
            BRIDATOEnrLigne_plan_echeancier[] enrsSauvegardes = this.SauvegardeEnregistrements(enrs);

            return EnrsToEntites(enrsSauvegardes);
        }

        public LignePlanEcheancier SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrLigne_plan_echeancier enregistrement)
        {
            bool resultat = base.DeleteEnregistrement(enregistrement);

            return resultat;
        }

        /// <summary>
        /// Calls whose argument is statically int bind to DeleteEnregistrement(int) below instead
        /// and take the condition path, not this override.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }

            bool resultat = base.DeleteEnregistrement(clePrimaire);

            return resultat;
        }

        /// <summary>
        /// The select with the same condition runs before the delete. DeleteEnregistrement(int) and
        /// DeleteEnregistrement(LignePlanEcheancier) both arrive here.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            base.SQLSelectEnregistrements(condition);

            bool resultat = base.DeleteEnregistrements(condition);

            return resultat;
        }

        public override bool DeleteEnregistrements(BRIDATOEnrLigne_plan_echeancier[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            bool resultat = base.DeleteEnregistrements(enregistrements);

            return resultat;
        }

        public bool DeleteEnregistrement(LignePlanEcheancier entite)
        {
            // entite must not be null. Its Id is an int, so this call binds to
            // DeleteEnregistrement(int) and not to the object-key overload.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds "(<column>=<id>)" from the text ChampPourRequete returns for iId, so id 7
            // gives "(<column>=7)".
            return DeleteEnregistrements($"({BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_plan_echeancier), nameof(BRIDATOEnrLigne_plan_echeancier.iId))}={id})");
        }
    }
}
