using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Data access for ARCHIVAGE_NOTES-type records keyed by a string id. The id is a link to
    /// another object, and lookups and deletions go through it.
    /// </summary>
    public class BRIDATOTableArchivage_notes : SQL.BRIDATOTable<BRIDATOEnrArchivage_notes>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bddcnx">connexion à la base</param>
        public BRIDATOTableArchivage_notes(SQL.BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// This overload is reached only when barchive is given explicitly, because a call with
        /// just bddcnx matches the one-argument constructor.
        /// </summary>
        public BRIDATOTableArchivage_notes(SQL.BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// Renvoie le type Enregistrement pour l'instanciation par création instance
        /// </summary>
        /// <returns>Le type enregistrement</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArchivage_notes);
        }

        #region Acces Données

        public ArchivageNotes[] Entites
        {
            // Reflects the rows of the last select performed on this table.
            get { return EnrsToEntites(this.enregistrements); }
        }

        /// <summary>
        /// Copie l'entité dans l'enregistrement
        /// </summary>
        /// <param name="entite">Entité à copier</param>
        /// <param name="enr">Enregistrement où copier l'entité</param>
        private void CopieEntiteToEnr(ArchivageNotes entite, ref BRIDATOEnrArchivage_notes enr)
        {
            enr.sId = entite.Id;
            enr.sC1 = entite.C1;
            enr.sN1 = entite.N1;
            enr.sC2 = entite.C2;
            enr.sN2 = entite.N2;
            enr.sC3 = entite.C3;
            enr.sN3 = entite.N3;
            enr.sC4 = entite.C4;
            enr.sN4 = entite.N4;
            enr.sC5 = entite.C5;
            enr.sN5 = entite.N5;
            enr.sC6 = entite.C6;
            enr.sN6 = entite.N6;
            enr.sC7 = entite.C7;
            enr.sN7 = entite.N7;
            enr.sC8 = entite.C8;
            enr.sN8 = entite.N8;
            enr.sC9 = entite.C9;
            enr.sN9 = entite.N9;
        }

        /// <summary>
        /// Copie l'enregistrement dans l'entité
        /// </summary>
        /// <param name="enr">Enregistrement à copier</param>
        /// <param name="entite">Entité où copier les données</param>
        private static void CopieEnrToEntite(BRIDATOEnrArchivage_notes enr, ref ArchivageNotes entite)
        {
            entite.Id = enr.sId;
            entite.C1 = enr.sC1;
            entite.N1 = enr.sN1;
            entite.C2 = enr.sC2;
            entite.N2 = enr.sN2;
            entite.C3 = enr.sC3;
            entite.N3 = enr.sN3;
            entite.C4 = enr.sC4;
            entite.N4 = enr.sN4;
            entite.C5 = enr.sC5;
            entite.N5 = enr.sN5;
            entite.C6 = enr.sC6;
            entite.N6 = enr.sN6;
            entite.C7 = enr.sC7;
            entite.N7 = enr.sN7;
            entite.C8 = enr.sC8;
            entite.N8 = enr.sN8;
            entite.C9 = enr.sC9;
            entite.N9 = enr.sN9;
        }

        /// <summary>
        /// Rempli l'enregistrement en fonction de l'entité (crée l'enregistrement au besoin) mais le sauvegarde pas
        /// </summary>
        /// <param name="entite">Entité copiée dans l'enregistrement</param>
        /// <returns>Enregistrement ayant les valeurs de l'entité</returns>
        public BRIDATOEnrArchivage_notes EntiteToEnr(ArchivageNotes entite)
        {
            if (entite == null) return null;
            // There is no "new" sentinel here, unlike the analytique table. The string id is
            // always looked up, and a missing record becomes a fresh one carrying that id, so
            // saving an unknown id inserts rather than fails.
            BRIDATOEnrArchivage_notes enr = SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                enr = new BRIDATOEnrArchivage_notes();
            }
            this.CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Crée (au besoin) les enregistrements en fonction des entités
        /// </summary>
        public BRIDATOEnrArchivage_notes[] EntiteToEnr(IEnumerable<ArchivageNotes> entites)
        {
            // Loads every row before the per-entity lookups.
            this.recupAll();
            List<BRIDATOEnrArchivage_notes> lEnrs = new List<BRIDATOEnrArchivage_notes>();
            foreach (ArchivageNotes entite in entites)
            {
                // Null entities are dropped, so the output may be shorter than the input.
                if (entite != null)
                {
                    lEnrs.Add(EntiteToEnr(entite));
                }
            }
            return lEnrs.ToArray();
        }

        /// <summary>
        /// Renvoie une entité à partir d'un enregistrement
        /// </summary>
        /// <param name="enr">Enregistrement à convertir en entité</param>
        /// <returns>L'entité correspondante ou nulle si l'enregistrement est nul</returns>
        public static Entites.Dossier.D_Compta.ArchivageNotes EnrToEntite(BRIDATOEnrArchivage_notes enr)
        {
            if (enr == null) return null;
            ArchivageNotes entite = new ArchivageNotes();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Renvoie un tableau d'entités à partir des enregistrements
        /// </summary>
        /// <param name="enrs">Liste des enregistrements à convertir en entité</param>
        /// <returns>Les entités de type de celle mappé par le type générique de la classe</returns>
        public static ArchivageNotes[] EnrsToEntites(IEnumerable<BRIDATOEnrArchivage_notes> enrs)
        {
            List<ArchivageNotes> lEntites = new List<ArchivageNotes>();
            foreach (BRIDATOEnrArchivage_notes enr in enrs)
            {
                // Null records stay as null entries, so the output keeps the length and order of
                // the input.
                Entites.Dossier.D_Compta.ArchivageNotes entite = (enr == null ? null : new Entites.Dossier.D_Compta.ArchivageNotes());
                if (entite != null)
                {
                    CopieEnrToEntite(enr, ref entite);
                }
                lEntites.Add(entite);
            }
            return lEntites.ToArray();
        }

        /// <summary>
        /// Sauvegarde l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>Entite sauvegarder</returns>
        public ArchivageNotes SauvegardeEnregistrement(ArchivageNotes entite)
        {
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            // The entity is rebuilt from the saved record, so it reflects what was actually
            // stored.
            return EnrToEntite(this.SauvegardeEnregistrement(this.EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde plusieurs entités à la fois
        /// </summary>
        /// <param name="entites">Entités à sauvegarder</param>
        /// <returns>Entités sauvegardées</returns>
        public ArchivageNotes[] SauvegardeEnregistrements(IEnumerable<ArchivageNotes> entites)
        {
            BRIDATOEnrArchivage_notes[] enrs = this.EntiteToEnr(entites);
            return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Sélectionne une entité par sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire pour la sélection de l'entité</param>
        /// <returns>Entité trouvée ou nulle si aucune entité ne répond à cette clé primaire</returns>
        public ArchivageNotes SelectUneEntite(Object clePrimaire)
        {
            return EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Sélectionne des enregistrements par l'id auquel ils sont liés
        /// </summary>
        /// <param name="idLie">Id auquel les enregistrements sont liés</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrArchivage_notes[] SelectEnrsParId(string idLie)
        {
            // Quotes are doubled for the SQL literal, for example O'Neil becomes 'O''Neil'. A null
            // id searches for the empty string.
            this.SQLSelectEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_notes), "sId"), (idLie ?? "").Replace("'", "''")));
            // The result is the table's loaded set, so a later select on the same table replaces
            // it.
            return this.enregistrements;
        }

        /// <summary>
        /// Sélectionne des enregistrements par les ids auxquels ils sont liés
        /// </summary>
        /// <param name="idsLies">Ids auxquels les enregistrements sont liés</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATOEnrArchivage_notes[] SelectEnrsParId(IEnumerable<string> idsLies)
        {
            // Returns early on an empty list, because an empty IN () list would not be valid SQL.
            if (idsLies == null || idsLies.Count() == 0)
                return new BRIDATOEnrArchivage_notes[0];
            String condValeurs = "";
            foreach (string id in idsLies)
            {
                // Each id gets a leading ", ", so ids a and b build ", 'a', 'b'". Substring(1)
                // then drops only the comma, leaving " 'a', 'b'". A null id in the list throws on
                // ToString.
                condValeurs += ", '" + id.ToString().Replace("'", "''") + "'";
            }
            this.SQLSelectEnregistrements(string.Format("({0} IN ({1}))",
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_notes), "sId"), condValeurs.Substring(1)));
            return this.enregistrements;
        }

        /// <summary>
        /// Sélectionne des entités par les ids auxquels elles sont liées
        /// </summary>
        /// <param name="idLies">Ids auxquels les entités sont liées</param>
        /// <returns>Les entités correspondants</returns>
        public ArchivageNotes[] SelectEntitesParId(IEnumerable<string> idLies)
        {
            return EnrsToEntites(this.SelectEnrsParId(idLies));
        }

        /// <summary>
        /// Sélectionne des entités par l'id auquel elles sont liés
        /// </summary>
        /// <param name="idLie">Id auquel les entités sont liés</param>
        /// <returns>Les entités correspondants</returns>
        public ArchivageNotes[] SelectEntitesParId(string idLie)
        {
            return EnrsToEntites(this.SelectEnrsParId(idLie));
        }

        #endregion

        #region Suppression Enregistrement

        /// <summary>
        /// Supprime l'enregistrement depuis un enr
        /// </summary>
        /// <param name="enregistrement">l'enregistrement</param>
        /// <returns>Indique si l'enregistrement a été supprimé</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrArchivage_notes enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Supprime l'enregistrement depuis une clé primaire
        /// </summary>
        /// <param name="clePrimaire">la clé primaire</param>
        /// <returns>Indique si l'enregistrement a été supprimé</returns>
        public override bool DeleteEnregistrement(Object clePrimaire)
        {
            // Only a non-string key selects first, the string counterpart of the int check in the
            // analytique table.
            if (!(clePrimaire is string)) this.SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrements depuis une condition où
        /// </summary>
        /// <param name="condition">Condition des enregistrements à supprimer</param>
        /// <returns>Indique si les enregistrements ont été supprimés</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // Selects the matching rows first so the loaded set shows what the condition targets.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime plusieurs enregistrements depuis un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>Indique si le d'enregistrements ont été supprimés</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrArchivage_notes[] enregistrements)
        {
            // An empty or null array counts as success.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Supprimes l'entité passée en paramètre
        /// </summary>
        /// <param name="entite">Entité à supprimer</param>
        /// <returns>Vrai si l'entité à été supprimée</returns>
        public bool DeleteEnregistrement(ArchivageNotes entite)
        {
            // A null entity throws here because Id is read without a check.
            return this.DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprimes l'entité dont l'id est passé en paramètre
        /// </summary>
        /// <param name="id">Id de l'entité à supprimer</param>
        /// <returns>Vrai si l'entité à été supprimée</returns>
        public bool DeleteEnregistrement(string id)
        {
            // Deletes every row with this id, not just one, since the id is matched by condition
            // and may be shared by several rows.
            return this.DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_notes), "sId"), (id ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// Supprime les enregistrements depuis un l'id auquel ils sont liés
        /// </summary>
        /// <param name="idLie">Id auquel les enregistrements ont été liés</param>
        /// <returns>Indique si les enregistrements ont été supprimés</returns>
        public bool DeleteParId(string idLie)
        {
            return this.DeleteEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_notes), "sId"), (idLie ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// Supprime les enregistrements depuis les ids auxquels ils sont liés
        /// </summary>
        /// <param name="idsLies">Ids auxquels les enregistrements ont été liés</param>
        /// <returns>Indique si les enregistrements ont été supprimés</returns>
        public bool DeleteParId(IEnumerable<string> idsLies)
        {
            // An empty list returns true, which also avoids building an empty IN ().
            if (idsLies == null || idsLies.Count() == 0) return true;
            String condValeurs = "";
            foreach (string id in idsLies)
            {
                // The list is built the same way as in SelectEnrsParId, so both methods must stay
                // in step if the quoting changes.
                condValeurs += ", '" + id.ToString().Replace("'", "''") + "'";
            }
            return this.DeleteEnregistrements(string.Format("({0} IN ({1}))",
                BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrArchivage_notes), "sId"), condValeurs.Substring(1)));
        }

        #endregion
    }
}
