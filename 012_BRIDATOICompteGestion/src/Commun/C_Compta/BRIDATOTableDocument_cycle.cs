namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    using System.Linq;
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

    /// <summary>Classe de gestion de l'accès à la table <c>DOCUMENT_CYCLE</c>.</summary>
    public class BRIDATOTableDocument_cycle : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrDocument_cycle>
    {
        // INITIALISATIONS
        #region CONSTRUCTEURS
        /// <summary>Construction d'une nouvelle instance de la classe <c>BRIDATOTableDocument_cycle</c>.</summary>
        public BRIDATOTableDocument_cycle(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        #endregion

        #region METHODES OVERRIDE
        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDocument_cycle);
        }
        #endregion

        // PROPRIETES
        #region PUBLIC
        /// <summary>Obtient toutes les entités de <c>DocumentCycle</c> stockées localement.</summary>
        public DocumentCycle[] Entites { get { return EnrsToEntites(enregistrements); } }
        #endregion

        // METHODES
        #region PRIVEES
        private void CopieEntiteToEnr(DocumentCycle entite, ref BRIDATOEnrDocument_cycle enr)
        {
            enr.iId = entite.Id;
            enr.sChemin = entite.Chemin;
            enr.sNom = entite.Nom;
            enr.bCopie = entite.Copie;
            enr.sCycCode = entite.CycCode;
            enr.iDaaId = entite.DaaId;
            enr.bModeleGed = entite.ModeleGed;
            enr.sArbogedCh = entite.ArbogedCh;
            enr.iArbogedId = entite.ArbogedId;
            enr.bInclusDa = entite.InclusDa;
            enr.bFicGed = entite.FicGed;
        }
        private static void CopieEnrToEntite(BRIDATOEnrDocument_cycle enr, ref DocumentCycle entite)
        {
            entite.Id = enr.iId;
            entite.Chemin = enr.sChemin;
            entite.Nom = enr.sNom;
            entite.Copie = enr.bCopie;
            entite.CycCode = enr.sCycCode;
            entite.DaaId = enr.iDaaId;
            entite.ModeleGed = enr.bModeleGed;
            entite.ArbogedCh = enr.sArbogedCh;
            entite.ArbogedId = enr.iArbogedId;
            entite.InclusDa = enr.bInclusDa;
            entite.FicGed = enr.bFicGed;
        }
        
        /// <summary>Convertie une entité <c>DocumentCycle</c> en enregistrement <c>BRIDATOEnrDocument_cycle</c>.</summary>
        public BRIDATOEnrDocument_cycle EntiteToEnr(DocumentCycle entite)
        {
            if (entite == null) return null;
            // Id 0 marks a new entity, so no lookup is made and a blank record is built. Any other
            // id must match a stored record; the result is then updated in place, so only the
            // changed fields get logged in its history.
            BRIDATOEnrDocument_cycle enr = entite.Id == 0 ? new BRIDATOEnrDocument_cycle() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive id with no stored record throws rather than inserting a fresh row
                // under that id. A negative id with no record falls through and becomes a new
                // record.
                if (entite.Id > 0)
                    throw new System.Exception(string.Format("Impossible de trouver de DocumentCycle avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrDocument_cycle();
            }
            // Every field is copied, including Id, so a new record carries whatever id the entity
            // had (0 for a new entity).
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }
        /// <summary>Convertie une collection d'entités <c>DocumentCycle</c> en tableau d'enregistrements <c>BRIDATOEnrDocument_cycle</c>.</summary>
        public BRIDATOEnrDocument_cycle[] EntiteToEnr(System.Collections.Generic.IEnumerable<DocumentCycle> entites)
        {
            // Loads the whole table first, so each per-entity SelectUnEnregistrement that follows
            // can resolve against the loaded records.
            recupAll();

            System.Collections.Generic.List<BRIDATOEnrDocument_cycle> arrEnregistrements = new System.Collections.Generic.List<BRIDATOEnrDocument_cycle>();
            foreach (DocumentCycle c in entites)
            {
                // Null entities are dropped, so the result can be shorter than the input and
                // indexes may not line up.
                if (c != null)
                    arrEnregistrements.Add(EntiteToEnr(c));
            }
            return arrEnregistrements.ToArray();
        }

        /// <summary>Convertie un enregistrement <c>BRIDATOEnrDocument_cycle</c> en entité <c>DocumentCycle</c>.</summary>
        public static DocumentCycle EnrToEntite(BRIDATOEnrDocument_cycle enr)
        {
            if (enr == null) return null;
            DocumentCycle e = new DocumentCycle();
            CopieEnrToEntite(enr, ref e);
            return e;
        }
        /// <summary>Convertie une collection d'enregistrements <c>BRIDATOEnrDocument_cycle</c> en tableau d'entités <c>DocumentCycle</c>.</summary>
        public static DocumentCycle[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrDocument_cycle> enrs)
        {
            System.Collections.Generic.List<DocumentCycle> entites = new System.Collections.Generic.List<DocumentCycle>();
            foreach (BRIDATOEnrDocument_cycle c in enrs)
                entites.Add(c == null ? null : EnrToEntite(c));
            return entites.ToArray();
        }

        /// <summary>Sauvegarde une entité <c>DocumentCycle</c> dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="entite">Entité à insérer/mettre à jour.</param>
        /// <returns>Retourne l'entité sauvegardée.</returns>
        public DocumentCycle SauvegardeEnregistrement(DocumentCycle entite)
        {
            // A null entity throws here instead of reaching EntiteToEnr, which would return null.
            if (entite == null) throw new System.Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }
        /// <summary>Sauvegarde un tableau d'entités <c>DocumentCycle</c> dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="entites">Tableau d'entités à insérer/mettre à jour.</param>
        /// <returns>Retourne le tableau d'entités sauvegardées.</returns>
        public DocumentCycle[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<DocumentCycle> entites)
        {
            BRIDATOEnrDocument_cycle[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }

        /// <summary>Sélectionne l'enregistrement correspondant à la clé primaire spécifiée.</summary>
        /// <returns>Retourne l'entité correspondante.</returns>
        public DocumentCycle SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region PUBLICS
        /// <summary>Sélectionne les enregistrements étant liés à l'idLie spécifié.</summary>
        /// <returns>Retourne les enregistrements sélectionnés.</returns>
        public BRIDATOEnrDocument_cycle[] SelectEnrsParCycCode(string idLie)
        {
            // The code is embedded in the SQL text, so each single quote is doubled to keep it
            // inside the literal; for example O'A becomes 'O''A'. A null code gives an empty
            // literal, =''.
            this.SQLSelectEnregistrements(string.Format(
                @"({0}='{1}')",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDocument_cycle), "sCycCode"), idLie?.Replace("'", "''")),
                "", "");
            // Returns the table's own record buffer as filled by this select, so a later select on
            // the same instance replaces what the caller sees.
            return enregistrements;
        }
        /// <summary>Sélectionne les enregistrements étant liés aux idsLies spécifiés.</summary>
        /// <returns>Retourne les enregistrements sélectionnés.</returns>
        public BRIDATOEnrDocument_cycle[] SelectEnrsParCycCode(System.Collections.Generic.IEnumerable<string> idsLies)
        {
            // An empty list returns early because IN () with no values is not valid SQL. Count()
            // enumerates idsLies once here and the loop enumerates it again.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrDocument_cycle[0];
            string param = "";
            foreach (string id in idsLies)
                param += ", '" + id.ToString().Replace("'", "''") + "'";
            this.SQLSelectEnregistrements(string.Format(
                @"({0} IN ({1}))",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDocument_cycle), "sCycCode"), param.Substring(1)),
                "", "");
            return enregistrements;
        }
        /// <summary>Sélectionne les entités étant liés à l'idLie spécifié.</summary>
        /// <returns>Retourne les entités sélectionnées.</returns>
        public DocumentCycle[] SelectEntitesParCycCode(System.Collections.Generic.IEnumerable<string> idLies)
        {
            return EnrsToEntites(SelectEnrsParCycCode(idLies));
        }
        /// <summary>Sélectionne les entités étant liés à l'idLie spécifié.</summary>
        /// <returns>Retourne les entités sélectionnées.</returns>
        public DocumentCycle[] SelectEntitesParCycCode(string idLie)
        {
            return EnrsToEntites(SelectEnrsParCycCode(idLie));
        }

        #region Surcharges des méthodes de suppression
        /// <summary>Supprime un enregistrement spécifique dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="enregistrement">Enregistrement à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrDocument_cycle enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>Supprime un enregistrement spécifique dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="clePrimaire">Clé primaire</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A non-int key is passed to SelectUnEnregistrement before the base delete, so the
            // lookup on it always runs first.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>Supprime des enregistrements dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="condition">Contrainte SQL de suppression.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows before deleting, which leaves them in the local buffer;
            // the select's result does not change whether the delete runs.
            this.SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }
        /// <summary>Supprime des enregistrements dans la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="enregistrements">Enregistrements à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrDocument_cycle[] enregistrements)
        {
            // A null or empty array counts as a success and never reaches the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        #endregion

        #region Suppressions spécifiques
        /// <summary>Supprime l'enregistrement spécifié de la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="entite">Entité à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public bool DeleteEnregistrement(DocumentCycle entite)
        {
            // Deletes by id alone; a null entite throws a NullReferenceException here.
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>Supprime l'enregistrement spécifié de la table <c>DOCUMENT_CYCLE</c>.</summary>
        /// <param name="id">Clé primaire de l'enregistrement à supprimer.</param>
        /// <returns><c>True</c> - la suppression est un succès.</returns>
        public bool DeleteEnregistrement(System.Int32 id)
        {
            // The int id is formatted directly into the condition, so no quoting is needed.
            return DeleteEnregistrements(string.Format(
                @"({0}={1})",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDocument_cycle), "iId"), id));
        }
        /// <summary>Supprime les enregistrements appartenant au CycCode spécifié.</summary>
        /// <returns>Retourne <c>True</c> en cas de succès.</returns>
        public bool DeleteParCycCode(string idLie)
        {
            return DeleteEnregistrements(string.Format(
                @"({0}='{1}')",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDocument_cycle), "sCycCode"), idLie?.Replace("'", "''")));
        }
        /// <summary>Supprime les enregistrements appartenant aux CycCode spécifiés.</summary>
        /// <returns>Retourne <c>True</c> en cas de succès.</returns>
        public bool DeleteParCycCode(System.Collections.Generic.IEnumerable<string> idsLies)
        {
            // An empty or null list deletes nothing and reports success, since the IN list would
            // be empty.
            if (idsLies == null || idsLies.Count() == 0)
                return true;
            string param = "";
            foreach (string s in idsLies)
                param += ", '" + s.ToString().Replace("'", "''") + "'";
            return DeleteEnregistrements(string.Format(
                @"({0} IN ({1}))",
                BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrDocument_cycle), "sCycCode"), param.Substring(1)));
        }
        #endregion

        #endregion
    }
}
