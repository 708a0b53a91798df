/*
 * Maps GenEdiTdfc entities to BRIDATOEnrGen_edi_tdfc records and back, and wraps the BRIDATOTable
 * base with entity-level save, select and delete. A save copies the entity onto a new record when
 * Id is 0, or onto the record loaded by id otherwise. It then hands that record to the base save
 * and rebuilds an entity from what comes back. Deleting by entity or int id becomes a SQL
 * condition on the id column, passed to the condition-based delete, which runs a select with the
 * same condition before calling the base.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableGen_edi_tdfc : BRIDATOTable<BRIDATOEnrGen_edi_tdfc>
    {
        public BRIDATOTableGen_edi_tdfc(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {

        }

        /// <summary>
        /// Tells the base table which record type it handles.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrGen_edi_tdfc);
        }

        /// <summary>
        /// Builds new entities from the base's enregistrements on every read, so changes to them
        /// reach the records only through a save method.
        /// </summary>
        public GenEdiTdfc []  Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies every listed field, id included; a column added to the record but not copied here
        /// and in CopieEnrToEntite keeps its loaded value on save.
        /// </summary>
        private void CopieEntiteToEnr(GenEdiTdfc entite, ref BRIDATOEnrGen_edi_tdfc enr)
        {
            enr.iId = entite.Id;
            enr.sNum = entite.Num;
            enr.iMillesime = entite.Millesime;
            enr.dDate = entite.Date;
            enr.dHeure = entite.Heure;
            enr.sFichier = entite.Fichier;
            enr.sTypeEnvoi = entite.TypeEnvoi;
            enr.sTypeDecl = entite.TypeDecl;
            enr.bPremEnvoi = entite.PremEnvoi;
            enr.dDateReceptCr = entite.DateReceptCr;
            enr.sMotifCr = entite.MotifCr;
            enr.sNiveauAcc = entite.NiveauAcc;
            enr.dHeureReceptCr = entite.HeureReceptCr;
            enr.sTypeEdi = entite.TypeEdi;
            enr.sDosCode = entite.DosCode;
            enr.sMotifArs = entite.MotifArs;
            enr.sAttestationOg = entite.AttestationOg;
            enr.rMttTeleregler = entite.MttTeleregler;
            enr.sColCode = entite.ColCode;
            enr.sIdentDest = entite.IdentDest;
            enr.sRof = entite.Rof;
            enr.sNiveauAcs = entite.NiveauAcs;
            enr.sCabCode = entite.CabCode;
            enr.dPeriode = entite.Periode;
            enr.iTmpNumDecl = entite.TmpNumDecl;
            enr.iDads = entite.Dads;
            enr.sNumDecl = entite.NumDecl;
        }

        private static void CopieEnrToEntite(BRIDATOEnrGen_edi_tdfc enr, ref GenEdiTdfc entite)
        {
            entite.Id = enr.iId;
            entite.Num = enr.sNum;
            entite.Millesime = enr.iMillesime;
            entite.Date = enr.dDate;
            entite.Heure = enr.dHeure;
            entite.Fichier = enr.sFichier;
            entite.TypeEnvoi = enr.sTypeEnvoi;
            entite.TypeDecl = enr.sTypeDecl;
            entite.PremEnvoi = enr.bPremEnvoi;
            entite.DateReceptCr = enr.dDateReceptCr;
            entite.MotifCr = enr.sMotifCr;
            entite.NiveauAcc = enr.sNiveauAcc;
            entite.HeureReceptCr = enr.dHeureReceptCr;
            entite.TypeEdi = enr.sTypeEdi;
            entite.DosCode = enr.sDosCode;
            entite.MotifArs = enr.sMotifArs;
            entite.AttestationOg = enr.sAttestationOg;
            entite.MttTeleregler = enr.rMttTeleregler;
            entite.ColCode = enr.sColCode;
            entite.IdentDest = enr.sIdentDest;
            entite.Rof = enr.sRof;
            entite.NiveauAcs = enr.sNiveauAcs;
            entite.CabCode = enr.sCabCode;
            entite.Periode = enr.dPeriode;
            entite.TmpNumDecl = enr.iTmpNumDecl;
            entite.Dads = enr.iDads;
            entite.NumDecl = enr.sNumDecl;
        }

        public BRIDATOEnrGen_edi_tdfc EntiteToEnr (GenEdiTdfc entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Id 0 gives a new record. A positive id with no match throws below. A negative id
            // with no match falls through to a new record.
            BRIDATOEnrGen_edi_tdfc enr = (entite.Id == 0) ? new BRIDATOEnrGen_edi_tdfc() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0)
                {
                    //Impossible de trouver l'enregistrement associé, on lève une exception sauf pour les ajouts
                    throw new Exception(string.Format("Impossible de trouver de GenEdiTdfc avec l'id : {0}", entite.Id));
                }
                else
                {
                    enr = new BRIDATOEnrGen_edi_tdfc();
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrGen_edi_tdfc[] EntiteToEnr(IEnumerable<GenEdiTdfc> entites)
        {
            //On récupère toutes la table avant pour faire le trie
            recupAll();

            List<BRIDATOEnrGen_edi_tdfc> enrs = new List<BRIDATOEnrGen_edi_tdfc>();
            foreach (GenEdiTdfc edi2561 in entites)
            {
                if (edi2561 != null)
                    enrs.Add(EntiteToEnr(edi2561));
            }
            return enrs.ToArray();
        }

        public static GenEdiTdfc EnrToEntite(BRIDATOEnrGen_edi_tdfc enr)
        {
            if (enr == null)
            {
                return null;
            }
            GenEdiTdfc entite = new GenEdiTdfc();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static GenEdiTdfc[] EnrsToEntites(IEnumerable<BRIDATOEnrGen_edi_tdfc> enrs)
        {
            List<GenEdiTdfc> entites = new List<GenEdiTdfc>();
            foreach (BRIDATOEnrGen_edi_tdfc enr in enrs)
            {
                // Null records stay as null entries so output positions match the input.
                GenEdiTdfc entite = (enr == null) ? null : new GenEdiTdfc();
                if (entite != null)
                    CopieEnrToEntite(enr, ref entite);
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public GenEdiTdfc SauvegardeEnregistrement(GenEdiTdfc entite)
        {
            if (entite == null)
            {
                // A null entity throws; an unknown positive id also throws in EntiteToEnr before
                // the base save runs.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public GenEdiTdfc[] SauvegardeEnregistrements (IEnumerable<GenEdiTdfc> entites)
        {
            BRIDATOEnrGen_edi_tdfc[] enrs = EntiteToEnr(entites);
            // Nulls dropped by EntiteToEnr never reach the save, so the result can be shorter than
            // the input.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public GenEdiTdfc SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrGen_edi_tdfc enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// A plain int argument binds to DeleteEnregistrement(int) instead; only a key typed as
        /// object, int or not, lands here. Non-int keys get a select first, whose result is not
        /// used.
        /// </summary>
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

        public override bool DeleteEnregistrements(BRIDATOEnrGen_edi_tdfc[] enregistrements)
        {
            // Null or empty input returns true without calling the base.
            if ((enregistrements == null) || (enregistrements.Count() == 0))
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }


        public bool DeleteEnregistrement(GenEdiTdfc entite)
        {
            // Only Id is used; the call goes to the int overload and so through a SQL condition.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Id 7 gives "(<column>=7)", with the column from ChampPourRequete for iId, passed to
            // this class's DeleteEnregistrements(string).
            return this.DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrGen_edi_tdfc).ChampPourRequete("iId"), id));
        }
    }
}
