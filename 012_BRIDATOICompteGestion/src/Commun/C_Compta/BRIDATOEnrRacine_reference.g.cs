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

    public class BRIDATOTableRacine_reference : BRIDATOTable<BRIDATOEnrRacine_reference>
    {
        public BRIDATOTableRacine_reference(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrRacine_reference); }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] Entites {
            get { return EnrsToEntites(enregistrements); }
        }

        #region conversion

        void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite, ref BRIDATOEnrRacine_reference enr)
        {
            enr.iId = entite.Id;
            enr.sRac = entite.Rac;
            enr.sLib = entite.Lib;
            enr.sPrCode = entite.PrCode;
        }

        static void CopieEnrToEntite(BRIDATOEnrRacine_reference enr, ref BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite)
        {
            entite.Id = enr.iId;
            entite.Rac = enr.sRac;
            entite.Lib = enr.sLib;
            entite.PrCode = enr.sPrCode;
        }

        public BRIDATOEnrRacine_reference EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite)
        {
            if (entite == null) return null;

            BRIDATOEnrRacine_reference enr = entite.Id == 0 ? new BRIDATOEnrRacine_reference() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0) throw new Exception(string.Format("Impossible de trouver de RacineReference avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrRacine_reference();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrRacine_reference[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference> entites)
        {
            recupAll();
            List<BRIDATOEnrRacine_reference> list = new List<BRIDATOEnrRacine_reference>();
            foreach (BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite in entites) if (entite != null) list.Add(EntiteToEnr(entite));
            return list.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference EnrToEntite(BRIDATOEnrRacine_reference enr)
        {
            if (enr == null) return null;
            BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] EnrsToEntites(IEnumerable<BRIDATOEnrRacine_reference> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference> list = new List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference>();
            foreach (BRIDATOEnrRacine_reference enr in enrs) list.Add(enr == null ? null : new Func<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference>(() => { BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference(); CopieEnrToEntite(enr, ref entite); return entite; })());
            return list.ToArray();
        }
        #endregion

        #region sauvegarde

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference> entites)
        {
            BRIDATOEnrRacine_reference[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region select

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public BRIDATOEnrRacine_reference[] SelectEnrsParPrCode(string idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrRacine_reference).ChampPourRequete("sPrCode"), idLie?.Replace("'", "''")), "", "");
            return enregistrements;
        }

        public BRIDATOEnrRacine_reference[] SelectEnrsParPrCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrRacine_reference[0];

            string ids = "";
            foreach (string id in idsLies) ids += ", '" + id.ToString().Replace("'", "''") + "'";
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrRacine_reference).ChampPourRequete("sPrCode"), ids.Substring(1)), "", "");
            return enregistrements;
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] SelectEntitesParPrCode(IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParPrCode(idLies));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference[] SelectEntitesParPrCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParPrCode(idLie));
        }

        #endregion

        #region delete

        public override bool DeleteEnregistrement(BRIDATOEnrRacine_reference enregistrement)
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

        public override bool DeleteEnregistrements(BRIDATOEnrRacine_reference[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.RacineReference entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrRacine_reference).ChampPourRequete("iId"), id));
        }
        
        public bool DeleteParPrCode(string idLie)
        {
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrRacine_reference).ChampPourRequete("sPrCode"), idLie?.Replace("'", "''")));
        }

        public bool DeleteParPrCode(IEnumerable<string> idsLies)
        {
            if (idsLies == null || idsLies.Count() == 0) return true;

            string ids = "";
            foreach (string id in idsLies) ids += ", '" + id.ToString().Replace("'", "''") + "'";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrRacine_reference).ChampPourRequete("sPrCode"), ids.Substring(1)));
        }


        #endregion
    }

    #endregion
}
