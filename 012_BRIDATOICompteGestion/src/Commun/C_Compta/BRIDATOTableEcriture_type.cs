namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    using System.Linq;
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

    /// <summary>Classe de gestion de l'accès à la table <c>ECRITURE_TYPE</c>.</summary>
    public class BRIDATOTableEcriture_type : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrEcriture_type>
    {
        // VARIABLES
        #region PRIVEES
        private BRIDATOTableLigne_type tableLigneTypeLiee;
        #endregion

        // INITIALISATIONS
        #region CONSTRUCTEURS
        /// <summary>Construction d'une nouvelle instance de la classe <c>BRIDATOTableEcriture_type</c>.</summary>
        public BRIDATOTableEcriture_type(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        #endregion

        #region METHODES OVERRIDE
        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrEcriture_type);
        }
        #endregion

        // PROPRIETES
        #region PRIVEES
        private BRIDATOTableLigne_type TableLigneTypeLiee { get { if (tableLigneTypeLiee == null || tableLigneTypeLiee.getCnx() != cnx) tableLigneTypeLiee = new BRIDATOTableLigne_type(cnx); return tableLigneTypeLiee; } }
        #endregion

        #region PUBLIC
        /// <summary>Obtient toutes les entités de <c>EcritureType</c> stockées localement.</summary>
        public EcritureType[] Entites { get { return EnrsToEntites(enregistrements); } }
        #endregion

        // METHODES
        #region PRIVEES
        private void CopieEntiteToEnr(EcritureType entite, ref BRIDATOEnrEcriture_type enr)
        {
            enr.sId = entite.Id;
            enr.sLib = entite.Lib;
            enr.bMasqueSaisie = entite.MasqueSaisie;
        }
        private static void CopieEnrToEntite(BRIDATOEnrEcriture_type enr, ref EcritureType entite)
        {
            entite.Id = enr.sId;
            entite.Lib = enr.sLib;
            entite.MasqueSaisie = enr.bMasqueSaisie;
        }
        
        /// <summary>Convertie une entité <c>EcritureType</c> en enregistrement <c>BRIDATOEnrEcriture_type</c>.</summary>
        public BRIDATOEnrEcriture_type EntiteToEnr(EcritureType entite)
        {
            if (entite == null) return null;
            // No stored record with this code means a new one is built, so saving inserts it;
            // unlike the cycle table, an unknown key never throws.
            BRIDATOEnrEcriture_type enr = SelectUnEnregistrement(entite.Id) ?? new BRIDATOEnrEcriture_type();
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>Convertie une collection d'entités <c>EcritureType</c> en tableau d'enregistrements <c>BRIDATOEnrEcriture_type</c>.</summary>
        public BRIDATOEnrEcriture_type[] EntiteToEnr(System.Collections.Generic.IEnumerable<EcritureType> entites)
        {
            recupAll();

            System.Collections.Generic.List<BRIDATOEnrEcriture_type> arrEnregistrements = new System.Collections.Generic.List<BRIDATOEnrEcriture_type>();
            foreach (EcritureType c in entites)
            {
                if (c != null)
                    arrEnregistrements.Add(EntiteToEnr(c));
            }
            return arrEnregistrements.ToArray();
        }

        /// <summary>Convertie un enregistrement <c>BRIDATOEnrEcriture_type</c> en entité <c>EcritureType</c>.</summary>
        public static EcritureType EnrToEntite(BRIDATOEnrEcriture_type enr)
        {
            if (enr == null) return null;
            EcritureType e = new EcritureType();
            CopieEnrToEntite(enr, ref e);
            return e;
        }
        /// <summary>Convertie une collection d'enregistrements <c>BRIDATOEnrEcriture_type</c> en tableau d'entités <c>EcritureType</c>.</summary>
        public static EcritureType[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrEcriture_type> enrs)
        {
            System.Collections.Generic.List<EcritureType> entites = new System.Collections.Generic.List<EcritureType>();
            foreach (BRIDATOEnrEcriture_type c in enrs)
                entites.Add(c == null ? null : EnrToEntite(c));
            return entites.ToArray();
        }

        /// <summary>Sauvegarde une entité <c>EcritureType</c> dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="entite">Entité à insérer/mettre à jour.</param>
        /// <returns>Retourne l'entité sauvegardée.</returns>
        public EcritureType SauvegardeEnregistrement(EcritureType entite)
        {
            // A null entity throws here instead of reaching EntiteToEnr, which would return null.
            if (entite == null) throw new System.Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        /// <summary>Sauvegarde un tableau d'entités <c>EcritureType</c> dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="entites">Tableau d'entités à insérer/mettre à jour.</param>
        /// <returns>Retourne le tableau d'entités sauvegardées.</returns>
        public EcritureType[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<EcritureType> entites)
        {
            BRIDATOEnrEcriture_type[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>Sélectionne l'enregistrement correspondant à la clé primaire spécifiée.</summary>
        /// <returns>Retourne l'entité correspondante.</returns>
        public EcritureType SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Deletes the line types whose ET code matches, which keeps line types from being left
        /// pointing at a removed entry type.
        /// </summary>
        private void SupprimerEnregistrementsLies(System.String id)
        {
            TableLigneTypeLiee.DeleteParEtCode(id);
        }
        private void SupprimerEnregistrementsLies(System.Collections.Generic.IEnumerable<System.String> ids)
        {
            TableLigneTypeLiee.DeleteParEtCode(ids);
        }
        #endregion

        #region Surcharges des méthodes de suppression
        /// <summary>Supprime un enregistrement spécifique dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="enregistrement">Enregistrement à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrEcriture_type enregistrement)
        {
            // Linked line types are deleted before the entry type itself. A null enregistrement
            // throws here, before anything is deleted.
            SupprimerEnregistrementsLies(enregistrement.sId);
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>Supprime un enregistrement spécifique dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="clePrimaire">Clé primaire</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A string key is the ET code itself and is used directly. Any other key type is first
            // looked up, and linked rows are removed only if a record is found.
            if (clePrimaire is string)
                SupprimerEnregistrementsLies((string)clePrimaire);
            else
            {
                BRIDATOEnrEcriture_type enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null)
                    SupprimerEnregistrementsLies(enr.sId);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>Supprime des enregistrements dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="condition">Contrainte SQL de suppression.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Finds the matching codes first, because the linked line types must be deleted by
            // code before the condition removes those rows. When nothing matches, no cascade runs.
            if (this.SQLSelectEnregistrements(condition, "", "") > 0)
                SupprimerEnregistrementsLies(this.enregistrements.Select(e => e.sId));
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>Supprime des enregistrements dans la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="enregistrements">Enregistrements à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrEcriture_type[] enregistrements)
        {
            // A null or empty array counts as a success, and neither linked nor main rows are
            // touched.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.sId));
            return base.DeleteEnregistrements(enregistrements);
        }
        #endregion

        #region Suppressions spécifiques
        /// <summary>Supprime l'enregistrement spécifié de la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="entite">Entité à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public bool DeleteEnregistrement(EcritureType entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>Supprime l'enregistrement spécifié de la table <c>ECRITURE_TYPE</c>.</summary>
        /// <param name="id">Clé primaire de l'enregistrement à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public bool DeleteEnregistrement(System.String id)
        {
            // This routes through DeleteEnregistrements(string), so the linked line types are
            // deleted too. Quotes in the id are doubled; a null id gives =''.
            return DeleteEnregistrements(string.Format(
                @"({0}='{1}')",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrEcriture_type), "sId"), id?.Replace("'", "''")));
        }
        #endregion
    }
}
