/*
 * Reads and writes DESTINATAIRE rows through the BRIDATOTable base and translates them to and from
 * Destinataire entities. An entity save fetches the existing record by Id and overwrites it field
 * by field through the record's trimming setters. It then passes the record to the base save and
 * converts the result back to an entity. Conversion from record to entity is static, while
 * conversion from entity to record needs the instance because it queries the table. Every delete
 * path ends in a base delete by record, key or condition, some after a select.
 */
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using System;
using System.Collections.Generic;
using BRIDATO.ICompte.Gestion.Extension;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Table access for DESTINATAIRE rows; converts between BRIDATOEnrDestinataire records and
    /// Destinataire entities and adds entity-level save and delete.
    /// </summary>
    public class BRIDATOTableDestinataire : BRIDATOTable<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire>
    {
        public BRIDATOTableDestinataire(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire);
		}

        /// <summary>
        /// Builds a new Destinataire array from the base class's enregistrements on every read.
        /// Editing the returned entities does not change the records.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Each assignment goes through the record's setter. Null entity strings become "",
        /// overlong ones are cut, and only fields that differ are recorded via
        /// AjouteHistoriqueModification. Copying Id also gives a freshly created record its key.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite, ref BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sSiren = entite.Siren;
            enr.sNic = entite.Nic;
            enr.iTmpNumVoie = entite.TmpNumVoie;
            enr.sNomVoie = entite.NomVoie;
            enr.sCplt = entite.Cplt;
            enr.sVille = entite.Ville;
            enr.sCp = entite.Cp;
            enr.sType = entite.Type;
            enr.sPays = entite.Pays;
            enr.sNumGtc = entite.NumGtc;
            enr.sNomExpert = entite.NomExpert;
            enr.sCodeBanque = entite.CodeBanque;
            enr.sSupportEnvoi = entite.SupportEnvoi;
            enr.sTypeEnvoi = entite.TypeEnvoi;
            enr.sTel = entite.Tel;
            enr.sFax = entite.Fax;
            enr.sEmail = entite.Email;
            enr.sAgrOga = entite.AgrOga;
            enr.sCptCode = entite.CptCode;
            enr.sNumVoie = entite.NumVoie;
        }

        /// <summary>
        /// Plain copy without checks. Strings arrive already non-null and trimmed by the record,
        /// and TmpNumVoie may be null.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrDestinataire enr, ref BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Siren = enr.sSiren;
            entite.Nic = enr.sNic;
            entite.TmpNumVoie = enr.iTmpNumVoie;
            entite.NomVoie = enr.sNomVoie;
            entite.Cplt = enr.sCplt;
            entite.Ville = enr.sVille;
            entite.Cp = enr.sCp;
            entite.Type = enr.sType;
            entite.Pays = enr.sPays;
            entite.NumGtc = enr.sNumGtc;
            entite.NomExpert = enr.sNomExpert;
            entite.CodeBanque = enr.sCodeBanque;
            entite.SupportEnvoi = enr.sSupportEnvoi;
            entite.TypeEnvoi = enr.sTypeEnvoi;
            entite.Tel = enr.sTel;
            entite.Fax = enr.sFax;
            entite.Email = enr.sEmail;
            entite.AgrOga = enr.sAgrOga;
            entite.CptCode = enr.sCptCode;
            entite.NumVoie = enr.sNumVoie;
        }

        public BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite)
        {
            if (entite == null)
            {
                return null;
            }
            // Reusing the stored record means the save updates that row, and only fields that
            // actually change are recorded as modified. An Id with no stored row yields a new
            // record.
            BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire retour = SelectUnEnregistrement(entite.Id);
            if (retour == null)
            {
                retour = new BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire();
            }
            CopieEntiteToEnr(entite, ref retour);
            return retour;
        }

        public BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire> entites)
        {
            // recupAll runs once before the loop. Each entity then goes through the single-entity
            // overload, which still selects its row by Id.
            recupAll();
            List<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire> enrs = new List<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire>();
            foreach (var entite in entites)
            {
                // Null entities are skipped, so the result can be shorter than the input and
                // positions no longer line up. A null sequence throws in the foreach.
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire EnrToEntite(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire enr)
        {
            if (enr == null)
            {
                return null;
            }
            BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire retour = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire();
            CopieEnrToEntite(enr, ref retour);
            return retour;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire[] EnrsToEntites(IEnumerable<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire> retour = new List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire>();
            foreach (var enr in enrs)
            {
                // A null record yields a null entity at the same position, so the output keeps the
                // input's length.
                retour.Add(EnrToEntite(enr));
            }
            return retour.ToArray();
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite)
        {
            if (entite == null)
            {
                // Null is rejected here. EntiteToEnr would otherwise return null and hand it to
                // the base save.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The returned entity is rebuilt from what the base save returns, so it can differ
            // from the argument. A null result from the base gives null.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire> entites)
        {
            var enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Only non-string keys are first passed to SelectUnEnregistrement with a null second
            // argument, and that result is not kept. String keys go straight to the base delete.
            if (!(clePrimaire is string))
            {
                base.SelectUnEnregistrement(clePrimaire, null);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Rows matching the condition are selected, with empty second and third arguments,
            // before the base deletes by the same condition.
            base.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrDestinataire[] enregistrements)
        {
            // A null or empty array counts as success and never reaches the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.Destinataire entite)
        {
            // entite.Id is a string, so this calls the string overload below and deletes by
            // condition. A null entite throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // Builds "(column='id')", taking the column name from ChampPourRequete for sId and
            // doubling single quotes, so AB'C gives (column='AB''C'). A null id formats as an
            // empty string, giving (column='').
            return DeleteEnregistrements(string.Format("({0}='{1}')", (typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire)).ChampPourRequete(nameof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire.sId)), id?.Replace("'", "''")));
        }

    }
}
