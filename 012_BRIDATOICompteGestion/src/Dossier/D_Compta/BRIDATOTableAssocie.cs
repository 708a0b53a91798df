/*
 * Loads and saves ASSOCIE rows and converts between the BRIDATOEnrAssocie records and the Associe
 * entity type by copying each field across. Saves go entity to record, through the inherited save,
 * then back to an entity. Every delete path first removes the linked usufruitier rows through a
 * lazily built table that shares this table's connection, then calls the base delete. Deleting by
 * entity or by int id builds an SQL condition, so it passes through the condition-based override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class BRIDATOTableAssocie : BRIDATOTable<BRIDATOEnrAssocie>
    {
        /// <summary>
        /// With a single argument, C# overload resolution picks this constructor over the one with
        /// an optional parameter.
        /// </summary>
        public BRIDATOTableAssocie(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        public BRIDATOTableAssocie(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAssocie);
        }

        /// <summary>
        /// Backing field for the lazy linked table below.
        /// </summary>
        private BRIDATOTableUsufruitier tableLigneUsufruitierLiee;

        private BRIDATOTableUsufruitier TableLigneUsufruitierLiee
        {
            get
            {
                // Rebuilt when missing or when this table's connection has changed, so deletes of
                // linked rows run on the same connection as the main delete.
                if (tableLigneUsufruitierLiee == null || tableLigneUsufruitierLiee.getCnx() != cnx)
                    tableLigneUsufruitierLiee = new BRIDATOTableUsufruitier(cnx);
                return tableLigneUsufruitierLiee;
            }
        }

        /// <summary>
        /// Converts whatever records are currently loaded in the inherited enregistrements
        /// collection.
        /// </summary>
        public Associe[] Entites => EnrsToEntites(enregistrements);

        /// <summary>
        /// Field-by-field copy; a new column must be added here and in CopieEnrToEntite or it will
        /// not round-trip.
        /// </summary>
        private void CopieEntiteToEnr(Associe entite, ref BRIDATOEnrAssocie enr)
        {
            enr.iId = entite.Id;
            enr.bMorale = entite.Morale;
            enr.sTitre = entite.Titre;
            enr.sRs = entite.Rs;
            enr.sPrenom = entite.Prenom;
            enr.sNomjf = entite.Nomjf;
            enr.rNbpart = entite.Nbpart;
            enr.iNumv = entite.Numv;
            enr.sBtq = entite.Btq;
            enr.sNatv = entite.Natv;
            enr.sCplt = entite.Cplt;
            enr.sCp = entite.Cp;
            enr.sBur = entite.Bur;
            enr.sPays = entite.Pays;
            enr.sMail = entite.Mail;
            enr.sTel = entite.Tel;
            enr.sFax = entite.Fax;
            enr.dDatn = entite.Datn;
            enr.sDepn = entite.Depn;
            enr.sComnCode = entite.ComnCode;
            enr.sComn = entite.Comn;
            enr.sPaysn = entite.Paysn;
            enr.sProf = entite.Prof;
            enr.sSiret = entite.Siret;
            enr.bRep3165 = entite.Rep3165;
            enr.bPfl = entite.Pfl;
            enr.iRetenu = entite.Retenu;
            enr.rRettx = entite.Rettx;
            enr.sNumCpt = entite.NumCpt;
            enr.sNumCptIcc = entite.NumCptIcc;
            enr.bPflIcc = entite.PflIcc;
            enr.iRetenuAutre = entite.RetenuAutre;
            enr.rRettxAutre = entite.RettxAutre;
            enr.iNumvFin = entite.NumvFin;
            enr.sNatvFin = entite.NatvFin;
            enr.sCpltFin = entite.CpltFin;
            enr.sCpFin = entite.CpFin;
            enr.sBurFin = entite.BurFin;
            enr.sPaysFin = entite.PaysFin;
            enr.iInfoRsi = entite.InfoRsi;
        }

        private static void CopieEnrToEntite(BRIDATOEnrAssocie enr, ref Associe entite)
        {
            entite.Id = enr.iId;
            entite.Morale = enr.bMorale;
            entite.Titre = enr.sTitre;
            entite.Rs = enr.sRs;
            entite.Prenom = enr.sPrenom;
            entite.Nomjf = enr.sNomjf;
            entite.Nbpart = enr.rNbpart;
            entite.Numv = enr.iNumv;
            entite.Btq = enr.sBtq;
            entite.Natv = enr.sNatv;
            entite.Cplt = enr.sCplt;
            entite.Cp = enr.sCp;
            entite.Bur = enr.sBur;
            entite.Pays = enr.sPays;
            entite.Mail = enr.sMail;
            entite.Tel = enr.sTel;
            entite.Fax = enr.sFax;
            entite.Datn = enr.dDatn;
            entite.Depn = enr.sDepn;
            entite.ComnCode = enr.sComnCode;
            entite.Comn = enr.sComn;
            entite.Paysn = enr.sPaysn;
            entite.Prof = enr.sProf;
            entite.Siret = enr.sSiret;
            entite.Rep3165 = enr.bRep3165;
            entite.Pfl = enr.bPfl;
            entite.Retenu = enr.iRetenu;
            entite.Rettx = enr.rRettx;
            entite.NumCpt = enr.sNumCpt;
            entite.NumCptIcc = enr.sNumCptIcc;
            entite.PflIcc = enr.bPflIcc;
            entite.RetenuAutre = enr.iRetenuAutre;
            entite.RettxAutre = enr.rRettxAutre;
            entite.NumvFin = enr.iNumvFin;
            entite.NatvFin = enr.sNatvFin;
            entite.CpltFin = enr.sCpltFin;
            entite.CpFin = enr.sCpFin;
            entite.BurFin = enr.sBurFin;
            entite.PaysFin = enr.sPaysFin;
            entite.InfoRsi = enr.iInfoRsi;
        }

        /// <summary>
        /// Id 0 gives a fresh record; any other Id reloads the stored record, so fields are copied
        /// onto the existing row.
        /// </summary>
        public BRIDATOEnrAssocie EntiteToEnr(Associe entite)
        {
            if (entite == null)
                return null;

            BRIDATOEnrAssocie enr = entite.Id == 0 ? new BRIDATOEnrAssocie() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // Example: Id 5 with no row throws, while a negative Id with no row falls through
                // to a new record.
                if (entite.Id > 0)
                    throw new Exception($"Impossible de trouver de Associe avec l'id : {entite.Id}");
                enr = new BRIDATOEnrAssocie();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrAssocie[] EntiteToEnr(IEnumerable<Associe> entites)
        {
            // Called once before the loop rather than once for each entity.
            recupAll();
            List<BRIDATOEnrAssocie> enrs = new List<BRIDATOEnrAssocie>();
            foreach (Associe entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input.
                if (entite != null)
                    enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        public static Associe EnrToEntite(BRIDATOEnrAssocie enr)
        {
            if (enr == null)
                return null;

            Associe entite = new Associe();

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Unlike EntiteToEnr, null records are kept as null entries, so the output stays aligned
        /// with the input by position.
        /// </summary>
        public static Associe[] EnrsToEntites(IEnumerable<BRIDATOEnrAssocie> enrs)
        {
            List<Associe> entites = new List<Associe>();
            foreach (BRIDATOEnrAssocie enr in enrs)
            {
                Associe entite = enr == null ? null : new Associe();

                if (enr != null)
                    CopieEnrToEntite(enr, ref entite);

                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public Associe SauvegardeEnregistrement(Associe entite)
        {
            if (entite == null)
                throw new Exception("Impossible de sauvegarder une entité nulle.");

            // Round trip: the entity becomes a record, the inherited save runs, and the saved
            // record is converted back.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Associe[] SauvegardeEnregistrements(IEnumerable<Associe> entites)
        {
            BRIDATOEnrAssocie[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public Associe SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Removes usufruitier rows tied to the associate id through DeleteParCodeNupro.
        /// </summary>
        private void SupprimerEnregistrementsLies(int id)
        {
            TableLigneUsufruitierLiee.DeleteParCodeNupro(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<int> ids)
        {
            TableLigneUsufruitierLiee.DeleteParCodeNupro(ids);
        }

        public override Boolean DeleteEnregistrement(BRIDATOEnrAssocie enregistrement)
        {
            // Linked rows go first, then the associate row itself.
            SupprimerEnregistrementsLies(enregistrement.iId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override Boolean DeleteEnregistrement(Object clePrimaire)
        {
            // An int key is the id; any other key type needs a lookup to find iId, and a missing
            // record skips the linked delete.
            if (clePrimaire is Int32)
                SupprimerEnregistrementsLies((Int32)clePrimaire);
            else
            {
                BRIDATOEnrAssocie enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                    SupprimerEnregistrementsLies(enr.iId);
            }

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override Boolean DeleteEnregistrements(string condition)
        {
            // Linked rows are removed only when the select finds matching rows, using the ids of
            // the records it loaded.
            if (SQLSelectEnregistrements(condition) > 0)
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(condition);
        }

        public override Boolean DeleteEnregistrements(BRIDATOEnrAssocie[] enregistrements)
        {
            // An empty or null array returns true without touching the database.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(enregistrements);
        }

        public Boolean DeleteEnregistrement(Associe entite)
        {
            // Resolves to the Int32 overload below, not the Object one.
            return DeleteEnregistrement(entite.Id);
        }

        public Boolean DeleteEnregistrement(Int32 id)
        {
            // Example: id 7 gives "(column=7)", where the column is the name ChampPourRequete
            // returns for iId; the condition overload then removes the linked rows.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrAssocie).ChampPourRequete(nameof(BRIDATOEnrAssocie.iId)), id));
        }
    }
}
