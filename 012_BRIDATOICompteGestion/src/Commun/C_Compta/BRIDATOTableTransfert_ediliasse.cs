/*
 * Converts between TransfertEdiliasse entities and BRIDATOEnrTransfert_ediliasse database records,
 * wrapping the generic BRIDATOTable load, save and delete calls so callers work with entities.
 * EntiteToEnr decides between a fresh record and a reloaded one by the entity's Id, then the
 * private copy methods move the fourteen fields across. Save methods convert entities to records,
 * let the base class persist them, and convert the returned records back. Delete overloads for an
 * id or an entity build a SQL condition on the iId column and funnel into the condition-based
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableTransfert_ediliasse : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrTransfert_ediliasse>
    {
        /// <summary>
        /// Forwards the connection to the base table with false as its second argument.
        /// </summary>
        public BRIDATOTableTransfert_ediliasse(BRIDATO.SQL.BRIDATOBddCnx bddcnx)
            : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTransfert_ediliasse);
        }

        /// <summary>
        /// Retourne toutes les entités de la table
        /// </summary>
        public TransfertEdiliasse[] Entites
        {
            get
            {
                // Converts whatever the base class currently holds in enregistrements, so the
                // result reflects what has already been loaded.
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Overwrites every mapped field of the target record, including iId.
        /// </summary>
        private void CopieEntiteToEnr(TransfertEdiliasse entite, ref BRIDATOEnrTransfert_ediliasse enr)
        {
            enr.iId = entite.Id;
            enr.sJuridique = entite.Juridique;
            enr.sRs = entite.Rs;
            enr.sNumVoie = entite.NumVoie;
            enr.sNatVoie = entite.NatVoie;
            enr.sCplt = entite.Cplt;
            enr.sPostal = entite.Postal;
            enr.sBureau = entite.Bureau;
            enr.sExpert = entite.Expert;
            enr.sNumRelais = entite.NumRelais;
            enr.sCommune = entite.Commune;
            enr.sTel = entite.Tel;
            enr.sFax = entite.Fax;
            enr.sSupport = entite.Support;
            
        }

        private static void CopieEnrToEntite(BRIDATOEnrTransfert_ediliasse enr, ref TransfertEdiliasse entite)
        {
            entite.Id = enr.iId;
            entite.Juridique = enr.sJuridique;
            entite.Rs = enr.sRs;
            entite.NumVoie = enr.sNumVoie;
            entite.NatVoie = enr.sNatVoie;
            entite.Cplt = enr.sCplt;
            entite.Postal = enr.sPostal;
            entite.Bureau = enr.sBureau;
            entite.Expert = enr.sExpert;
            entite.NumRelais = enr.sNumRelais;
            entite.Commune = enr.sCommune;
            entite.Tel = enr.sTel;
            entite.Fax = enr.sFax;
            entite.Support = enr.sSupport;
        }

        public BRIDATOEnrTransfert_ediliasse EntiteToEnr(TransfertEdiliasse entite)
        {
            if (entite == null)
                return null;

            // An Id of 0 means a new record. Any other Id reloads the existing record so unmapped
            // base state is kept and only the copied fields change.
            BRIDATOEnrTransfert_ediliasse enr = entite.Id == 0 ? new BRIDATOEnrTransfert_ediliasse() : SelectUnEnregistrement(entite.Id);

            if (enr == null)
	        {
	            // A positive Id that is not found is an error. A negative Id that is not found
	            // falls through and becomes a new record.
	            if(entite.Id>0)
	                throw new Exception(string.Format("Impossible de trouver de TransfertEdiliasse avec l'id : {0}",entite.Id));

                enr = new BRIDATOEnrTransfert_ediliasse();
	        }
	    
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrTransfert_ediliasse[] EntiteToEnr(IEnumerable<TransfertEdiliasse> entites)
        {
            // recupAll runs once before the loop. Null entities are skipped, so the returned array
            // can be shorter than the input.
            recupAll();
            var list = new List<BRIDATOEnrTransfert_ediliasse>();
            foreach (TransfertEdiliasse entite in entites)
                if (entite != null)
                    list.Add(EntiteToEnr(entite));

            return list.ToArray();
        }

        public static TransfertEdiliasse EnrToEntite(BRIDATOEnrTransfert_ediliasse enr)
        {
            if (enr == null)
                return null;

            var entite = new TransfertEdiliasse();
            CopieEnrToEntite(enr, ref entite);
            return entite;

        }

        /// <summary>
        /// Unlike the entity-to-record overload, nulls are kept in place, so output length and
        /// order match the input.
        /// </summary>
        public static TransfertEdiliasse[] EnrsToEntites(IEnumerable<BRIDATOEnrTransfert_ediliasse> enrs)
        {
            var list = new List<TransfertEdiliasse>();
            foreach (BRIDATOEnrTransfert_ediliasse enr in enrs)
                list.Add(enr == null ? null : EnrToEntite(enr));

            return list.ToArray();
        }

        /// <summary>
        /// Sauvegarde d'une entité
        /// </summary>
        public TransfertEdiliasse SauvegardeEnregistrement(TransfertEdiliasse entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            BRIDATOEnrTransfert_ediliasse enrTransfert_ediliasse = EntiteToEnr(entite);
            return EnrToEntite(base.SauvegardeEnregistrement(enrTransfert_ediliasse));
        }

        /// <summary>
        /// Sauvegarde d'une collection d'entité
        /// </summary>
        public TransfertEdiliasse[] SauvegardeEnregistrements(IEnumerable<TransfertEdiliasse> entites)
        {
            // The input must not be null, since EntiteToEnr enumerates it.
            BRIDATOEnrTransfert_ediliasse[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Chargement d'une entité à partir de sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">clé primaire</param>
        public TransfertEdiliasse SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrTransfert_ediliasse enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Keys that are not int are looked up first, and the result is discarded before the
            // base delete; boxed int keys go straight to the base.
            if (!(clePrimaire is int))
            {
                SelectUnEnregistrement(clePrimaire);
            }
            return (base.DeleteEnregistrement(clePrimaire));
        }
        
        public override bool DeleteEnregistrements(string condition)
        {
            // Runs a select with the same condition before deleting with it.
            SQLSelectEnregistrements(condition);
            return (base.DeleteEnregistrements(condition));
        }

        public override bool DeleteEnregistrements(BRIDATOEnrTransfert_ediliasse[] enregistrements)
        {
            // A null or empty array returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0) return (true);
            return (base.DeleteEnregistrements(enregistrements));
        }
        
        public bool DeleteEnregistrement(TransfertEdiliasse entite)
        {
            // A null entity throws on entite.Id. The int argument binds to the int overload below,
            // not the object override.
            return (DeleteEnregistrement(entite.Id));
        }
        
        public bool DeleteEnregistrement(int id)
        {
            // For id 42 the condition is "(" + the column text ChampPourRequete gives for "iId" +
            // "=42)", handled by the condition-based delete above.
            return (DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTransfert_ediliasse).ChampPourRequete("iId"), id)));
        }
    }
}
