using System;
using System.Linq;
using System.Collections.Generic;
using BRIDATO.ICompte.Gestion.Extension;
using System.ComponentModel.DataAnnotations;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Gestion des données de la table LIGNE_TVA_ENCAISSEMENT et des enregistrements de la classe BRIDATOEnrLigne_tva_encaissement
    /// </summary>
    public class BRIDATOTableLigne_tva_encaissement : BRIDATOTable<BRIDATOEnrLigne_tva_encaissement>
    {
        /// <summary>
        /// Constructeur de l'objet de gestion de la table : LIGNE_TVA_ENCAISSEMENT
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableLigne_tva_encaissement(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// Constructeur de l'objet de gestion de la table : LIGNE_TVA_ENCAISSEMENT
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        /// <param name="barchive">CHargement des enregistrements des tables des archives</param>
        public BRIDATOTableLigne_tva_encaissement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #region Methodes de base ==> ne pas modifier

        /// <summary>
        /// retourne le type de la classe d'enregistrement
        /// </summary>
        /// <returns></returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLigne_tva_encaissement);
        }

        #endregion

        #region Methodes d'accès par ENTITE

        /// <summary>
        /// Converts whatever records the table currently holds. The result depends on the last
        /// select or load made on this instance.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Copie les informations de la classe "LigneTvaEncaissement" vers la classe "BRIDATOEnrLigne_tva_encaissement"
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entite, ref BRIDATOEnrLigne_tva_encaissement enr)
        {
            // The copy goes through the record's setters, so only fields whose values differ are
            // logged as modified, and strings are truncated to their column lengths.
            enr.iId = entite.Id;
            enr.sOp = entite.Op;
            enr.rMt = entite.Mt;
            enr.iLeCode = entite.LeCode;
            enr.sTvaCode = entite.TvaCode;
            enr.dDateTaux = entite.DateTaux;
        }

        /// <summary>
        /// Copie les informations de la classe "BRIDATOEnrLigne_tva_encaissement" vers la classe "LigneTvaEncaissement"
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private static void CopieEnrToEntite(BRIDATOEnrLigne_tva_encaissement enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entite)
        {
            // This copies straight into the entity with no checks. Strings arrive already
            // truncated by the record setters.
            entite.Id = enr.iId;
            entite.Op = enr.sOp;
            entite.Mt = enr.rMt;
            entite.LeCode = enr.iLeCode;
            entite.TvaCode = enr.sTvaCode;
            entite.DateTaux = enr.dDateTaux;
        }

        public BRIDATOEnrLigne_tva_encaissement EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entite)
        {
            // A null entity gives a null record rather than an exception.
            if (entite == null) return null;

            // Id 0 always means a new row. Any other Id is looked up first so that the existing
            // record is updated instead of duplicated.
            BRIDATOEnrLigne_tva_encaissement enrToRetourner = entite.Id == 0 ? new BRIDATOEnrLigne_tva_encaissement() : SelectUnEnregistrement(entite.Id);
            if (enrToRetourner == null)
            {
                // A positive Id that cannot be found is an error. A negative Id that is not found
                // falls back to a new record.
                if (entite.Id > 0) throw new Exception($"Impossible de trouver de LigneTvaEncaissement avec l'id : {entite.Id}");
                else enrToRetourner = new BRIDATOEnrLigne_tva_encaissement();
            }
            // The entity's Id is copied onto the record as well. For a new record this writes the
            // entity's Id, which is 0 for the Id == 0 case.
            CopieEntiteToEnr(entite, ref enrToRetourner);
            return enrToRetourner;
        }
        
        public BRIDATOEnrLigne_tva_encaissement[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement> entites)
        {
            // All rows are loaded once before the per-item lookups in EntiteToEnr.
            recupAll();
            List<BRIDATOEnrLigne_tva_encaissement> lstAretourner = new List<BRIDATOEnrLigne_tva_encaissement>();
            // Null entries are skipped, so the result can be shorter than the input. A null
            // sequence throws on the foreach.
            foreach( var a in entites) if(a != null) lstAretourner.Add(EntiteToEnr(a));
            return lstAretourner.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement EnrToEntite(BRIDATOEnrLigne_tva_encaissement enr)
        {
            if (enr == null) return null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entiteAretourner = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement();
            CopieEnrToEntite(enr, ref entiteAretourner);
            return entiteAretourner;
        }

        /// <summary>
        /// Unlike EntiteToEnr, this keeps nulls in place, so positions in the result match
        /// positions in the input.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_tva_encaissement> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement> lstAretourner = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement>();
            foreach (var a in enrs) lstAretourner.Add(a == null ? null :  EnrToEntite(a));
            return lstAretourner.ToArray();
        }

        /// <summary>
        /// Sauvegarde l'enregistrement créé en base.
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>L'entité sauvegardée</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entite)
        {
            // The null check comes first because EntiteToEnr would otherwise return null and pass
            // it to the base save.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde des enregistrements recherchés en base. 
        /// <para>Uniquement pour ceux qui ont été modifiés</para>
        /// </summary>
        /// <returns>Les entités sauvegardées</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement> entites)
        {
            // The base save receives records that have already been matched to existing rows, so
            // only the fields that changed are written.
            BRIDATOEnrLigne_tva_encaissement[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Selection de l'enregistrement à partir de la clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire de l'enregistrement</param>
        /// <returns>Si null alors pas trouvé</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement SelectUneEntite(object clePrimaire)
        {
            // Returns null when the key is not found, because EnrToEntite maps null to null.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }
        #endregion

        #region gestion des enregistrements
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// int l_iCodeLie = 5;
        /// </remarks>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATOEnrLigne_tva_encaissement[] SelectEnrsParLeCode(System.Int32 idLie)
        {
            // The integer is formatted straight into the condition. For example, 5 gives
            // "(<LE_CODE field>=5)".
            base.SQLSelectEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "iLeCode"), idLie));
            // The selected rows are returned through the table's current record set, which this
            // select call has just replaced.
            return enregistrements;
        }

        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// IEnumerable&lt;int&gt; idsLies = new List&lt;int&gt;() { 1, 3 };
        /// </remarks>
        /// <param name="idsLies">Clé primaire</param>
        /// <returns>Les enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATOEnrLigne_tva_encaissement[] SelectEnrsParLeCode(IEnumerable<System.Int32> idsLies)
        {
            // Null or empty input returns an empty array without querying. This also keeps
            // Substring(1) below from running on "".
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrLigne_tva_encaissement[0];
            string strInsideIn = "";
            // Each id is prefixed with a comma. For {1, 3} this builds ",1,3", and Substring(1)
            // turns it into "1,3".
            foreach (System.Int32 id in idsLies) strInsideIn += "," +id.ToString();
            base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "iLeCode"), strInsideIn.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// int l_iCodeLie = 5;
        /// </remarks>
        /// <param name="idLies">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] SelectEntitesParLeCode(IEnumerable<System.Int32> idLies)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLies));
        }
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// int l_iCodeLie = 5;
        /// </remarks>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] SelectEntitesParLeCode(System.Int32 idLie)
        {
            return EnrsToEntites(SelectEnrsParLeCode(idLie));
        }
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// string l_iCodeLie = "META";
        /// </remarks>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATOEnrLigne_tva_encaissement[] SelectEnrsParTvaCode(System.String idLie)
        {
            // Single quotes are doubled for the SQL literal, so O'K becomes 'O''K'. A null code
            // formats as empty, which gives "=''".
            base.SQLSelectEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "sTvaCode"), idLie?.Replace("'", "''")));
            return enregistrements;
        }

        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// IEnumerable&lt;string&gt; idsLies = new List&lt;string&gt;() { "META", "mëta" };
        /// </remarks>
        /// <param name="idsLies">Clé primaire</param>
        /// <returns>Les enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATOEnrLigne_tva_encaissement[] SelectEnrsParTvaCode(IEnumerable<System.String> idsLies)
        {
            // The empty guard returns before any query, so an empty list never produces an "IN ()"
            // condition.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrLigne_tva_encaissement[0];
            string strInsideIn = "";
            // Each value is prefixed with ", ". For {"A", "B"}, Substring(1) leaves " 'A', 'B'",
            // and the leading space is harmless inside IN ( ).
            foreach (System.String id in idsLies) strInsideIn += ", '" +id.ToString().Replace("'", "''") + "'";
            base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "sTvaCode"), strInsideIn.Substring(1)));
            return enregistrements;
        }
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// string l_iCodeLie = "META";
        /// </remarks>
        /// <param name="idLies">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] SelectEntitesParTvaCode(IEnumerable<System.String> idLies)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLies));
        }
        /// <summary>
        /// Sélectionne tous les enregistrements liés à la clé primaire passée en paramètre.
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// string l_iCodeLie = "META";
        /// </remarks>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement[] SelectEntitesParTvaCode(System.String idLie)
        {
            return EnrsToEntites(SelectEnrsParTvaCode(idLie));
        }

        #endregion


        #region gestion des suppressions d'enregistrements

        /// <summary>
        /// Supprime l'enregistrement en paramètre et ceux-ci seulement si ces enregistrements ont la clé primaire enregistrée dans l'objet.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrLigne_tva_encaissement enregistrement)
        {
            // Delegates unchanged to the base deletion of this record.
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime l'enregistrement en paramètre et ceux-ci seulement si ces enregistrements ont la clé primaire enregistrée dans l'objet.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la Clé primaire des enregistrements à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an int is first resolved through a select before the base deletion
            // runs. An int key skips that select.
            if (!(clePrimaire is int)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Supprime les enregistrement recherchés
        /// </summary>
        /// <remarks>
        /// Le code d'appel conseillé est le suivant :
        /// 
        /// this.DeleteEnregistrements("(AB_ECRITURE>20160101)";
        /// </remarks>
        /// <param name="condition">Condition de recherche des rubriques devant être supprimées</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected into the table before the base deletion runs with the
            // same condition.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Supprime les enregistrement fournis
        /// </summary>
        /// <remarks>
        /// Le code d'appel conseillé est le suivant :
        /// 
        /// this.DeleteEnregistrements(this.recupAll());
        /// </remarks>
        /// <param name="enregistrements">Enregistrements à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrLigne_tva_encaissement[] enregistrements)
        {
            // A null or empty array counts as success, and the base is not called.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Supprime les enregistrement fournis
        /// </summary>
        /// <param name="entite">Entité à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneTvaEncaissement entite)
        {
            // The entity must not be null. Only its Id is used, and the other fields are ignored.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime les enregistrement de la clé primaire fournie
        /// </summary>
        /// <param name="id">L'identifiant de l'enregistrement à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteEnregistrement(Int32 id)
        {
            // Deletes through a condition on the key column. For example, id 7 gives "(<LTE_CODE
            // field>=7)".
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "iId"),id));
        }
        /// <summary>
        /// Supprime les enregistrement liés à la clé primaire passée en paramètre
        /// </summary>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteParLeCode(Int32 idLie)
        {
            // Removes every line with this LE_CODE, whether that is zero rows or many.
            return DeleteEnregistrements(string.Format("({0}={1})",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "iLeCode"), idLie));
        }


        /// <summary>
        /// Supprime les enregistrement liés à la clé primaire passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// IEnumerable&lt;int&gt; idsLies = new List&lt;int&gt;() { 1, 3 };
        /// </remarks>
        /// <param name="idsLies">Clé primaire</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteParLeCode(IEnumerable<System.Int32> idsLies)
        {
            // An empty or null list counts as success and deletes nothing.
            if (idsLies == null || idsLies.Count() == 0) return true;
            // This builds the same comma list as the select. For {1, 3} it gives "1,3".
            string strInsidesIn = ""; foreach (System.Int32 id in idsLies) strInsidesIn += "," +id.ToString();
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "iLeCode"), strInsidesIn.Substring(1)));
        }
        /// <summary>
        /// Supprime les enregistrement liés à la clé primaire passée en paramètre
        /// </summary>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteParTvaCode(String idLie)
        {
            // Quotes are doubled as in the select. A null code deletes only the rows whose code is
            // exactly ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "sTvaCode"), idLie?.Replace("'", "''")));
        }


        /// <summary>
        /// Supprime les enregistrement liés à la clé primaire passée en paramètre
        /// </summary>
        /// <remarks>
        /// Le code suivant :
        /// 
        /// IEnumerable&lt;string&gt; idsLies = new List&lt;string&gt;() { "META", "mëta" };
        /// </remarks>
        /// <param name="idsLies">Clé primaire</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteParTvaCode(IEnumerable<System.String> idsLies)
        {
            // An empty or null list returns true without any query.
            if (idsLies == null || idsLies.Count() == 0) return true;
            // A null element in the list throws on ToString.
            string strInsidesIn = ""; foreach (System.String id in idsLies) strInsidesIn += ", '" +id.ToString().Replace("'", "''") +"'";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_tva_encaissement), "sTvaCode"), strInsidesIn.Substring(1)));
        }
        #endregion
    }
}
