/*
 * Wraps the INTERFACE_QUADRA table for callers that use InterfaceQuadra entities, whose key is a
 * string code rather than an integer. EntiteToEnr always looks the entity up by its Id and falls
 * back to a new record when nothing is found, so a missing key is never an error here. The
 * conversions feed the inherited save, select and delete operations. Deleting by entity or by code
 * builds a quoted condition on the sId column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    public class BRIDATOTableInterface_quadra : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrInterface_quadra>
    {
        public BRIDATOTableInterface_quadra(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        protected  override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrInterface_quadra);
        }

        public InterfaceQuadra[] Entites
        {
            get
            {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies the four string properties; the record setters clip them to 10 or 50 characters
        /// and turn null into "".
        /// </summary>
        private void CopieEntiteToEnr(InterfaceQuadra entite, ref BRIDATOEnrInterface_quadra enr)
        {
            enr.sId = entite.Id;
            enr.sDosNom = entite.DosNom;
            enr.sColRecup = entite.ColRecup;
            enr.sCodeDossierRecep = entite.CodeDossierRecep;
        }

        private static void CopieEnrToEntite(BRIDATOEnrInterface_quadra enr, ref InterfaceQuadra entite)
        {
            entite.Id = enr.sId;
            entite.DosNom = enr.sDosNom;
            entite.ColRecup = enr.sColRecup;
            entite.CodeDossierRecep = enr.sCodeDossierRecep;
        }

        /// <summary>
        /// A null entity returns null.
        /// </summary>
        public BRIDATOEnrInterface_quadra EntiteToEnr(InterfaceQuadra entite)
        {
            if (entite == null)
            {
                return null;
            }

            // Every entity is looked up, even one with an empty Id; unlike the integer tables, no
            // id value is treated as "new" without a lookup.
            BRIDATOEnrInterface_quadra enr = SelectUnEnregistrement(entite.Id);

            // When no row matches, the entity is treated as new and no exception is raised.
            if (enr == null)
            {
                // Si l'entité n'est pas dans la table c'est un nouvel enregistrement
                enr = new BRIDATOEnrInterface_quadra();


            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;

        }

        /// <summary>
        /// Null entities are skipped, so the result can be shorter than the input; a null
        /// collection throws in the foreach.
        /// </summary>
        public BRIDATOEnrInterface_quadra[] EntiteToEnr(IEnumerable<InterfaceQuadra> entites)
        {
            // Recuperation de tous les enregistrements
            recupAll();

            List<BRIDATOEnrInterface_quadra> liste = new List<BRIDATOEnrInterface_quadra>();

            foreach (var entite in entites)
            {
                if (entite != null)
                {
                    liste.Add(EntiteToEnr(entite));
                }
            }

            return liste.ToArray();
        }

        public static InterfaceQuadra EnrToEntite(BRIDATOEnrInterface_quadra enr)
        {
            if (enr == null)
            {
               return null;
            }

            InterfaceQuadra entite = new InterfaceQuadra();
            

            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Null records stay as null entries, so the output matches the input's length and order.
        /// </summary>
        public static InterfaceQuadra[] EnrsToEntites(IEnumerable<BRIDATOEnrInterface_quadra> enrs)
        {
            List<InterfaceQuadra> liste = new List<InterfaceQuadra>();

            foreach (var enr in enrs)
            {
                var entite = enr == null ? null : new InterfaceQuadra();
                if (entite!=null) CopieEnrToEntite(enr, ref entite);
                liste.Add(entite);
            }

            return liste.ToArray();
        }

        /// <summary>
        /// The entity returned is rebuilt from the saved record, not the argument.
        /// </summary>
        public InterfaceQuadra SauvegardeEnregistrement(InterfaceQuadra entite)
        {
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }

            BRIDATOEnrInterface_quadra enr = SauvegardeEnregistrement(EntiteToEnr(entite));

            return EnrToEntite(enr);

        }

        /// <summary>
        /// The results line up only with the non-null inputs because nulls are dropped during
        /// conversion.
        /// </summary>
        public InterfaceQuadra[] SauvegardeEnregistrements(IEnumerable<InterfaceQuadra> entites)
        {
            BRIDATOEnrInterface_quadra[] enrs = EntiteToEnr(entites);

            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        public InterfaceQuadra SelectUneEntite(object clePrimaire)
        {
            BRIDATOEnrInterface_quadra enr = SelectUnEnregistrement(clePrimaire);

            return EnrToEntite(enr);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrInterface_quadra enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Here the key test is for a string, matching the string key of this table.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is string))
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
        /// A null or empty array is reported as success without calling the base delete.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrInterface_quadra[] enregistrements)
        {
            if(enregistrements == null || enregistrements.Count() == 0)
            {
                return true;
            }

            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// entite must not be null; its string Id selects the string overload below rather than the
        /// object one.
        /// </summary>
        public bool DeleteEnregistrement(InterfaceQuadra entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // A null id becomes an empty string and each single quote is doubled to keep the text
            // inside the SQL literal; for example, O'K gives "(column='O''K')", with the column
            // text from ChampPourRequete for sId.
            string condition = String.Format("({0}='{1}')", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrInterface_quadra),"sId"), (id ?? "").Replace("'", "''"));

            return DeleteEnregistrements(condition);
        }
    }
}
