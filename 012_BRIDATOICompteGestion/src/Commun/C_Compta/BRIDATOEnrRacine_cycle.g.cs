using System;
using BRIDATO.SQL;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region table

    public class BRIDATOTableRacine_cycle : BRIDATOTable<BRIDATOEnrRacine_cycle>
    {
        public BRIDATOTableRacine_cycle(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrRacine_cycle); }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] Entites {
            get { return EnrsToEntites(enregistrements); }
        }

        #region conversion

        void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite, ref BRIDATOEnrRacine_cycle enr)
        {
            enr.iId = entite.Id;
            enr.sRacine = entite.Racine;
            enr.sLib = entite.Lib;
            enr.sCycCode = entite.CycCode;
        }

        static void CopieEnrToEntite(BRIDATOEnrRacine_cycle enr, ref BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite)
        {
            entite.Id = enr.iId;
            entite.Racine = enr.sRacine;
            entite.Lib = enr.sLib;
            entite.CycCode = enr.sCycCode;
        }

        public BRIDATOEnrRacine_cycle EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite)
        {
            if (entite == null) return null;

            BRIDATOEnrRacine_cycle enr = entite.Id == 0 ? new BRIDATOEnrRacine_cycle() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de RacineCycle avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrRacine_cycle();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrRacine_cycle[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle> entites)
        {
            recupAll();
            List<BRIDATOEnrRacine_cycle> list = new List<BRIDATOEnrRacine_cycle>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite in entites) if (entite != null) list.Add(EntiteToEnr(entite));
            return list.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle EnrToEntite(BRIDATOEnrRacine_cycle enr)
        {
            if (enr == null) return null;
            BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] EnrsToEntites(IEnumerable<BRIDATOEnrRacine_cycle> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle> list = new List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle>();
            foreach (BRIDATOEnrRacine_cycle enr in enrs) list.Add(enr == null ? null : new Func<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle>(() => { BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle(); CopieEnrToEntite(enr, ref entite); return entite; })());
            return list.ToArray();
        }
        #endregion

        #region sauvegarde

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle> entites)
        {
            BRIDATOEnrRacine_cycle[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region select

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrRacine_cycle[] SelectEnrsParCycCode(string idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrRacine_cycle).ChampPourRequete("sCycCode"), idLie?.Replace("'", "''")), "", "");
            return enregistrements;
        }

        public BRIDATOEnrRacine_cycle[] SelectEnrsParCycCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrRacine_cycle[0];

            string ids = "";
            foreach (string id in idsLies) ids += ", '" + id.ToString().Replace("'", "''") + "'";
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrRacine_cycle).ChampPourRequete("sCycCode"), ids.Substring(1)), "", "");
            return enregistrements;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] SelectEntitesParCycCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParCycCode(idLies));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle[] SelectEntitesParCycCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParCycCode(idLie));
        }

        #endregion

        #region delete

        public override bool DeleteEnregistrement(BRIDATOEnrRacine_cycle enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (clePrimaire is int) { }
            else SelectUnEnregistrement(clePrimaire);// Pour lire les infos liées aux clefs primaires qui ne sont pas des int
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrRacine_cycle[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineCycle entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrRacine_cycle).ChampPourRequete("iId"), id));
        }
        
        public bool DeleteParCycCode(string idLie)
        {
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrRacine_cycle).ChampPourRequete("sCycCode"), idLie?.Replace("'", "''")));
        }

        public bool DeleteParCycCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return true;

            string ids = "";
            foreach (string id in idsLies) ids += ", '" + id.ToString().Replace("'", "''") + "'";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrRacine_cycle).ChampPourRequete("sCycCode"), ids.Substring(1)));
        }


        #endregion
    }

    #endregion
}
