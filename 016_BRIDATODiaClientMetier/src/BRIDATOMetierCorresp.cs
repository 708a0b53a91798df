using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Encapsulation dossier => correspondant
    /// </summary>
    public class BRIDATOMetierCorresp : BRIDATOMetierDia
    {
        #region Table

        private BRIDATOTableAdr_cor _tableAdrCor;
        private BRIDATOTableAdr_cor TableAdrCor
        {
            get { return _tableAdrCor ?? (_tableAdrCor = new BRIDATOTableAdr_cor(cnx)); }
        }
        private BRIDATOTableCorresp _tableCorresp;
        private BRIDATOTableCorresp TableCorresp
        {
            get { return _tableCorresp ?? (_tableCorresp = new BRIDATOTableCorresp(cnx)); }
        }
        #endregion

        #region Constructeur

        public BRIDATOMetierCorresp(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

        #endregion

        /// <summary>
        /// Récuperer correspondant sur id 
        /// </summary>
        /// <param name="idCorrespondant"></param>
        /// <returns></returns>
        public BRIDATOEnrCorresp RecupererCorrespondant(long idCorrespondant)
        {
            return TableCorresp.RecupererCorrespondant(idCorrespondant);
        }

        public BRIDATOEnrCorresp RecupererCorrespondant(BRIDATOFiltreCorresp filtre)
        {
            // Null is returned when the filter matches nothing.
            return TableCorresp.RecupererCorrespondants(filtre).FirstOrDefault();
        }

        public BRIDATOEnrCorresp[] RecupererCorrespondants(BRIDATOFiltreCorresp filtre)
        {
            return TableCorresp.RecupererCorrespondants(filtre);
        }

        /// <summary>
        /// Récupérer un correspondant pour un dossier
        /// </summary>
        /// <param name="idCorrespondant"></param>
        /// <param name="idAdresse"></param>
        /// <returns></returns>
        public BRIDATOEnrCorresp RecupererCorrespondant(long idCorrespondant, long idAdresse)
        {
            var resultat = TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = idCorrespondant, IdDossier = idAdresse });
            if (resultat.Length == 0)
                return null;

            // When several links exist for this pair, the first one is used.
            return resultat.FirstOrDefault().oCorresp;
        }

        public BRIDATOEnrCorresp RecupererCorrespondantDirigeant(long idAdresse)
        {
            var resultat = RecupererLiaisonsCorrespondantsDirigeants(new[] { idAdresse });

            // Null is returned when there is no director. If several directors are linked, the
            // first link returned wins.
            if (resultat == null)
            {
                return null;
            }

            var dirigeant = resultat?.FirstOrDefault();

            return dirigeant?.oCorresp;
        }

        /// <summary>
        /// Récuperer les correspondants avec role à partir de l'adresse envoyé.
        /// </summary>
        /// <param name="adrid"></param>
        /// <returns></returns>
        public BRIDATOEnrCorresp[] RecupererCorrespondantsAvecRoles(long adrid)
        {
            //recupérer les correspondant lié à l'adr id
            var resultat = RecupererLiaisonsCorrespondants(adrid);
            // Null is returned, not an empty array, when the file has no linked correspondents.
            if (resultat == null || resultat.Length == 0)
                return null;

            //pour ne pas avoir de duplicate
            var listeCorrespondants = resultat.GroupBy(x => x.oCorresp.idId).Select(x => x.First().oCorresp);

            var listeEmail = listeCorrespondants.Select(T => T.sEmail);

            //récuperer les liasons entre l'adresse(s) et leur adresse iSUITE
            var liaisons = new BRIDATOTableWebuser_adresse(cnxDia).RecupererLiaisonsUtilisateurs(resultat.First().oAdresse.idId, listeEmail);

            for (int i = 0; i < liaisons.Length; i++)
            {
                BRIDATOEnrWebuser_adresse liaison = liaisons[i];

                // Matching is by exact email equality. A correspondent without a matching portal
                // user keeps Webuser unset.
                var liaisonCorresp = listeCorrespondants.Where(x => x.sEmail == liaison.oWebuser_isuite.sEmail);

                foreach (var corresp in liaisonCorresp)
                {
                    corresp.Webuser = liaison.oWebuser_isuite;
                }
            }

            // Since listeCorrespondants is deferred, ToArray regroups the links; the returned
            // objects are the same oCorresp instances updated in the loop above.
            return listeCorrespondants.ToArray();
        }

        public BRIDATOEnrAdr_cor[] RecupererLiaisonsCorrespondants(long adrId)
        {
            return TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdDossier = adrId });
        }

        public BRIDATOEnrAdr_cor[] RecupererLiaisonsCorrespondants(long adrId, BRIDATOFiltreCorresp filtreCorresp)
        {
            return TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdDossier = adrId }, filtreCorresp);
        }

        public BRIDATOEnrAdr_cor[] RecupererLiaisonsCorrespondantsDirigeants(long[] idsAdresses)
        {
            var filtre = new BRIDATOFiltreAdrCor
            {
                IdsAdresses = idsAdresses,
                TypeCorrespondants = new[] { BRIDATOEnumTypeCorrespondant.Responsable }
            };

            return TableAdrCor.RecupererCorrespondantsAdresses(filtre);
        }

        /// <summary>
        /// Renvoie la liste des liaisons correspondants - adresse ayant le role d'administrateur
        /// </summary>
        /// <param name="adresseId"></param>
        /// <returns></returns>
        public BRIDATOEnrAdr_cor[] RecupererLiaisonsCorrespondantsAdministrateurs(long adresseId)
        {
            var resultat = RecupererLiaisonsCorrespondants(adresseId);
            if (resultat == null || resultat.Length == 0)
                return null;

            //pour ne pas avoir de duplicate
            var liaisonCorresp = resultat.GroupBy(x => x.oCorresp.idId).Select(x => x.First());

            var listeEmail = liaisonCorresp.Select(T => T.oCorresp.sEmail);

            //récuperer les liaisons entre l'adresse(s) et leur adresse iSUITE
            var liaisonRoles = new BRIDATOTableWebuser_adresse(cnxDia).RecupererLiaisonsUtilisateurs(resultat.First().oAdresse.idId, listeEmail);

            // Null is returned both when there are no links and when no portal users match. An
            // empty array is returned when users match but none of them is an admin.
            if (liaisonRoles == null || liaisonRoles.Length == 0)
                return null;

            var liaisonCorrespAdmin = new List<BRIDATOEnrAdr_cor>();

            foreach (var u in liaisonRoles)
            {
                var iSuite = u.oWebuser_isuite;
                foreach (var lienCorr in liaisonCorresp)
                {
                    if (lienCorr.oCorresp.sEmail == iSuite.sEmail)
                    {
                        // Only admins are kept, and Webuser is set only on those; other
                        // correspondents are left unchanged.
                        if (iSuite.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Admin))
                        {
                            lienCorr.oCorresp.Webuser = iSuite;
                            liaisonCorrespAdmin.Add(lienCorr);
                        }
                    }
                }
            }
            return liaisonCorrespAdmin.ToArray();
        }

        public BRIDATOEnrWebuser_adresse[] RecupererWebUserRoles(long[] adrid, string[] emails)
        {
            // An empty or null email list returns an empty array without querying the database.
            if (emails == null || emails.Length < 1)
                return new BRIDATOEnrWebuser_adresse[0];

            var roles = new BRIDATOTableWebuser_adresse(cnxDia).RecupererLiaisonsUtilisateurs(adrid, emails);

            if (roles == null)
                return new BRIDATOEnrWebuser_adresse[0];

            return roles;
        }
        public Dictionary<BRIDATOEnrAdresse, BRIDATOEnrWebuser_isuite> RecupererCorrespondantRolesParDossier(long corid)
        {
            BRIDATOEnrCorresp corresp = TableCorresp.RecupererCorrespondant(corid);

            // An unknown id throws instead of returning null.
            if (corresp == null)
                throw new BRIDATOException("Ce correspondant est inexistant");

            return RecupererCorrespondantRolesParDossier(corresp);
        }
        public Dictionary<BRIDATOEnrAdresse, BRIDATOEnrWebuser_isuite> RecupererCorrespondantRolesParDossier(BRIDATOEnrCorresp correspondant)
        {
            BRIDATOEnrWebuser_adresse[] rolesCorrespodant = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur(correspondant.sEmail);

            // Null is returned when the correspondent has no portal role.
            if (rolesCorrespodant == null || rolesCorrespodant.Length == 0)
                return null;

            var MetierDossier = new BRIDATOMetierDossier(cnxDia);
            // ToDictionary throws if two roles resolve to equal file records, for example several
            // links to the same file.
            return rolesCorrespodant.ToDictionary(T => MetierDossier.getDossier(T.idAdr, false), T => T.oWebuser_isuite);
        }
        /// <summary>
        /// Récuperer les liaisons entre le correspondant et ses dossiers.
        /// </summary>
        /// <param name="idCorrespondant"></param>
        /// <returns></returns>
        public BRIDATOEnrAdr_cor[] RecupererLiaisonsAdressesCorrespondant(long idCorrespondant)
        {
            return TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = idCorrespondant });
        }
        /// <summary>
        /// Déclare le correspondant comme administrateur d'un dossier
        /// </summary>
        /// <param name="idCorrespondant">Id du correspondant</param>
        /// <param name="idAdresse">Id de l'adresse attachée</param>
        public void DeclarerCorrespondantAvecRoleAdministrateur(long idCorrespondant, long idAdresse)
        {
            var resultat = TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = idCorrespondant, IdDossier = idAdresse });
            // The correspondent must already be linked to the file. Otherwise an exception is
            // thrown and no role is granted.
            if (resultat.Length == 0)
                throw new BRIDATOException("Ce correspondant n'est pas lié au dossier");
            BRIDATOEnrAdr_cor AdrCorr = resultat.First();
            BRIDATOTableWebuser_adresse tableLiaisons = new BRIDATOTableWebuser_adresse(cnxDia);
            var liaisonWuser = tableLiaisons.RecupererLiaisonUtilisateur(idAdresse, AdrCorr.oCorresp.sEmail);

            // With no portal user linked to this file for the correspondent's email, a new user is
            // created with the correspondent's last name, first name and email, and already holds
            // the admin role.
            if (liaisonWuser == null)
            {
                BRIDATOEnrWebuser_isuite wuser = new BRIDATOEnrWebuser_isuite { sNom = AdrCorr.oCorresp.sNom, sPrenom = AdrCorr.oCorresp.sPrenom, sEmail = AdrCorr.oCorresp.sEmail };
                wuser.AddRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Admin);
                BRIDATOMetierIAdmin metierIAdmin = new BRIDATOMetierIAdmin(cnxDia);
                metierIAdmin.AjouterUtilisateur(wuser, AdrCorr.oAdresse, null);
            }
            else if (!liaisonWuser.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Admin))
            {//sinon, on met le boolean à true.
                // When a portal link already exists without the admin role, the role is added and
                // saved, then the user's assignments on this file are deleted. When the link
                // already has the admin role, nothing is changed.
                liaisonWuser.addOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Admin);
                tableLiaisons.SauvegardeEnregistrement(liaisonWuser);
                new BRIDATOTableWebuser_affectation(cnxDia).SupprimerAffectations(liaisonWuser);
            }
        }

        /// <summary>
        /// Supprime le role d'administrateur d'un dossier pour un correspondant mais pas le correspondant / la liaison
        /// </summary>
        /// <param name="corid">Id du correspondant</param>
        /// <param name="adrid">Id de l'adresse attachée</param>
        /// <returns>Renvoi true si aucun changement nécessaire ou changement ok, false sinon</returns>
        public bool SupprimerRoleAdministrateurDunCorrespondant(long corid, long adrid)
        {
            var resultat = TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = corid, IdDossier = adrid });
            if (resultat == null || resultat.Length == 0)
                throw new BRIDATOException("Ce correspondant n'est pas lié au dossier");
            var enrAdrCorresp = resultat.First();

            //recupérer la liaison adresse / correspondant
            var liaisonWuser = new BRIDATOTableWebuser_adresse(cnxDia).RecupererLiaisonUtilisateur(enrAdrCorresp.oAdresse.idId, enrAdrCorresp.oCorresp.sEmail);
            // A missing portal link means there is no role to remove, and this counts as success.
            // The correspondent and its link to the file are kept either way.
            if (liaisonWuser == null) return true; //pas de liaison --> rien à faire

            return new BRIDATOMetierIAdmin(cnxDia).SupprimerUtilisateur(liaisonWuser.oWebuser_isuite, enrAdrCorresp.oAdresse);
        }
        public void SupprimerCorrespondant(BRIDATOEnrCorresp enrCorresp)
        {
            //recherche toutes les liaisons du correspondant avec les dossiers
            var liaisons = TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = enrCorresp.idId });

            //s'il y a des liaisons on les supprime
            if (liaisons.Length != 0)
                TableAdrCor.DeleteEnregistrements(liaisons);

            //supprimer le correspondant
            TableCorresp.DeleteEnregistrement(enrCorresp);
        }

        /// <summary>
        /// Supprimer les liaisons entre l'adresse et le correspondant
        /// </summary>
        /// <param name="adresseCode">Code adresse du dossier concerné</param>
        /// <param name="correspondantId">Id du correspondant concerné</param>
        public void SupprimerLiaisonsAdresseCorrespondant(string adresseCode, long correspondantId)
        {
            var liaisons = TableAdrCor.RecupererCorrespondantsAdresses(new BRIDATOFiltreAdrCor { IdCorrespondant = correspondantId }, dossierFiltre: new BRIDATODossierFiltre { sAdrCode = adresseCode });

            // Finding no link is silently accepted here.
            if (liaisons == null || liaisons.Length == 0)
                return;

            TableAdrCor.DeleteEnregistrements(liaisons);
        }
        /// <summary>
        /// Supprimer les liaisons entre l'adresse et les correspondants
        /// </summary>
        /// <param name="adresseId">Id de l'adresse du dossier concerné</param>
        /// <param name="correspondantsIds">Ids des correspondants concernés</param>
        /// <param name="correspondantsType">Type des correspondants concernés</param>
        public void SupprimerLiaisonsAdresseCorrespondants(long adresseId, long[] correspondantsIds, BRIDATOEnumTypeCorrespondant correspondantsType)
        {
            BRIDATOFiltreAdrCor filtre = new BRIDATOFiltreAdrCor
            {
                IdDossier = adresseId,
                IdsCorrespondant = correspondantsIds,
                TypeCorrespondants = new BRIDATOEnumTypeCorrespondant[] { correspondantsType }
            };
            BRIDATOEnrAdr_cor[] liaisons = TableAdrCor.RecupererCorrespondantsAdresses(filtre);

            // Unlike the single-address variant, finding no link here throws an exception.
            if (liaisons == null || liaisons.Length == 0)
                throw new BRIDATOException("Aucune liaisons trouvées");

            TableAdrCor.DeleteEnregistrements(liaisons);
        }

        /// <summary>
        /// Sauvegarder une fiche correspondant
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public BRIDATOEnrCorresp SauvegarderCorrespondant(BRIDATOEnrCorresp enr)
        {
            return TableCorresp.SauvegarderCorrespondant(enr);
        }

        /// <summary>
        /// Sauvegarder une liaison entre un correspondant un et dossier.
        /// </summary>
        /// <param name="enr"></param>
        /// <returns></returns>
        public BRIDATOEnrAdr_cor SauvegarderAdresseCorrespondant(BRIDATOEnrAdr_cor enr)
        {
            return TableAdrCor.SauvegardeEnregistrement(enr);
        }

        public void SauvegarderAdresseCorrespondants(BRIDATOEnrAdr_cor[] enrs)
        {
            TableAdrCor.SauvegardeEnregistrements(enrs);
        }

        /// <summary>
        /// Récupérer un enr criter correspondant à partir du code criter 
        /// </summary>
        /// <param name="code">code criter</param>
        /// <returns>critcor reccupérer</returns>
        public BRIDATOEnrCritcor RecupererCritereCorrespondant(string code)
        {
            return new BRIDATOTableCritcor(cnxDia).SelectUnEnregistrement(code);
        }

        public bool RecupererPhoto(BRIDATOEnrCorresp enrCorrespondant, FileInfo fichierSortie)
        {
            return TableCorresp.RecupererPhoto(enrCorrespondant, fichierSortie);
        }

        /// <summary>
        /// Retourner les photos des correspondants
        /// </summary>
        /// <param name="correspondants">Liste des correspondants</param>
        /// <returns></returns>
        public Dictionary<long, string> RecupererPhotos(List<BRIDATOEnrCorresp> correspondants)
        {
            // The temporary directory is keyed by the base identifier, so photos from different
            // databases do not share a folder. The same identifier is reused when building the web
            // path below.
            var repertoireTemporaireStr = BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty, true)?.FullName;
            Dictionary<long, FileInfo> photos = new Dictionary<long, FileInfo>();

            // Dictionary.Add throws on a duplicate key, so the list must not contain the same
            // correspondent id twice.
            foreach (var correspondant in correspondants)
                photos.Add(correspondant.idId, new FileInfo(Path.Combine(repertoireTemporaireStr, $"Cor_{correspondant.idId}_photo.png")));

            photos = TableCorresp.RecupererPhotos(photos);

            var photosGenerees = new Dictionary<long, string>();

            // Generation des url web-servcie
            foreach (var logo in photos)
            {
                // Refresh re-reads the file state from disk, since the FileInfo objects were built
                // before the photos were written. Without it, Exists could still report the state
                // from before the write. Only correspondents whose photo file really exists get a
                // path, so the result can hold fewer entries than the input list.
                logo.Value.Refresh();

                if (logo.Value.Exists)
                {
                    var correspondant = correspondants.First(T => T.idId.Equals(logo.Key));
                    // The web path mirrors the temporary folder layout: for base identifier X and
                    // correspondent 42 it gives "Temp/X/Cor_42_photo.png", matching the file
                    // written under the temporary directory.
                    photosGenerees.Add(correspondant.idId, $"Temp/{cnx.GenererIdentifiantBase()}/Cor_{correspondant.idId}_photo.png");
                }
            }
            return photosGenerees;
        }
    }
}
