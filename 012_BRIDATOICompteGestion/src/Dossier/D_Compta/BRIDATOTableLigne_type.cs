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
    /// Gestion des données de la table LIGNE_TYPE et des enregistrements de la classe BRIDATOEnrLigne_type
    /// </summary>
    public class BRIDATOTableLigne_type : BRIDATOTable<BRIDATOEnrLigne_type>
    {
        /// <summary>
        /// Constructeur de l'objet de gestion de la table : LIGNE_TYPE
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableLigne_type(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// Constructeur de l'objet de gestion de la table : LIGNE_TYPE
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        /// <param name="barchive">CHargement des enregistrements des tables des archives</param>
        public BRIDATOTableLigne_type(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #region Methodes de base ==> ne pas modifier

        /// <summary>
        /// retourne le type de la classe d'enregistrement
        /// </summary>
        /// <returns></returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLigne_type);
        }

        #endregion

        #region Methodes d'accès par ENTITE

        /// <summary>
        /// Converts the records the table currently holds, which come from the last select or load
        /// on this instance.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType[] Entites
        {
            get { return EnrsToEntites(enregistrements); }
        }

        /// <summary>
        /// Copie les informations de la classe "LigneType" vers la classe "BRIDATOEnrLigne_type"
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entite, ref BRIDATOEnrLigne_type enr)
        {
            // The copy goes through the setters, so strings are truncated to their column lengths
            // and only fields whose values differ are logged.
            enr.iId = entite.Id;
            enr.sLib = entite.Lib;
            enr.iOrdre = entite.Ordre;
            enr.sCpt = entite.Cpt;
            enr.sCol = entite.Col;
            enr.sFormule = entite.Formule;
            enr.sEtCode = entite.EtCode;
            enr.sTvaCode = entite.TvaCode;
            enr.rTvaMontant = entite.TvaMontant;
            enr.rQte = entite.Qte;
            enr.sUnite = entite.Unite;
            enr.sMontant = entite.Montant;
        }

        /// <summary>
        /// Copie les informations de la classe "BRIDATOEnrLigne_type" vers la classe "LigneType"
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="enr"></param>
        private static void CopieEnrToEntite(BRIDATOEnrLigne_type enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entite)
        {
            entite.Id = enr.iId;
            entite.Lib = enr.sLib;
            entite.Ordre = enr.iOrdre;
            entite.Cpt = enr.sCpt;
            entite.Col = enr.sCol;
            entite.Formule = enr.sFormule;
            entite.EtCode = enr.sEtCode;
            entite.TvaCode = enr.sTvaCode;
            entite.TvaMontant = enr.rTvaMontant;
            entite.Qte = enr.rQte;
            entite.Unite = enr.sUnite;
            entite.Montant = enr.sMontant;
        }

        public BRIDATOEnrLigne_type EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entite)
        {
            if (entite == null) return null;

            // Id 0 creates a new record. Any other Id loads the existing row so that the update
            // modifies it in place.
            BRIDATOEnrLigne_type enrToRetourner = entite.Id == 0 ? new BRIDATOEnrLigne_type() : SelectUnEnregistrement(entite.Id);
            if (enrToRetourner == null)
            {
                // A positive Id with no matching row throws. A negative Id with no match gives a
                // new record.
                if (entite.Id > 0) throw new Exception($"Impossible de trouver de LigneType avec l'id : {entite.Id}");
                else enrToRetourner = new BRIDATOEnrLigne_type();
            }
            CopieEntiteToEnr(entite, ref enrToRetourner);
            return enrToRetourner;
        }
        
        public BRIDATOEnrLigne_type[] EntiteToEnr(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType> entites)
        {
            // All rows are loaded once before the per-item lookups.
            recupAll();
            List<BRIDATOEnrLigne_type> lstAretourner = new List<BRIDATOEnrLigne_type>();
            // Null entities are dropped, so the output can be shorter than the input.
            foreach( var a in entites) if(a != null) lstAretourner.Add(EntiteToEnr(a));
            return lstAretourner.ToArray();
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType EnrToEntite(BRIDATOEnrLigne_type enr)
        {
            if (enr == null) return null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entiteAretourner = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType();
            CopieEnrToEntite(enr, ref entiteAretourner);
            return entiteAretourner;
        }

        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType[] EnrsToEntites(IEnumerable<BRIDATOEnrLigne_type> enrs)
        {
            List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType> lstAretourner = new List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType>();
            // Nulls are kept in place so that indexes line up with the input.
            foreach (var a in enrs) lstAretourner.Add(a == null ? null :  EnrToEntite(a));
            return lstAretourner.ToArray();
        }

        /// <summary>
        /// Sauvegarde l'enregistrement créé en base.
        /// </summary>
        /// <param name="entite">Entité à sauvegarder</param>
        /// <returns>L'entité sauvegardée</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entite)
        {
            // A null entity throws here, before EntiteToEnr could return null.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde des enregistrements recherchés en base. 
        /// <para>Uniquement pour ceux qui ont été modifiés</para>
        /// </summary>
        /// <returns>Les entités sauvegardées</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType[] SauvegardeEnregistrements(IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType> entites)
        {
            BRIDATOEnrLigne_type[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// Selection de l'enregistrement à partir de la clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire de l'enregistrement</param>
        /// <returns>Si null alors pas trouvé</returns>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType SelectUneEntite(object clePrimaire)
        {
            // Returns null when no row has this key.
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
        /// string l_iCodeLie = "META";
        /// </remarks>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>RetourneLes enregistrements avec la clé primaire passée en paramètre</returns>
        public BRIDATOEnrLigne_type[] SelectEnrsParEtCode(System.String idLie)
        {
            // Quotes are doubled for the SQL literal. A null code formats as empty, which gives
            // "=''".
            base.SQLSelectEnregistrements(string.Format("({0}='{1}')", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), "sEtCode"), idLie?.Replace("'", "''")));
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
        public BRIDATOEnrLigne_type[] SelectEnrsParEtCode(IEnumerable<System.String> idsLies)
        {
            // An empty or null list returns an empty array without any query.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrLigne_type[0];
            string strInsidesIn = "";
            // For {"A", "B"} this builds ", 'A', 'B'", and Substring(1) drops the leading comma.
            foreach (System.String id in idsLies) strInsidesIn += ", '" +id.ToString().Replace("'", "''") +"'";
            base.SQLSelectEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), "sEtCode"), strInsidesIn.Substring(1)));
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
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType[] SelectEntitesParEtCode(IEnumerable<System.String> idLies)
        {
            return EnrsToEntites(SelectEnrsParEtCode(idLies));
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
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType[] SelectEntitesParEtCode(System.String idLie)
        {
            return EnrsToEntites(SelectEnrsParEtCode(idLie));
        }

        #endregion


        #region gestion des suppressions d'enregistrements

        /// <summary>
        /// Supprime l'enregistrement en paramètre et ceux-ci seulement si ces enregistrements ont la clé primaire enregistrée dans l'objet.
        /// </summary>
        /// <param name="enregistrement">Enregistrement à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrement(BRIDATOEnrLigne_type enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Supprime l'enregistrement en paramètre et ceux-ci seulement si ces enregistrements ont la clé primaire enregistrée dans l'objet.
        /// </summary>
        /// <param name="clePrimaire">Valeur de la Clé primaire des enregistrements à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an int is resolved by a select first. An int key goes straight to
            // the base deletion.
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
            // The targeted rows are loaded before the base deletion runs with the same condition.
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
        public override bool DeleteEnregistrements(BRIDATOEnrLigne_type[] enregistrements)
        {
            // A null or empty array is treated as success with nothing deleted.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }
        /// <summary>
        /// Supprime les enregistrement fournis
        /// </summary>
        /// <param name="entite">Entité à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.LigneType entite)
        {
            // The entity must not be null, and only its Id is used.
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Supprime les enregistrement de la clé primaire fournie
        /// </summary>
        /// <param name="id">L'identifiant de l'enregistrement à supprimer</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteEnregistrement(Int32 id)
        {
            // For id 7 the condition is "(<LT_CODE field>=7)".
            return DeleteEnregistrements(string.Format("({0}={1})", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), "iId"),id));
        }
        /// <summary>
        /// Supprime les enregistrement liés à la clé primaire passée en paramètre
        /// </summary>
        /// <param name="idLie">Clé primaire</param>
        /// <returns>Si faux, il y a une erreur durant le et <see cref="MessageDernErreur"/> contient l'erreur</returns>
        public bool DeleteParEtCode(String idLie)
        {
            // Removes every line type with this LT_ET_CODE. Quotes are doubled as in the select.
            return DeleteEnregistrements(string.Format("({0}='{1}')",BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), "sEtCode"), idLie?.Replace("'", "''")));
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
        public bool DeleteParEtCode(IEnumerable<System.String> idsLies)
        {
            // An empty or null list returns true without any query.
            if (idsLies == null || idsLies.Count() == 0) return true;
            // A null element in the list throws on ToString.
            string strInsidesIn = ""; foreach (System.String id in idsLies) strInsidesIn += ", '" +id.ToString().Replace("'", "''") +"'";
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrLigne_type), "sEtCode"), strInsidesIn.Substring(1)));
        }
        #endregion
    }
}
