/*
 * Converts between stored INTERFACE records (BRIDATOEnrInterface) and Interface entities, and
 * wraps the inherited select, save and delete calls so callers can work with entities. A save goes
 * from entity to record, through the inherited save, and back to a new entity. On the way,
 * EntiteToEnr reuses the stored record with the same Id when one is found, and otherwise fills a
 * new record. Selections by IbCode or IeCode build an SQL condition from the mapped column name
 * and return the enregistrements field, the same collection Entites converts. Deletions by key or
 * foreign key become conditions, and the condition overload runs a select on the same condition
 * before the inherited delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region Methodes de table de la table INTERFACE

    // Methodes de la table
    public class BRIDATOTableInterface : BRIDATOTable<BRIDATOEnrInterface>
    {
        // Constructeurs
        public BRIDATOTableInterface(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        // Methode de construction
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInterface);
        }


        // Liste des entites chargees localement dans la table
        public Interface[] Entites
        {
            // Builds a new array of new entities on each read, so changing a returned entity does
            // not change the records.
            get { return EnrsToEntites(enregistrements); }
        }

        // Copie de l'entite dans l'enregistrement
        private void CopieEntiteToEnr(Interface entite, ref BRIDATOEnrInterface enr)
        {
            // Copies all fifteen fields, Id included, so the record takes the entity's key. A
            // field added here must also be added to CopieEnrToEntite.
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sCptCDeb = entite.CptCDeb;
            enr.sCptCFin = entite.CptCFin;
            enr.sCptFDeb = entite.CptFDeb;
            enr.sCptFFin = entite.CptFFin;
            enr.bRadical = entite.Radical;
            enr.sTypeSep = entite.TypeSep;
            enr.bFormatWin = entite.FormatWin;
            enr.bRazFichiers = entite.RazFichiers;
            enr.bCent = entite.Cent;
            enr.iIbCode = entite.IbCode;
            enr.iIeCode = entite.IeCode;
            enr.bSupprZero = entite.SupprZero;
            enr.sCommentaire = entite.Commentaire;
        }

        // Copie de l'enregistrement dans l'entite
        private static void CopieEnrToEntite(BRIDATOEnrInterface enr, ref Interface entite)
        {
            // This is the mirror of CopieEntiteToEnr, and a field left out of either method is
            // lost on the round trip in SauvegardeEnregistrement.
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.CptCDeb = enr.sCptCDeb;
            entite.CptCFin = enr.sCptCFin;
            entite.CptFDeb = enr.sCptFDeb;
            entite.CptFFin = enr.sCptFFin;
            entite.Radical = enr.bRadical;
            entite.TypeSep = enr.sTypeSep;
            entite.FormatWin = enr.bFormatWin;
            entite.RazFichiers = enr.bRazFichiers;
            entite.Cent = enr.bCent;
            entite.IbCode = enr.iIbCode;
            entite.IeCode = enr.iIeCode;
            entite.SupprZero = enr.bSupprZero;
            entite.Commentaire = enr.sCommentaire;
        }

        public BRIDATOEnrInterface EntiteToEnr(Interface entite)
        {
            // A null entity gives null rather than an empty record.
            if (entite == null) { return null; }
            // Looks up the stored record with the entity's Id so the save works on that record;
            // when none comes back, a new record is filled from the entity instead.
            BRIDATOEnrInterface enr = SelectUnEnregistrement(entite.Id, null);
            if (enr == null) { enr = new BRIDATOEnrInterface(); }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrInterface[] EntiteToEnr(IEnumerable<Interface> entites)
        {
            // recupAll runs once before the loop, ahead of the per-entity lookups made by the
            // single-entity overload.
            recupAll();
            List<BRIDATOEnrInterface> enregistrements = new List<BRIDATOEnrInterface>();
            foreach (Interface entite in entites)
            {
                // Null entries are skipped, so the returned array can be shorter than the input.
                if (entite == null) { continue; }
                enregistrements.Add(EntiteToEnr(entite));
            }
            return enregistrements.ToArray();
        }

        public static Interface EnrToEntite(BRIDATOEnrInterface enr)
        {
            // Static, so it needs no table instance. A null record maps to null, and any other
            // record maps to a new Interface.
            if (enr == null) { return null; }
            Interface entite = new Interface();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Interface[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface> enrs)
        {
            List<Interface> entites = new List<Interface>();
            foreach (BRIDATOEnrInterface enr in enrs)
            {
                // Nulls are not filtered here, so a null record becomes a null entry in the
                // result.
                entites.Add(EnrToEntite(enr));
            }
            return entites.ToArray();
        }

        // Sauvegarde de l'entite en base.
        // Jete une exception si l'entite est nulle.
        public Interface SauvegardeEnregistrement(Interface entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // The chain runs entity to record (existing or new), then the inherited save, then a
            // new entity built from the record the save returns.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Interface[] SauvegardeEnregistrements(IEnumerable<Interface> entites)
        {
            // Null entities are dropped during conversion, so the save and the result cover only
            // the rest.
            BRIDATOEnrInterface[] enregistrements = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enregistrements));
        }

        public Interface SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrInterface enr = SelectUnEnregistrement(clePrimaire, null);
            return EnrToEntite(enr);
        }
        
        // Selection par clés étrangères
        public BRIDATOEnrInterface[] SelectEnrsParIbCode(int idLie)
        {      
            // For idLie 5 this builds "(column=5)", with the column name taken from the iIbCode
            // property through ChampPourRequete; an int needs no quoting.
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface).ChampPourRequete("iIbCode"), idLie));
            return this.enregistrements;
        }
        public BRIDATOEnrInterface[] SelectEnrsParIbCode(IEnumerable<int> idsLies)
        {
            // Null or empty input returns an empty array without querying, which also keeps the IN
            // list below from being empty.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrInterface[0];
            }
            string ids = "";
            foreach(int id in idsLies)
            {
                // Each id is prefixed with a comma, so {3, 7} gives ",3,7", and Substring(1)
                // strips the leading comma to give "3,7".
                ids += "," + id;
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInterface).ChampPourRequete("iIbCode"), ids.Substring(1)));
            return enregistrements;
        }
        public Interface[] SelectEntitesParIbCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(this.SelectEnrsParIbCode(idLies));
        }
        public Interface[] SelectEntitesParIbCode(int idLie)
        {
            return EnrsToEntites(this.SelectEnrsParIbCode(idLie));
        }
        public BRIDATOEnrInterface[] SelectEnrsParIeCode(int idLie)
        {      
            // Same condition shape as the IbCode version, on the iIeCode column.
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface).ChampPourRequete("iIeCode"), idLie));
            return this.enregistrements;
        }
        public BRIDATOEnrInterface[] SelectEnrsParIeCode(IEnumerable<int> idsLies)
        {
            // Null or empty returns an empty array with no query.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return new BRIDATOEnrInterface[0];
            }
            string ids = "";
            foreach(int id in idsLies)
            {
                ids += "," + id;
            }
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInterface).ChampPourRequete("iIeCode"), ids.Substring(1)));
            return enregistrements;
        }
        public Interface[] SelectEntitesParIeCode(IEnumerable<int> idLies)
        {
            return EnrsToEntites(this.SelectEnrsParIeCode(idLies));
        }
        public Interface[] SelectEntitesParIeCode(int idLie)
        {
            return EnrsToEntites(this.SelectEnrsParIeCode(idLie));
        }

        // Suppression en base de l'enregistrement passé en paramètre (retourne false si la suppression n'a pas été effectuée).
        public override bool DeleteEnregistrement(BRIDATOEnrInterface enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement); 
        }

        // Cette methode redefinie la methode DeleteEnregistrement qui prend une clé primaire en paramètre.
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Non-string keys trigger a select of that record before the inherited delete; string
            // keys go straight to the base call.
            if (! (clePrimaire is string)) { SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }

        // Suppression de plusieurs enregistrements
        public override bool DeleteEnregistrements(string condition)
        {
            // recuperation de la liste des enregistrements a supprimer
            SQLSelectEnregistrements(condition);

            // effacement des enregistrements
            return base.DeleteEnregistrements(condition);
        }

        // Suppression de plusieurs enregistrements
        public override bool DeleteEnregistrements(BRIDATOEnrInterface[] enregistrements)
        {
            // A null or empty array counts as success, and nothing is deleted.
            if(enregistrements == null || enregistrements.Count() == 0) { return true; }

            return base.DeleteEnregistrements(enregistrements);
        }

        // suppression de l'entite passee en parametre
        public bool DeleteEnregistrement(Interface entite)
        {
            // entite.Id is a string, so this calls the string overload below; a null entite throws
            // NullReferenceException here.
            return this.DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Single quotes are doubled so the id stays inside the SQL literal, so O'B becomes
            // 'O''B', and null is treated as an empty id. The condition then goes through
            // DeleteEnregistrements, which selects before deleting.
            return this.DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrInterface).ChampPourRequete("sId"), (id ?? "").Replace("'", "''")));
        }

        public bool DeleteParIbCode(int idLie)
        {
            // Deletes every row whose IbCode column equals idLie.
            return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface).ChampPourRequete("iIbCode"), idLie));
        }
        public bool DeleteParIbCode(IEnumerable<int> idsLies)
        {
            // A null or empty list returns true without running any delete.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach(int id in idsLies)
            {
                ids += "," + id;
            }
            // Same comma-joined IN list as SelectEnrsParIbCode.
            return this.DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInterface).ChampPourRequete("iIbCode"), ids.Substring(1)));
        }
        public bool DeleteParIeCode(int idLie)
        {
            // Deletes every row whose IeCode column equals idLie.
            return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrInterface).ChampPourRequete("iIeCode"), idLie));
        }
        public bool DeleteParIeCode(IEnumerable<int> idsLies)
        {
            // A null or empty list returns true without running any delete.
            if(idsLies == null || idsLies.Count() == 0)
            {
                return true;
            }
            string ids = "";
            foreach(int id in idsLies)
            {
                ids += "," + id;
            }
            return this.DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrInterface).ChampPourRequete("iIeCode"), ids.Substring(1)));
        }
    }

    #endregion
}
