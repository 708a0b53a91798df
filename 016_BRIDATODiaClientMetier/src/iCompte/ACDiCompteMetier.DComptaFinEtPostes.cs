using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using Bridato.UtilsDivers;
using BRIDATO.SQL;
using BRIDATO.Util;
using Tiers = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tiers;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Classe principale de l'implémentation iCompte de l'interface de dialogue client/métier
    /// </summary>
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Sauvegarde/Crée une tva dans la base
        /// </summary>
        /// <param name="entite">Tva à sauvegarder</param>
        public Tva SauverTva(Tva entite)
        {
            return ContexteD_Compta.TableTva.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer une tva de la base
        /// </summary>
        /// <param name="id">Id de la tva à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerTva(Int32 id)
        {
            return ContexteD_Compta.TableTva.DeleteEnregistrement(id);
        }

        #region unites

        /// <summary>
        /// Rechercher une unite à partir de son id
        /// </summary>
        /// <param name="id">Id de l'unité</param>
        /// <returns>L'unité correspondante, sinon null</returns>
        public Unite RecupUnite(String id)
        {
            return ContexteD_Compta.TableUnite.SelectUneEntite(id);
        }

        /// <summary>
        /// Rechercher les unites de la base
        /// </summary>
        /// <returns>Un tableau d'unité correspondante</returns>
        public Unite[] RecupUnites()
        {
            // recupAll loads the table into Entites, which is returned next. The two calls must
            // stay in this order.
            ContexteD_Compta.TableUnite.recupAll();
            return ContexteD_Compta.TableUnite.Entites;
        }

        /// <summary>
        /// Sauvegarde/Crée une Unite dans la base
        /// </summary>
        /// <param name="entite">Unite à sauvegarder</param>
        public Unite SauverUnite(Unite entite)
        {
            return ContexteD_Compta.TableUnite.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer une unite dans la base
        /// </summary>
        /// <param name="id">Id de l'unité à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerUnite(String id)
        {
            return ContexteD_Compta.TableUnite.DeleteEnregistrement(id);
        }
        #endregion unites
        #region unitecomptes

        /// <summary>
        /// Rechercher une UniteCompte à partir de son id
        /// </summary>
        /// <param name="id">Id de la relation entre une Unite et un compte comptable.</param>
        /// <returns>L'élement correspondant si trouvé, sinon null</returns>
        public UniteCompte RecupUniteCompte(Int32 id)
        {
            return ContexteD_Compta.TableUniteCompte.SelectUneEntite(id);
        }

        /// <summary>
        /// Rechercher les UniteCompte de la base
        /// </summary>
        /// <returns>Un tableau d'UniteCompte trouvé, sinon une taille de tableau nulle</returns>
        public UniteCompte[] RecupUniteComptes()
        {
            ContexteD_Compta.TableUniteCompte.recupAll();
            return ContexteD_Compta.TableUniteCompte.Entites;
        }

        /// <summary>
        /// Retourner les UniteCompte concernées par un lieID (fonctionnement des onglets complémentaires)
        /// </summary>
        /// <param name="lieId">Id de l'onglet</param>
        /// <returns>Un tableau d'UniteCompte trouvé, sinon une taille de tableau nulle</returns>
        public UniteCompte[] RecupUniteComptesParUnCode(String lieId)
        {
            return ContexteD_Compta.TableUniteCompte.SelectEntitesParUnCode(lieId);
        }

        /// <summary>
        /// Sauvegarde/Crée une UniteCompte dans la base
        /// </summary>
        /// <param name="entite">UniteCompte à sauvegarder</param>
        /// <returns>En cas de succès: l'UniteCompte modifié contenant les informations actualisées suite à l'enregistrement,
        /// sinon null</returns>
        public UniteCompte SauverUniteCompte(UniteCompte entite)
        {
            return ContexteD_Compta.TableUniteCompte.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer une UniteCompte de la base
        /// </summary>
        /// <param name="id">Id de l'UniteCompte à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerUniteCompte(Int32 id)
        {
            return ContexteD_Compta.TableUniteCompte.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Supprimer les UniteCompte de la base par lieId (fonctionnement des onglets complémentaires)
        /// </summary>
        /// <param name="lieId">id de l'onglet</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerUniteComptesParUnCode(String lieId)
        {
            return ContexteD_Compta.TableUniteCompte.DeleteParUnCode(lieId);
        }
        #endregion unitecomptes
        #region usufruitiers

        /// <summary>
        /// Rechercher un Usufruitier à partir de son id
        /// </summary>
        /// <param name="id">Id de l'usufruitier</param>
        /// <returns>L'élément correspondant si trouvé, sinon null</returns>
        public Usufruitier RecupUsufruitier(Int32 id)
        {
            return ContexteD_Compta.TableUsufruitier.SelectUneEntite(id);
        }

        /// <summary>
        /// Rechercher les Usufruitier de la base
        /// </summary>
        /// <returns>Un tableau d'Usufruitier trouvés, sinon null</returns>
        public Usufruitier[] RecupUsufruitiers()
        {
            ContexteD_Compta.TableUsufruitier.recupAll();
            return ContexteD_Compta.TableUsufruitier.Entites;
        }

        /// <summary>
        /// Retourner les Usufruitiers concernés par un codeNupro (fonctionnement des onglets complémentaires)
        /// </summary>
        /// <param name="lieId">Id de l'onglet</param>
        /// <returns>Un tableau d'Usufruitier trouvés, sinon null</returns>
        public Usufruitier[] RecupUsufruitiersParCodeNupro(Int32 lieId)
        {
            return ContexteD_Compta.TableUsufruitier.SelectEntitesParCodeNupro(lieId);
        }

        /// <summary>
        /// Sauvegarde/Crée un Usufruitier dans la base
        /// </summary>
        /// <param name="entite">Usufruitier à sauvegarder</param>
        /// <returns>Si OK: l'Usufruitier modifié contenant des informations mises à jour, 
        /// sinon null</returns>
        public Usufruitier SauverUsufruitier(Usufruitier entite)
        {
            return ContexteD_Compta.TableUsufruitier.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer un Usufruitier de la base
        /// </summary>
        /// <param name="id">Id de l'Usufruitier à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerUsufruitier(Int32 id)
        {
            return ContexteD_Compta.TableUsufruitier.DeleteEnregistrement(id);
        }

        /// <summary>
        /// Supprimer les Usufruitiers de la base par lieId (fonctionnement des onglets complémentaires)
        /// </summary>
        /// <param name="lieId">id de l'onglet</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerUsufruitiersParCodeNupro(Int32 lieId)
        {
            return ContexteD_Compta.TableUsufruitier.DeleteParCodeNupro(lieId);
        }
        #endregion usufruitiers
        #region versiondcomptas

        /// <summary>
        /// Rechercher un VersionDCompta à partir de son id
        /// </summary>
        /// <param name="id">Id de la VersionDCompta</param>
        /// <returns>L'objet VersionDCompta correspondant avec son id donné, sinon null</returns>
        public VersionDCompta RecupVersionDCompta(Int32 id)
        {
            return ContexteD_Compta.TableVersionDCompta.SelectUneEntite(id);
        }

        /// <summary>
        /// Rechercher les VersionDCompta de la base
        /// </summary>
        /// <returns>Un tableau d'objet VersionDCompta trouvé, sinon null</returns>
        public VersionDCompta[] RecupVersionDComptas()
        {
            ContexteD_Compta.TableVersionDCompta.recupAll();
            return ContexteD_Compta.TableVersionDCompta.Entites;
        }

        /// <summary>
        /// Sauvegarde/Crée une VersionDCompta dans la base
        /// </summary>
        /// <param name="entite">VersionDCompta à sauvegarder</param>
        /// <returns>Si OK: la VersionDCompta modifié contenant les informations mises à jour,
        /// sinon null</returns>
        public VersionDCompta SauverVersionDCompta(VersionDCompta entite)
        {
            return ContexteD_Compta.TableVersionDCompta.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer une VersionDCompta de la base
        /// </summary>
        /// <param name="id">Id de la VersionDCompta à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerVersionDCompta(Int32 id)
        {
            return ContexteD_Compta.TableVersionDCompta.DeleteEnregistrement(id);
        }
        #endregion versiondcomptas
        #region wuser_droits

        /// <summary>
        /// Rechercher un enregistrement de la table des droits à partir de son id
        /// </summary>
        /// <param name="id">Id de la table WuserDroit</param>
        /// <returns>L'objet WuserDroit correspondant avec son id donné, sinon null</returns>
        public WuserDroit RecupWuserDroit(Int32 id)
        {
            return ContexteD_Compta.TableWuserDroit.SelectUneEntite(id);
        }

        /// <summary>
        /// Rechercher les droits dans la base
        /// </summary>
        /// <returns>Un tableau de droit d'utilisateur</returns>
        public WuserDroit[] RecupWuserDroits()
        {
            ContexteD_Compta.TableWuserDroit.recupAll();
            return ContexteD_Compta.TableWuserDroit.Entites;
        }

        /// <summary>
        /// Sauvegarde/Crée une WuserDroit dans la base
        /// </summary>
        /// <param name="entite">WuserDroit à sauvegarder</param>
        /// <returns>La WuserDroit sauvegardée</returns>
        public WuserDroit SauverWuserDroit(WuserDroit entite)
        {
            return ContexteD_Compta.TableWuserDroit.SauvegardeEnregistrement(entite);
        }

        /// <summary>
        /// Supprimer une WuserDroit de la base
        /// </summary>
        /// <param name="id">Id de la WuserDroit à supprimer</param>
        /// <returns><b>true</b> si la suppression s'est effectuée, sinon <b>false</b></returns>
        private bool SupprimerWuserDroit(Int32 id)
        {
            return ContexteD_Compta.TableWuserDroit.DeleteEnregistrement(id);
        }

        #endregion wuser_droits

        /// <summary>
        /// Retourner tous les fournisseurs
        /// </summary>
        /// <returns>Un tableau de fournisseurs</returns>
        public Fournisseurs[] RecupFournisseurs()
        {
            Compte[] tableCompte = RecupComptes();
            return ChercherFournisseurs(tableCompte);
        }

        private Fournisseurs[] ChercherFournisseurs(Compte[] tableCompte)
        {
            List<Fournisseurs> listeFournisseur = new List<Fournisseurs>();
            foreach (Compte cpt in tableCompte)
            {
                // Suppliers are accounts of category "F", compared case-insensitively. A null
                // Categ would throw here.
                if (cpt.Categ.ToUpper() == "F")
                {
                    listeFournisseur.Add(cpt.ToFournisseur());
                }
            }

            return listeFournisseur.OrderBy(f => f.Lib).ToArray();
        }

        /// <summary>
        /// Retourner les journaux d'achat présents dans un tableau de type JsonJournal
        /// </summary>
        /// <returns>Un tableau de JsonJournal</returns>
        private JsonJournal[] RecupJournauxAchat()
        {
            List<JsonJournal> listeJnl = new List<JsonJournal>();
            // Only journals flagged Icompta with the purchase nature are kept.
            foreach (Journal j in RecupJournals().Where(j => j.Icompta && j.Nature == (Int32)Journal.JnlNature.AC).ToArray())
            {
                listeJnl.Add(j.ToJsonJournal());
            }

            return listeJnl.OrderBy(c => c.Lib).ToArray();
        }

        private JsonJournal[] ChercherJournauxParNature(Journal[] tableJournal, Journal.JnlNature nature)
        {
            List<JsonJournal> listeJnl = new List<JsonJournal>();
            tableJournal = tableJournal.Where(j => j.Icompta && j.Nature == (Int32)nature).ToArray();
            foreach (Journal j in tableJournal)
            {
                listeJnl.Add(j.ToJsonJournal());
            }

            return listeJnl.OrderBy(j => j.Lib).ToArray();
        }

        /// <summary>
        /// Shared by the public RecupPostes overloads. containteDeTva selects the TVA-strict
        /// filter, and compteInterditSaisie drops accounts flagged InterditSaisie. Third-party
        /// accounts (IsTiers) pass the TVA filter regardless.
        /// </summary>
        private Poste[] RecupPostes(int id, bool containteDeTva, bool compteInterditSaisie)
        {
            StringPosteEqualityComparer equalityComparer = new StringPosteEqualityComparer();
            List<Poste> postes = new List<Poste>();

            Categorie c = null;
            // -100 and -200 are virtual headings with no category row, so the category is built in
            // code rather than read.
            if (id == -100) //pas une catégorie client réelle mais une rubrique virtuelle
            {
                c = CreerCatgorieClient();
            }
            else if (id == -200) //pas une catégorie fournisseur réelle mais une rubrique virtuelle
            {
                c = CreerCategorieFournisseur();
            }
            else
            {
                c = RecupCategorie(id);
            }
            // An unknown category id yields an empty array, never null.
            if (c == null)
            {
                return new Poste[0];
            }
            // Racines may separate account ids with commas or semicolons. Both are normalised to
            // ';' before splitting.
            string[] ids = c.Racines.Replace(',', ';').Split(';');

            Compte[] tableCompte = RecupComptes();
            foreach (Compte cpt in tableCompte)
            {
                if (!compteInterditSaisie || (compteInterditSaisie && !cpt.InterditSaisie))
                {
                    // Matching uses StringPosteEqualityComparer, not plain string equality,
                    // against the root ids of the category.
                    if (ids.Contains(cpt.Id, equalityComparer))
                    {
                        if (ParamPosteOk(cpt, containteDeTva) || cpt.IsTiers())
                        {
                            postes.Add(cpt.ToPoste());
                        }
                    }
                }
            }

            return postes.OrderBy(p => p.PosteLib).ToArray();
        }

        /// <summary>
        /// Retourner les postes comptables des comptes de catégorie comptable client, fournisseur, or 
        /// de la catégorie comptable donnée par son id
        /// </summary>
        /// <param name="id">L'id de la catégorie comptable:<br/>
        /// id = -100 -> Catégorie virtuelle Client<br/>
        /// id = -200 -> Catégorie virtuelle Fournisseur<br/>
        /// id != -100 et id != -200 -> Catégorie donnée par son id<br/>
        /// </param>
        /// <returns>Pour un id donné, retourne un tableau de postes comptables, vide si la catégorie n'existe pas</returns>
        public Poste[] RecupPostes(int id)
        {
            return RecupPostes(id, true, true);
        }

        /// <summary>
        /// Uses the relaxed TVA rule and still excludes accounts flagged InterditSaisie.
        /// </summary>
        public Poste[] RecupPostesBridatoBanque(int id)
        {
            return RecupPostes(id, false, true);
        }

        /// <summary>
        /// Uses the relaxed TVA rule and keeps accounts flagged InterditSaisie. The second argument
        /// false turns off that exclusion.
        /// </summary>
        public Poste[] RecupPostesNonInderditSaisie(int id)
        {
            return RecupPostes(id, false, false);
        }

        /// <summary>
        /// Retourne les postes avec les infos Tva de la catégorie donnée
        /// </summary>
        /// <param name="id">Id de la catégorie</param>
        /// <param name="date">Date comparée avec la date de validité de la tva</param>
        /// <returns>Un tableau de postes tva</returns>
        public PosteTva[] RecupPostesTva(int id, DateTime date)
        {
            List<PosteTva> pTvas = new List<PosteTva>();

            Tva[] tableTva = RecupTvas();
            Poste[] posts = RecupPostes(id); //retourner les postes correspondant à cet id de catégorie
            Compte[] tableCompte = RecupComptes();
            foreach (Poste p in posts) //pour chaque poste, trouver les infos tva correspondant à leur code tva
            {
                // Postes are matched back to their account to read the TVA code and the IntraComm
                // flag. A poste with no account is dropped.
                Compte cpt = tableCompte.FirstOrDefault(c => c.Id == p.Id);
                if (cpt != null)
                { 
                    Tva t = ChercherTvaParCodeDate(tableTva, cpt.TvaCode, date);
                    PosteTva pTva = p.ToPosteTva(t);
                    // Reverse charge (auto-liquidation) follows the account's IntraComm flag.
                    pTva.AutoLiquidation = cpt.IntraComm;
                    pTvas.Add(pTva);
                }
            }

            return pTvas.OrderBy(p => p.PosteLib).ToArray();
        }

        /// <summary>
        /// Retourner le poste pour un compte
        /// </summary>
        /// <param name="id">Id du compte recherché</param>
        /// <returns>Le poste du compte donné</returns>
        public Poste RecupPoste(string id)
        {
            // RecupCompte returns null for an unknown id. Null is then returned.
            return RecupCompte(id)?.ToPoste();
        }

        /// <summary>
        /// TVA-strict rule: the account needs a label and a TVA code other than
        /// CODE_TVA_NON_AFFECTE, and must not be flagged InterditSaisie.
        /// </summary>
        private Boolean ParamPosteOKAvecContrainteTva(Compte c)
        {
            return !string.IsNullOrEmpty(c.PosteLib) && 
                    !string.IsNullOrEmpty(c.TvaCode) && c.TvaCode.ToUpper() != CODE_TVA_NON_AFFECTE &&
                   !c.InterditSaisie;
        }

        /// <summary>
        /// Account prefixes for which the relaxed rule still requires a TVA code. Example: "607000"
        /// and "4886" require one, "512000" does not.
        /// </summary>
        private bool CompteNecessitantTva(Compte c)
        {
            return c.Id.StartsWith("6")
                || c.Id.StartsWith("7")
                || c.Id.StartsWith("20")
                || c.Id.StartsWith("21")
                || c.Id.StartsWith("22")
                || c.Id.StartsWith("23")
                || c.Id.StartsWith("24")
                || c.Id.StartsWith("25")
                || c.Id.StartsWith("26")
                || c.Id.StartsWith("27")
                || c.Id.StartsWith("4886")
                || c.Id.StartsWith("4887")
                ;
        }

        /// <summary>
        /// Relaxed rule: the account still needs a label and must not be flagged InterditSaisie. A
        /// TVA code is only required for accounts matched by CompteNecessitantTva.
        /// </summary>
        private Boolean ParamPosteOKSansContrainteTva(Compte c)
        {
            if ((c.InterditSaisie) || (string.IsNullOrEmpty(c.PosteLib)))
            {
                return false;
            }

            return !CompteNecessitantTva(c)
                || !string.IsNullOrEmpty(c.TvaCode);
        }

        private Boolean ParamPosteOk(Compte c, Boolean contrainteDeTva)
        {
            if (contrainteDeTva)
            {
                return ParamPosteOKAvecContrainteTva(c);
            }
            else
            {
                return ParamPosteOKSansContrainteTva(c);
            }
        }

        /// <summary>
        /// Retourner les postes résultants d'une recherche d'un mot clé
        /// </summary>
        /// <param name="motCle">le mot clé en question</param>
        /// <returns>un tableau de catégories postes dont les postes correspondent à la recherche du mot clé</returns>
        public CategoriePoste[] RechercherPostes(string motCle)
        {
            List<CategoriePoste> catPostes = new List<CategoriePoste>();
            // The keyword is inserted into SQL text. Single quotes are doubled to stay inside the
            // literal, and a null keyword becomes an empty pattern that matches every labelled
            // row.
            string condition = string.Format("((upper(CPT_POSTE_LIB) LIKE upper('%{0}%')) OR (upper(CPT_POSTE_NOTE) LIKE upper('%{0}%')))", (motCle ?? "").Replace("'", "''"));
            ContexteD_Compta.TableCompte.SelectEnrsParCondition(condition, "", "");
            Compte[] tableCompte = ContexteD_Compta.TableCompte.Entites;
            // Each matching account is grouped under the category found for its id. Accounts with
            // no category are left out.
            Categorie[] tableCateg = RecupCategoriesDossierEnCours();

            foreach (Compte cpt in tableCompte)
            {
                if (ParamPosteOk(cpt, true))
                {
                    Categorie categ = ChercherCategParCompte(tableCateg, cpt.Id);
                    if (categ != null)
                    {
                        CategoriePoste cPoste = catPostes.Find(a => a.id == categ.Id);

                        if (cPoste != null)
                        {
                            // The postes array is rebuilt for each added account, since
                            // CategoriePoste holds an array rather than a list.
                            List<Poste> postes = cPoste.postes.ToList();
                            postes.Add(cpt.ToPoste());
                            cPoste.postes = postes.ToArray();
                        }
                        else
                        {
                            cPoste = new CategoriePoste();
                            cPoste.id = categ.Id;
                            cPoste.lib = categ.Lib;
                            List<Poste> postes = new List<Poste>();
                            postes.Add(cpt.ToPoste());
                            cPoste.postes = postes.ToArray();


                            catPostes.Add(cPoste);
                        }
                    }
                }
            }

            return catPostes.ToArray();
        }

        /// <summary>
        /// Retourner tous les tiers clients
        /// </summary>
        /// <returns>Retourner un tableau de tiers clients</returns>
        public Tiers[] RecupTiersClient()
        {
            // Clients are the third parties whose account code starts with "C". Suppliers, below,
            // use "F".
            ContexteD_Compta.TableTiers.SelectEnrsParCondition("(CPT_CODE Like 'C%')", "", "");
            // Entites is read after the select, so it reflects the last query run on this shared
            // table.
            return ContexteD_Compta.TableTiers.Entites;
        }

        /// <summary>
        /// Retourner tous les tiers fournisseurs
        /// </summary>
        /// <returns>Retourner un tableau de tiers fournisseurs</returns>
        public Tiers[] RecupTiersFournisseur()
        {
            ContexteD_Compta.TableTiers.SelectEnrsParCondition("(CPT_CODE Like 'F%')", "", "");
            return ContexteD_Compta.TableTiers.Entites;
        }

        /// <summary>
        /// Sauvegarde un tiers client dans la base
        /// </summary>
        /// <param name="tiers">Le tiers à sauvegarder</param>
        /// <returns>En cas de succès, retourne le tiers modifié avec les coordonnées mise à jour, sinon une exception est envoyé</returns>
        public Tiers SauverTiersClients(Tiers tiers)
        {
            return SauverTiers(tiers, Tiers.Type.Client);
        }

        /// <summary>
        /// Sauvegarde un tiers fournisseur dans la base
        /// </summary>
        /// <param name="tiers">Le tiers à sauvegarder</param>
        /// <returns>En cas de succès, retourne le tiers modifié avec les coordonnées mise à jour, sinon une exception est envoyé</returns>
        public Tiers SauverTiersFournisseurs(Tiers tiers)
        {
            return SauverTiers(tiers, Tiers.Type.Fournisseur);
        }

        /// <summary>
        /// Creates the account and the third party if they are missing. Returns null only when both
        /// CptCode and Rs are empty. Throws when no payment mode can be resolved.
        /// </summary>
        private Tiers SauverTiers(Tiers tiers, Tiers.Type typeTier)
        {
            if (string.IsNullOrEmpty(tiers.CptCode))
            {
                if (string.IsNullOrEmpty(tiers.Rs))
                {
                    return null;
                }

                string id;
                // A generated code is the type letter followed by the company name. Example:
                // client "Dupont" gives "CDupont" before it is normalised by ToChaineCode.
                id = $"{(typeTier == Tiers.Type.Client ? "C" : "F")}{tiers.Rs}";

                id = id.ToChaineCode();
                // Generated codes are cut to at most 13 characters. When two names share the same
                // first 13 characters after normalisation, the code already held by a third party
                // of another name ends with a number instead ("CDUPONTETFIL1", then 2...).
                if (!string.IsNullOrEmpty(id) && id.Length > 13)
                {
                    id = id.Substring(0, 13);
                }
                string racine = id;
                for (int n = 1; RecupTierssParCptCode(id).Any(t => t.Rs.ToChaineCode() != tiers.Rs.ToChaineCode()); n++)
                {
                    id = racine.Substring(0, Math.Min(racine.Length, 13 - n.ToString().Length)) + n;
                }

                tiers.CptCode = id;
            }

            // The accounting account must exist before the third party is saved. It is created
            // here with category C or F and marked as letterable.
            if (RecupCompte(tiers.CptCode) == null)
            {
                Compte cpt = new Compte();
                cpt.Id = tiers.CptCode;
                cpt.Categ = typeTier == Tiers.Type.Client ? "C" : "F";
                cpt.Lib = tiers.Rs;
                cpt.Lettrable = "O";
                SauverCompte(cpt);
            }

            // An empty payment mode defaults to "R". Only the first character is used when looking
            // up the mode.
            if (string.IsNullOrEmpty(tiers.Regl))
            {
                tiers.Regl = "R";
            }
            // RecupModeReglement already falls back to 'R'. This throw therefore only happens when
            // the list has no 'R' entry.
            if (RecupModeReglement(tiers.Regl.Length >= 1 ? tiers.Regl[0] : 'R') == null)
            {
                throw new BRIDATO.Util.BRIDATOException($"Le type de réglements du tiers \"{tiers.CptCode}\" est incorrect !");
            }

            // An Id of 0 means new. Reusing the Id of an existing third party with the same
            // CptCode makes this save update that record instead of adding a duplicate.
            if (tiers.Id == 0)
            {
                Tiers t = RecupTierssParCptCode(tiers.CptCode).FirstOrDefault();
                if (t != null)
                {
                    tiers.Id = t.Id;
                }
            }

            return SauverTiers(tiers);
        }

        /// <summary>
        /// Retourner le tva en fonction de son code
        /// </summary>
        /// <param name="code">Le code tva</param>
        /// <param name="date">Date à comparer en fonction de sa date de validité</param>
        /// <returns>Retourne le tva, sinon null</returns>
        public Tva RecupTvaParCodeDate(String code, DateTime date)
        {
            return ChercherTvaParCodeDate(RecupTvas(), code, date);
        }

        /// <summary>
        /// Picks the rate for a code at a date. Rates for the code are sorted by validity date
        /// ascending, and the loop keeps the first one whose validity date is on or after the date.
        /// Undated rows (validity at or before 30/12/1899) are also kept as they are passed.
        /// Example: rows dated 01/01/2014 and 01/01/2020 with date 15/06/2017 give the 2020 row. If
        /// only older rows exist, an undated row is returned if one exists, otherwise an empty Tva.
        /// </summary>
        private Tva ChercherTvaParCodeDate(Tva[] tableTva, String code, DateTime date)
        {
            // A null or empty code returns null, never an empty Tva, so callers must handle both
            // cases.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            // The ascending order is required by the loop below. Without it, the break could stop
            // on a later rate before reaching the nearest one.
            tableTva = tableTva.Where(t => t.Code == code).OrderBy(t => t.DateValidite).ToArray();
            if (tableTva.Count() == 0)
            {
                return null;
            }

            // Returned as is when no row matches the date rule. The result is then not null but
            // carries default values.
            Tva tva = new Tva();
            foreach (Tva t in tableTva)
            {
                DateTime dtTmp = t.DateValidite;
                // 30/12/1899 is treated as "no validity date". Such rows are taken as the fallback
                // until a dated row on or after the date is found.
                if (dtTmp >= date || dtTmp <= new DateTime(1899, 12, 30))
                {
                    tva = t;
                }

                // Stops at the first row dated on or after the date. Because of the sort, that row
                // is the closest valid one.
                if (dtTmp >= date)
                {
                    break;
                }
            }

            return tva;
        }

        /// <summary>
        /// Retourner les modes de reglements existants
        /// </summary>
        public ModeReglement[] RecupModeReglements()
        {
            return modeReglements.OrderBy(e => e.lib).ToArray();
        }

        /// <summary>
        /// Retourner les modes de règlements d'un tiers
        /// </summary>
        /// <param name="id">Id du règlement recherchée</param>
        /// <returns>Un mode de règlement d'un tiers</returns>
        public ModeReglement RecupModeReglement(char id)
        {
            // An unknown mode falls back to 'R'. Null is returned only if 'R' is also absent.
            ModeReglement mreg = modeReglements.FirstOrDefault(m => m.id == id);
            if (mreg == null)
            {
                mreg = modeReglements.FirstOrDefault(m => m.id == 'R');
            }
            return mreg;
        }
    }
}
