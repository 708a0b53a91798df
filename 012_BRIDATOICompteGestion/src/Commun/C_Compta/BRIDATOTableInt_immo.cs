/*
 * Wraps the INT_IMMO table for callers that work with IntImmo entities instead of
 * BRIDATOEnrInt_immo records. Entities come in through EntiteToEnr, which either creates a new
 * record or loads the existing one by Id and then copies every property across. Records go back
 * out through EnrToEntite or EnrsToEntites. The save, select and delete methods wrap these
 * conversions around the inherited BRIDATOTable operations, so the record setters' null handling
 * and clipping also apply to what gets saved. Deleting by entity or by integer id turns into a
 * condition string on the iId column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableInt_immo : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrInt_immo>
    {
        public BRIDATOTableInt_immo(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        protected  override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInt_immo);
        }

        public IntImmo[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies all fifteen properties; the record setters may clip strings, so after this call
        /// the record can hold shorter text than the entity.
        /// </summary>
        private void CopieEntiteToEnr(IntImmo entite, ref BRIDATOEnrInt_immo enr)
        {
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sSep = entite.Sep;
            enr.bSupprExist = entite.SupprExist;
            enr.bCalcNum = entite.CalcNum;
            enr.iNbLigIgnore = entite.NbLigIgnore;
            enr.sLin = entite.Lin;
            enr.sDeg = entite.Deg;
            enr.sUo = entite.Uo;
            enr.sNa = entite.Na;
            enr.sDuree = entite.Duree;
            enr.bRecalcTxDeg = entite.RecalcTxDeg;
            enr.bModifDatesDeg = entite.ModifDatesDeg;
            enr.sFormatDates = entite.FormatDates;
            enr.sCarIgno = entite.CarIgno;
        }

        /// <summary>
        /// Straight copy back without conversion; it is static so the static converters below can
        /// use it without a table instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrInt_immo enr, ref IntImmo entite)
        {
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Sep = enr.sSep;
            entite.SupprExist = enr.bSupprExist;
            entite.CalcNum = enr.bCalcNum;
            entite.NbLigIgnore = enr.iNbLigIgnore;
            entite.Lin = enr.sLin;
            entite.Deg = enr.sDeg;
            entite.Uo = enr.sUo;
            entite.Na = enr.sNa;
            entite.Duree = enr.sDuree;
            entite.RecalcTxDeg = enr.bRecalcTxDeg;
            entite.ModifDatesDeg = enr.bModifDatesDeg;
            entite.FormatDates = enr.sFormatDates;
            entite.CarIgno = enr.sCarIgno;
        }

        /// <summary>
        /// A null entity gives a null record rather than an exception.
        /// </summary>
        public BRIDATOEnrInt_immo EntiteToEnr(IntImmo entite)
        {
            if (entite == null)
            {
                return null;
            }

            // An Id of 0 always yields a fresh record; any other id is looked up first. With Id 7
            // and no row 7, the lookup returns null and the check below throws; with Id -3 and no
            // such row, a new record is created and then receives -3 from the copy.
            BRIDATOEnrInt_immo enr = entite.Id==0 ? new BRIDATOEnrInt_immo() : SelectUnEnregistrement(entite.Id);

            if (enr == null)
            {
                // Si l'entité n'est pas dans la table et que le Id est positif c'est une erreur
                if (entite.Id > 0)
                {
                    throw new Exception(string.Format("Impossible de trouver de IntImmo avec l'id : {0}", entite.Id));
                }

                // Sinon c'est un nouvel enregistrement
                enr = new BRIDATOEnrInt_immo();


            }

            // An existing record is updated in place, so only the properties whose values really
            // change are logged by its setters.
            CopieEntiteToEnr(entite, ref enr);

            return enr;

        }

        /// <summary>
        /// Null entities are skipped, so the returned array can be shorter than the input and its
        /// positions may no longer match it; a null collection throws in the foreach.
        /// </summary>
        public BRIDATOEnrInt_immo[] EntiteToEnr(IEnumerable<IntImmo> entites)
        {
            // Recuperation de tous les enregistrements
            recupAll();

            List<BRIDATOEnrInt_immo> liste = new List<BRIDATOEnrInt_immo>();

            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    liste.Add(EntiteToEnr(entite));
                }
            }

            return liste.ToArray();
        }

        public static IntImmo EnrToEntite(BRIDATOEnrInt_immo enr)
        {
            if (enr == null)
            {
               return null;
            }

            IntImmo entite = new IntImmo();
            

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Unlike the collection overload of EntiteToEnr, null records are kept as null entries, so
        /// the output always has the same length and order as the input.
        /// </summary>
        public static IntImmo[] EnrsToEntites(IEnumerable<BRIDATOEnrInt_immo> enrs)
        {
            List<IntImmo> liste = new List<IntImmo>();

            foreach (var enr in enrs)
            {
                var entite = enr == null ? null : new IntImmo();
                if (entite!=null) CopieEnrToEntite(enr, ref entite);
                liste.Add(entite);
            }

            return liste.ToArray();
        }

        /// <summary>
        /// Returns a new entity built from the record handed back by the save, not the object that
        /// was passed in.
        /// </summary>
        public IntImmo SauvegardeEnregistrement(IntImmo entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            BRIDATOEnrInt_immo enr = SauvegardeEnregistrement(EntiteToEnr(entite));

            return EnrToEntite(enr);

        }

        /// <summary>
        /// Because EntiteToEnr drops null entities, the returned array lines up only with the
        /// non-null inputs.
        /// </summary>
        public IntImmo[] SauvegardeEnregistrements(IEnumerable<IntImmo> entites)
        {
            BRIDATOEnrInt_immo[] enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public IntImmo SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrInt_immo enr = SelectUnEnregistrement(clePrimaire);

            return EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrInt_immo enregistrement)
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
        /// A null or empty array counts as success and never reaches the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrInt_immo[] enregistrements)
        {
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite must not be null because its Id is read directly; since Id is an int, the int
        /// overload below is chosen over the object one.
        /// </summary>
        public bool DeleteEnregistrement(IntImmo entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Builds a condition of the form "(column=5)", where the column text comes from
            // ChampPourRequete for the iId property; an int formats as digits with an optional
            // minus sign.
            string condition = String.Format("({0}={1})", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrInt_immo),"iId"), id);

            // Goes through the string-condition override above, so deleting by id follows the same
            // path as deleting by any condition.
            return DeleteEnregistrements(condition);
        }
    }
}
