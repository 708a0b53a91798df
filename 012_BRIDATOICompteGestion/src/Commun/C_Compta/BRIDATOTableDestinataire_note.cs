/*
 * Does for DESTINATAIRE_NOTE rows and DestinataireNote entities what the destinataire table does
 * for its rows. An entity save fetches the stored record by Id, copies the three fields through
 * the record's trimming setters, saves through the BRIDATOTable base and converts the result back.
 * Conversion from record to entity is static; conversion from entity to record queries the table.
 * The delete overloads end in a base delete by record, key or condition, some after a select.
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
    /// Typed table for BRIDATOEnrDestinataire_note records. The base class supplies the select,
    /// save and delete calls and the enregistrements list that Entites reads.
    /// </summary>
    public class BRIDATOTableDestinataire_note : BRIDATOTable<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note>
    {
        public BRIDATOTableDestinataire_note(BRIDATOBddCnx bddcnx) : base(bddcnx)
		{
		}

		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note);
		}

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote[] Entites
        {
            get
            {
                // Returns a new DestinataireNote array built from the current records on every
                // read.
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Values pass through the record setters, so a null Model becomes "" and a Lib longer than
        /// 48 characters is cut to 48.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite, ref BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.sModel = entite.Model;
        }

        private static void CopieEnrToEntite(BRIDATOEnrDestinataire_note enr, ref BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.Model = enr.sModel;
        }

        public BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite)
        {
            if (entite == null)
            {
                return null;
            }
            // Looking up by Id lets a save overwrite the stored row; an Id with no stored row
            // gives a new record.
            BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note retour = SelectUnEnregistrement(entite.Id);
            if (retour == null)
            {
                retour = new BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note();
            }
            CopieEntiteToEnr(entite, ref retour);
            return retour;
        }

        public BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote> entites)
        {
            // recupAll runs once before the per-entity lookups. Null entities are skipped, so the
            // output may be shorter than the input.
            recupAll();
            List<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note> enrs = new List<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note>();
            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote EnrToEntite(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note enr)
        {
            if (enr == null)
            {
                return null;
            }
            BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote retour = new BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote();
            CopieEnrToEntite(enr, ref retour);
            return retour;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote[] EnrsToEntites(IEnumerable<BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote> retour = new List<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote>();
            foreach (var enr in enrs)
            {
                // A null record maps to a null entity at the same index.
                retour.Add(EnrToEntite(enr));
            }
            return retour.ToArray();
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite)
        {
            if (entite == null)
            {
                // Null is rejected. Otherwise the entity is converted, saved by the base and
                // rebuilt from what the base returns.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote> entites)
        {
            var enrs = EntiteToEnr(entites);
            // No null guard here: null items are dropped by EntiteToEnr, and a null sequence
            // throws.
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(base.SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // Non-string keys are first passed to SelectUnEnregistrement with a null second
            // argument, and its result is discarded. String keys go directly to the base delete.
            if (!(clePrimaire is string))
            {
                base.SelectUnEnregistrement(clePrimaire, null);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Selects with the same condition before the base deletes by it.
            base.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrDestinataire_note[] enregistrements)
        {
            // Null or empty input returns true without calling the base.
            if (enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta.DestinataireNote entite)
        {
            // Resolves to the string overload below; a null entite throws NullReferenceException.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // The condition takes the form (column='id') with single quotes doubled, so 12'3
            // becomes (column='12''3'). A null id gives (column='').
            return DeleteEnregistrements(string.Format("({0}='{1}')", (typeof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note)).ChampPourRequete(nameof(BRIDATO.ICompte.Gestion.Commun.C_Compta.BRIDATOEnrDestinataire_note.sId)), id?.Replace("'", "''")));
        }

    }
}
